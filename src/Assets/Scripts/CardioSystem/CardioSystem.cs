/*
 * Runs the loading bar for the cardio section and switches its gameplay between a touch mode and a
 * scan mode; a second class shows or hides main-screen buttons from purchase flags in PlayerPrefs.
 * OnEnable resets the slider and hides toolbar items. Update then fills the slider at 0.2 per
 * second and, once it passes 0.98, disables this component and swaps the loading screen for
 * gameplay. TouchButton and ScanButton enable this component on one button object and disable it
 * on the other, and Reload resets one level's question state and restarts the slider. The static
 * fields scan, isReload and isUpdateOff carry the mode and reload state across every instance.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;//importing lib files
public class CardioSystem : MonoBehaviour
{
	/// <summary>
	/// Assigned in OnEnable, so when several objects carry this component it refers to the one
	/// enabled last.
	/// </summary>
	public static CardioSystem inst;
	public Slider slider;
	public GameObject CardioLevel;
	public GameObject CardioLoadingScreen;
	public GameObject CardioGamePlay;
	public GameObject bar2;
	public GameObject CardioLevelInfo;
	public GameObject scanImage;
	public GameObject ScanHandle;
	public GameObject touchgameScene;
	public GameObject scanGameScene;
	public GameObject scanButton;
	public GameObject touchButton;
	public GameObject[] Parts;
	/// <summary>
	/// Static, so a Reload through one instance changes the completion branch of Update for every
	/// instance; OnEnable clears it.
	/// </summary>
	static bool isReload;
	public static bool isScanUnLocked;
	/// <summary>
	/// True after ScanButton and false after TouchButton; Reload reads it to pick which game scene
	/// to hide and whether to show the level's scan image and scope.
	/// </summary>
	public static bool scan;


	/// <summary>
	/// Makes the reload branch of Update toggle the gameplay object only once; Reload clears it and
	/// Update sets it.
	/// </summary>
	public static bool isUpdateOff;
	int time;
	void OnEnable()
	{

		// Bar3's Home, Levels and Info are hidden and Title2 shown only while the loading screen
		// is active; any missing name in the Find chain throws a NullReferenceException.
		if (CardioLoadingScreen.gameObject.activeSelf)
		{
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Home").gameObject.SetActive(false);
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Levels").gameObject.SetActive(false);
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Info").gameObject.SetActive(false);
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Title2").gameObject.SetActive(true);
		}
		// A value of 0 makes Update fill the bar again from empty, and clearing isReload here
		// means the reload branch runs only if Reload is called after this enable.
		slider.GetComponent<Slider>().value = 0;
		isReload=false;
		inst=this;
		GameManager.flag = 1;
		Debug.Log(CardioLevelInfo.name + " " + CardioLevel.name + " " + CardioGamePlay.name);
		// Bar2 (1) is hidden on every enable, whatever the loading screen's state.
		GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar2 (1)").gameObject.SetActive(false);




	}


	/// <summary>
	/// Runs once per object, showing the slider and registering CardioLevelInfo as GameManager's
	/// currentPanel1 when it is assigned.
	/// </summary>
	void Start()
	{
		slider.gameObject.SetActive(true);
		if (CardioLevelInfo != null)
			GameManager.inst.currentPanel1 = this.CardioLevelInfo;
	}

	void Update()
	{
		// From 0 at 0.2 per second the bar passes 0.98 after about 4.9 seconds (0.98 / 0.2);
		// checkForLoading stays true throughout the fill.
		if (slider.GetComponent<Slider>().value <= .98)
		{
			slider.GetComponent<Slider>().value += Time.deltaTime * .2f;
			GameManager.checkForLoading = true;
		}
		else
		{
			// Disabling itself stops Update, so this completion branch runs once per fill;
			// enabling the component again reruns OnEnable.
			GetComponent<CardioSystem>().enabled = false;
			GameManager.checkForLoading = false;
			// On a reload the gameplay object is deactivated and reactivated, which makes Unity
			// call OnDisable and OnEnable on its scripts, and the loading screen is left active.
			if (isReload)
			{
				if (!isUpdateOff)
				{
					CardioGamePlay.SetActive(false);
					CardioLoadingScreen.SetActive(true);
					CardioGamePlay.SetActive(true);
					isUpdateOff = true;

				}
			}
			else
			{
				// On a normal fill the loading screen is hidden and gameplay shown.
				CardioLoadingScreen.SetActive(false);
				CardioGamePlay.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Touch mode sets checkForBack to 2, clears scan and raises every part's sortingOrder to 1, so
	/// the parts draw above sprites of order 0 in the same layer.
	/// </summary>
	public void TouchButton()
	{
		GameManager.inst.ScanUnlock();
		GameManager.inst.ToggleBar(GameManager.inst.currentlyOnLoadingScreen);
		GameManager.checkForBack = 2;
		scan = false;
		// The touch button's instance is enabled and the scan button's disabled, so only the touch
		// one runs the fill cycle.
		touchButton.GetComponent<CardioSystem>().enabled = true;
		GameManager.inst.currentlyOnGamePlay = true;
		scanButton.GetComponent<CardioSystem>().enabled = false;
		scanGameScene.SetActive(false);
		GameManager.inst.currentPanel = this.CardioLevel;
		CardioLoadingScreen.SetActive(true);
		CardioLevel.SetActive(true);
		for (int i = 0; i < Parts.Length; i++)
		{
			Parts[i].GetComponent<SpriteRenderer>().sortingOrder = 1;
		}

	}

	/// <summary>
	/// Scan mode sets checkForBack to 3, sets scan, and lowers every part's sortingOrder to -1, so
	/// the parts draw behind sprites of order 0.
	/// </summary>
	public void ScanButton()
	{
		GameManager.inst.ScanUnlock();
		GameManager.checkForBack = 3;
		GameManager.inst.ToggleBar(GameManager.inst.currentlyOnLoadingScreen);
		scanButton.GetComponent<CardioSystem>().enabled = true;
		scan = true;
	
		GameManager.inst.currentlyOnGamePlay = true;
		touchButton.GetComponent<CardioSystem>().enabled = false;
		// The slider is reset only when L1.a <= 1, L2.a <= 1 or L3.a == 1; with a = 3, 5 and 2 it
		// keeps its value and the scan image stays as it was.
		if (CardioGenerateQuestionL1.a <= 1|| CardioGenerateQuestionL2.a<=1||CardioGenerateQuestionL3.a==1)
		slider.GetComponent<Slider>().value = 0;
		// bar2 is hidden five seconds after the scan starts.
		StartCoroutine(CloseBar());
		touchgameScene.SetActive(false);

		GameManager.inst.currentPanel = this.CardioLevel;
		CardioLoadingScreen.SetActive(true);
		CardioLevel.SetActive(true);


		// Uses the same condition as the slider reset to show the scan image and handle.
		if (CardioGenerateQuestionL1.a <= 1 || CardioGenerateQuestionL2.a <= 1 || CardioGenerateQuestionL3.a == 1)
		{
			scanImage.SetActive(true);
			ScanHandle.SetActive(true);
		}
		for (int i = 0; i < Parts.Length; i++)
		{
			Parts[i].GetComponent<SpriteRenderer>().sortingOrder = -1;
		}
	}

	/// <summary>
	/// Waits five seconds of scaled time, then hides bar2; disabling this component does not stop
	/// it, but deactivating its GameObject does.
	/// </summary>
	IEnumerator CloseBar()
	{
		yield return new WaitForSeconds(5f);
		bar2.SetActive(false);
	}


	/// <summary>
	/// Identifies the level by comparing it with objects named Level 1, Level 2 and Level 3;
	/// GameObject.Find only returns active objects, so if nothing matches, only ToggleBar runs.
	/// </summary>
	public void Reload(GameObject currentLevel)
	{
		GameObject L1 = GameObject.Find("Level 1");
		GameObject L2 = GameObject.Find("Level 2");
		GameObject L3 = GameObject.Find("Level 3");
		GameManager.inst.ToggleBar(GameManager.inst.currentlyOnSystemScreen);
		if (currentLevel == L1)
		{
			isReload = true;
			// In scan mode the level's scan image and scope are shown again and the scan scene is
			// hidden; in touch mode only the touch scene is hidden.
			if (scan)
			{
				CardioGenerateQuestionL1.inst.scanImage.SetActive(true);
				CardioGenerateQuestionL1.inst.scope.SetActive(true);
				scanGameScene.SetActive(false);
			}
			else
			{
				touchgameScene.SetActive(false);
			}
			bar2.SetActive(true);
			// When flagForReloadAfterLevelClick is 1, CloseBar is skipped and bar2 stays visible.
			if (GameManager.flagForReloadAfterLevelClick != 1)
				StartCoroutine(CloseBar());


			isUpdateOff = false;
			// The previously chosen part goes back to opaque white and is tagged Incorrect, ready
			// for the next round.
			CardioGenerateQuestionL1.inst.prevPart.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
			CardioGenerateQuestionL1.inst.prevPart.tag = "Incorrect";
			CardioGenerateQuestionL1.inst.bar1underGameScene.SetActive(true);
			CardioGenerateQuestionL1.inst.levelCompletePanel.SetActive(false);
			CardioGenerateQuestionL1.inst.bodyParts.SetActive(true);
			CardioGenerateQuestionL1.inst.bar2BelowInHierarchy.SetActive(false);

			// Showing the loading screen and zeroing the slider lets Update refill the bar, now on
			// the reload branch because isReload is set.
			CardioLoadingScreen.SetActive(true);

			slider.GetComponent<Slider>().value = 0;



		}
		else if (currentLevel == L2)
		{
			// Applies the same steps as level 1 to CardioGenerateQuestionL2, with extra debug
			// logs.
			isReload = true;
			if (scan)
			{
				CardioGenerateQuestionL2.inst.scanImage.SetActive(true);
				CardioGenerateQuestionL2.inst.scope.SetActive(true);
				scanGameScene.SetActive(false);
			}
			else
			{
				touchgameScene.SetActive(false);
			}
			Debug.Log("Name  " + touchgameScene.name);
			bar2.SetActive(true);
			
			if (GameManager.flagForReloadAfterLevelClick != 1)
				StartCoroutine(CloseBar());
			isUpdateOff = false;
			CardioGenerateQuestionL2.inst.prevPart.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
			CardioGenerateQuestionL2.inst.prevPart.tag = "Incorrect";
			CardioGenerateQuestionL2.inst.bar1underGameScene.SetActive(true);
			CardioGenerateQuestionL2.inst.levelCompletePanel.SetActive(false);
			CardioGenerateQuestionL2.inst.bodyParts.SetActive(true);
			CardioGenerateQuestionL2.inst.bar2BelowInHierarchy.SetActive(false);


			CardioLoadingScreen.SetActive(true);

			slider.GetComponent<Slider>().value = 0;
			Debug.Log(slider.GetComponent<Slider>().value);
		}
		else if (currentLevel == L3)
		{
			// Applies the same steps as level 1 to CardioGenerateQuestionL3.
			isReload = true;

			if (scan)
			{

				CardioGenerateQuestionL3.inst.scanImage.SetActive(true);
				CardioGenerateQuestionL3.inst.scope.SetActive(true);
				scanGameScene.SetActive(false);
			}
			else
			{
				touchgameScene.SetActive(false);
			}

			Debug.Log("Name  " + touchgameScene.name);


			bar2.SetActive(true);
			
			if (GameManager.flagForReloadAfterLevelClick != 1)
				StartCoroutine(CloseBar());

			isUpdateOff = false;

			CardioGenerateQuestionL3.inst.prevPart.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
			CardioGenerateQuestionL3.inst.prevPart.tag = "Incorrect";
			CardioGenerateQuestionL3.inst.bar1underGameScene.SetActive(true);
			CardioGenerateQuestionL3.inst.levelCompletePanel.SetActive(false);
			CardioGenerateQuestionL3.inst.bodyParts.SetActive(true);
			CardioGenerateQuestionL3.inst.bar2BelowInHierarchy.SetActive(false);


			CardioLoadingScreen.SetActive(true);

			slider.GetComponent<Slider>().value = 0;
			Debug.Log(slider.GetComponent<Slider>().value);
		}

	}

}




namespace DecisionName
{
	/// <summary>
	/// Runs Cntrl once in Start to set the main screen's button states.
	/// </summary>
	public class DecisionMaking : MonoBehaviour
	{
		public static DecisionMaking inst;
		public GameObject Canvas;

		void Start()
		{
			Cntrl();
		}

		void Update()
		{
		
		}
		/// <summary>
		/// For each of seven sections a PlayerPrefs value of 1 hides the locked button (such as
		/// masc) and shows its unlocked twin (masc1); any other value shows the locked button and
		/// leaves the twin as it is. GetInt returns 0 for a missing key, so sections start locked.
		/// </summary>
		public void Cntrl()
		{

			if (PlayerPrefs.GetInt("BuyLevelmasc") == 1)
			{
				if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").transform.Find("masc").gameObject.activeSelf)
					GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").transform.Find("masc").gameObject.SetActive(false);
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").transform.Find("masc1").gameObject.SetActive(true);
			}
			else
			{
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").transform.Find("masc").gameObject.SetActive(true);
			}

			if (PlayerPrefs.GetInt("BuyLevelcardio") == 1)
			{
				if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").transform.Find("card").gameObject.activeSelf)
					GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").transform.Find("card").gameObject.SetActive(false);
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").transform.Find("card1").gameObject.SetActive(true);
			}
			else
			{
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").transform.Find("card").gameObject.SetActive(true);
			}
			if (PlayerPrefs.GetInt("BuyLeveldig") == 1)
			{
				if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").transform.Find("dig").gameObject.activeSelf)
					GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").transform.Find("dig").gameObject.SetActive(false);
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").transform.Find("dig1").gameObject.SetActive(true);
			}
			else
			{
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").transform.Find("dig").gameObject.SetActive(true);
			}
			if (PlayerPrefs.GetInt("BuyLevelrep") == 1)
			{
				if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").transform.Find("rep").gameObject.activeSelf)
					GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").transform.Find("rep").gameObject.SetActive(false);
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").transform.Find("rep1").gameObject.SetActive(true);
			}
			else
			{
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").transform.Find("rep").gameObject.SetActive(true);
			}
			if (PlayerPrefs.GetInt("BuyLevelner") == 1)
			{
				if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").transform.Find("ner").gameObject.activeSelf)
					GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").transform.Find("ner").gameObject.SetActive(false);
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").transform.Find("ner1").gameObject.SetActive(true);
			}
			else
			{
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").transform.Find("ner").gameObject.SetActive(true);
			}
			if (PlayerPrefs.GetInt("BuyLeveluri") == 1)
			{
				if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").transform.Find("uri").gameObject.activeSelf)
					GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").transform.Find("uri").gameObject.SetActive(false);
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").transform.Find("uri1").gameObject.SetActive(true);
			}
			else
			{
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").transform.Find("uri").gameObject.SetActive(true);
			}
			if (PlayerPrefs.GetInt("BuyLevelresp") == 1)
			{
				if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").transform.Find("resp").gameObject.activeSelf)
					GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").transform.Find("resp").gameObject.SetActive(false);
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").transform.Find("resp1").gameObject.SetActive(true);
			}
			else
			{
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").transform.Find("resp").gameObject.SetActive(true);
			}
			// A BuyFull value of 1 hides Bar3's BuyFull button and shows all seven unlocked
			// buttons whatever the per-section flags say, while the locked buttons keep the state
			// set above.
			if (PlayerPrefs.GetInt("BuyFull") == 1)
			{
				if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("BuyFull").gameObject.activeSelf)
					GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("BuyFull").gameObject.SetActive(false);
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").transform.Find("masc1").gameObject.SetActive(true);
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").transform.Find("card1").gameObject.SetActive(true);
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").transform.Find("dig1").gameObject.SetActive(true);
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").transform.Find("rep1").gameObject.SetActive(true);
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").transform.Find("ner1").gameObject.SetActive(true);
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").transform.Find("uri1").gameObject.SetActive(true);
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").transform.Find("resp1").gameObject.SetActive(true);
			}
			else
			{
				
				// Without the full purchase the BuyFull button in Bar3 is shown.
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("BuyFull").gameObject.SetActive(true);
			}

		}
	}
}
