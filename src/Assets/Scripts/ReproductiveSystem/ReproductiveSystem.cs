/*
 * Runs the reproductive module's loading bar and switches between touch and scan play. OnEnable
 * resets the slider; Update then fills it by 0.2 per second. Once the slider passes 0.98, Update
 * disables the component and either shows gameplay or, after Reload, restarts gameplay once under
 * the isUpdateOff guard. TouchButton and ScanButton set the static scan flag, which the
 * ReproductiveScanL scripts read; each also enables this component on the chosen button and
 * disables it on the other. Reload resets the current level's generator state and rewinds the
 * slider.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ReproductiveSystem : MonoBehaviour
{
	public static ReproductiveSystem inst;
	public Slider slider;
	public GameObject ReproductiveLevel;
	public GameObject ReproductiveLoadingScreen;
	public GameObject ReproductiveGamePlay;
	public GameObject bar2;
	public GameObject ReproductiveLevelInfo;
	public GameObject scanImage,ScanHandle;
	public GameObject touchgameScene,scanGameScene;
	public GameObject scanButton,touchButton;

	public GameObject[] Parts;
	/// <summary>
	/// Static, so shared by the touch and scan copies of this component; Reload sets it and
	/// OnEnable clears it, and it picks which end-of-loading branch Update takes.
	/// </summary>
	static bool isReload;
	public static bool isScanUnLocked;
	/// <summary>
	/// True after ScanButton and false after TouchButton; the scan scripts score clicks only while
	/// it is true, and Reload uses it to choose which scene to reset.
	/// </summary>
	public static bool scan;
	/// <summary>
	/// Stops the reload branch in Update from cycling gameplay more than once; Reload sets it back
	/// to false.
	/// </summary>
	public static bool isUpdateOff;
	int time = 0;

	// Use this for initialization
	void OnEnable()
	{
		// Only while the loading screen is already showing are Bar3's Home, Levels and Info hidden
		// and Title2 shown; a missing object anywhere along the Find path throws.
		if (ReproductiveLoadingScreen.gameObject.activeSelf) {
			GameObject.Find ("Canvas").transform.Find ("Panel").transform.Find ("Bar3").transform.Find ("Home").gameObject.SetActive (false);
			GameObject.Find ("Canvas").transform.Find ("Panel").transform.Find ("Bar3").transform.Find ("Levels").gameObject.SetActive (false);
			GameObject.Find ("Canvas").transform.Find ("Panel").transform.Find ("Bar3").transform.Find ("Info").gameObject.SetActive (false);
			GameObject.Find ("Canvas").transform.Find ("Panel").transform.Find ("Bar3").transform.Find ("Title2").gameObject.SetActive (true);
		}

		slider.GetComponent<Slider>().value = 0;
		// Cleared on every enable, so a Reload followed by re-enabling this component loads as a
		// first visit.
		isReload = false;

		inst = this;
		GameManager.flag = 1;
		Debug.Log(ReproductiveLevelInfo.name + " " + ReproductiveLevel.name + " " + ReproductiveGamePlay.name);
		GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar2 (1)").gameObject.SetActive(false);

	}
	
	void Start()
	{
		slider.gameObject.SetActive(true);
		if(ReproductiveLevelInfo !=null)
		{
			GameManager.inst.currentPanel1 = ReproductiveLevelInfo;
		}
	}

	void Update()
	{
		// Fills from 0 to past 0.98 in about 4.9 seconds: at 60 frames per second each step is
		// about 0.0033, so roughly 294 frames. The top bar buttons are hidden on every frame while
		// the bar fills.
		if (slider.GetComponent<Slider>().value <= 0.98)
		{

			slider.GetComponent<Slider>().value += Time.deltaTime*0.2f;
			GameManager.checkForLoading = true;
			GameManager.inst.levelLogo.SetActive(false);
			GameManager.inst.homeButton.SetActive(false);
			GameManager.inst.info.SetActive(false);
			
		}
		else
		{
			// Disabling stops Update, so this branch runs once per enable.
			gameObject.GetComponent<ReproductiveSystem>().enabled = false;
			GameManager.checkForLoading = false;
			if (isReload)
			{
				// Deactivating and reactivating gameplay makes Unity call OnDisable and OnEnable
				// on its components, which restarts the level; the flag keeps this to once per
				// Reload.
				if (!isUpdateOff)
				{
					ReproductiveGamePlay.SetActive(false);
					ReproductiveLoadingScreen.SetActive(true);
					ReproductiveGamePlay.SetActive(true);
					isUpdateOff = true;
				}
			}
			else 
			{
				ReproductiveLoadingScreen.SetActive(false);
				ReproductiveGamePlay.SetActive(true);
			}
		}
	}

	public void TouchButton()
	{
		GameManager.inst.ScanUnlock();
		GameManager.inst.ToggleBar(GameManager.inst.currentlyOnLoadingScreen);
        GameManager.checkForBack = 2;
		scan=false;
		// Enabling the touch copy runs its OnEnable, which resets the slider so that copy's Update
		// plays the loading bar; the scan copy is disabled so only one of the two runs.
		touchButton.GetComponent<ReproductiveSystem>().enabled=true;
		GameManager.inst.currentlyOnGamePlay = true;
		scanButton.GetComponent<ReproductiveSystem>().enabled = false;
		scanGameScene.SetActive(false);
		GameManager.inst.currentPanel = ReproductiveLevel;
		ReproductiveLoadingScreen.SetActive(true);
		ReproductiveLevel.SetActive(true);
		// Every part gets sorting order 1 in touch mode; ScanButton sets -1.
		for(int i=0;i<Parts.Length;i++)
		{
			Parts[i].GetComponent<SpriteRenderer>().sortingOrder=1;
		}

	}
	public void ScanButton()
	{
		GameManager.inst.ScanUnlock();
        GameManager.checkForBack = 3;
		GameManager.inst.ToggleBar(GameManager.inst.currentlyOnLoadingScreen);
		scanButton.GetComponent<ReproductiveSystem>().enabled = true;
		scan=true;
		GameManager.inst.currentlyOnGamePlay = true;
		touchButton.GetComponent<ReproductiveSystem>().enabled = false;
		// The slider is rewound only if L1 or L2 reports an a of 1 or less, or if any of L3 to L6
		// reports exactly 1; the same test below decides whether the scan image and handle appear.
		if(ReproductiveGenerateQuestionL1.a<=1 ||ReproductiveGenerateQuestionL2.a<=1 ||ReproductiveGenerateQuestionL3.a==1 || ReproductiveGenerateQuestionL4.a==1 ||ReproductiveGenerateQuestionL5.a==1 ||ReproductiveGenerateQuestionL6.a==1 )
		{
			slider.GetComponent<Slider>().value = 0;
		}
        // The coroutine hides bar2 after five seconds; it belongs to this component and stops if
        // its GameObject is deactivated first.
        StartCoroutine(CloseBar());
		touchgameScene.SetActive(false);
		GameManager.inst.currentPanel = ReproductiveLevel;
		ReproductiveLoadingScreen.SetActive(true);
		ReproductiveLevel.SetActive(true);
		if(ReproductiveGenerateQuestionL1.a<=1 ||ReproductiveGenerateQuestionL2.a<=1 ||ReproductiveGenerateQuestionL3.a==1 || ReproductiveGenerateQuestionL4.a==1 ||ReproductiveGenerateQuestionL5.a==1 ||ReproductiveGenerateQuestionL6.a==1)
		{
			scanImage.SetActive(true);
			ScanHandle.SetActive(true);
		}
		// At -1, within a shared sorting layer, parts draw beneath sprites whose order is 0 or
		// higher.
		for(int i=0;i<Parts.Length;i++)
		{
			Parts[i].GetComponent<SpriteRenderer>().sortingOrder=-1;
		}
	}
	/// <summary>
	/// WaitForSeconds uses scaled time, so a time scale of 0 keeps bar2 open.
	/// </summary>
	IEnumerator CloseBar()
	{
		yield return new WaitForSeconds(5);
		bar2.SetActive(false);

	}
	/// <summary>
	/// Restarts one of the six levels. It finds each level object by name, matches the passed
	/// object, resets that level's generator and scene, and then rewinds the loading slider. A
	/// level matching none of them only gets the top bar toggled.
	/// </summary>
	public void Reload(GameObject currentLevel)
	{
		// GameObject.Find returns only active objects, so currentLevel must be active and carry
		// this exact name to match.
		GameObject Level1 = GameObject.Find("Level 1");
		GameObject Level2 = GameObject.Find("Level 2");
		GameObject Level3 = GameObject.Find("Level 3");
		GameObject Level4 = GameObject.Find("Level 4");
		GameObject Level5 = GameObject.Find("Level 5");
		GameObject Level6 = GameObject.Find("Level 6");
		GameManager.inst.ToggleBar(GameManager.inst.currentlyOnSystemScreen);

		if (currentLevel == Level1)
		{
			isReload= true;
			// In scan mode the level's scan image and scope are shown again and the scan scene is
			// hidden; in touch mode only the touch scene is hidden.
			if (scan == true)
			{
				ReproductiveGenerateQuestionL1.inst.scanImage.SetActive(true);
				ReproductiveGenerateQuestionL1.inst.scope.SetActive(true);
				scanGameScene.SetActive(false);
			}
			else
			{
				touchgameScene.SetActive(false);
			}

			bar2.SetActive(true);
			// When flagForReloadAfterLevelClick is 1, CloseBar is skipped and bar2 stays visible.
			if(GameManager.flagForReloadAfterLevelClick!=1)
				StartCoroutine(CloseBar());
			
			// Re-arms the one-time gameplay restart in Update.
			isUpdateOff = false;
			// Setting the last target back to white and Incorrect means a scan raycast on it no
			// longer matches the Correct tag.
			ReproductiveGenerateQuestionL1.inst.prevPart.GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
			ReproductiveGenerateQuestionL1.inst.prevPart.tag = "Incorrect";
			ReproductiveGenerateQuestionL1.inst.bar1underGameScene.SetActive(true);
			ReproductiveGenerateQuestionL1.inst.levelCompletePanel.SetActive(false);
			ReproductiveGenerateQuestionL1.inst.bodyParts.SetActive(true);
			ReproductiveGenerateQuestionL1.inst.bar2BelowInHierarchy.SetActive(false);
			ReproductiveLoadingScreen.SetActive(true);
			// Back to 0 so that Update, if running, refills the bar and then takes the isReload
			// branch.
			slider.GetComponent<Slider>().value = 0;
		}
		else if (currentLevel == Level2)
		{
			// Levels 2 to 6 repeat the Level 1 steps against their own generator, with extra debug
			// logs.
			isReload= true;
			if (scan==true)
			{
				ReproductiveGenerateQuestionL2.inst.scanImage.SetActive(true);
				ReproductiveGenerateQuestionL2.inst.scope.SetActive(true);
				scanGameScene.SetActive(false);
			}
			else
			{
				touchgameScene.SetActive(false);
			}
			Debug.Log("Name  " + touchgameScene.name);
			bar2.SetActive(true);
			if(GameManager.flagForReloadAfterLevelClick!=1)
				StartCoroutine(CloseBar());
			isUpdateOff = false;
			ReproductiveGenerateQuestionL2.inst.prevPart.GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
			ReproductiveGenerateQuestionL2.inst.prevPart.tag = "Incorrect";
			ReproductiveGenerateQuestionL2.inst.bar1underGameScene.SetActive(true);
			ReproductiveGenerateQuestionL2.inst.levelCompletePanel.SetActive(false);
			ReproductiveGenerateQuestionL2.inst.bodyParts.SetActive(true);
			ReproductiveGenerateQuestionL2.inst.bar2BelowInHierarchy.SetActive(false);
			ReproductiveLoadingScreen.SetActive(true);
			slider.GetComponent<Slider>().value = 0;
			Debug.Log(slider.GetComponent<Slider>().value);
		}
		else if (currentLevel == Level3)
		{
			isReload= true;
			if (scan==true)
			{
				ReproductiveGenerateQuestionL3.inst.scanImage.SetActive(true);
				ReproductiveGenerateQuestionL3.inst.scope.SetActive(true);
				scanGameScene.SetActive(false);
			}
			else
			{
				touchgameScene.SetActive(false);
			}
			Debug.Log("Name  " + touchgameScene.name);
			bar2.SetActive(true);
			if(GameManager.flagForReloadAfterLevelClick!=1)
				StartCoroutine(CloseBar());
			isUpdateOff = false;
			ReproductiveGenerateQuestionL3.inst.prevPart.GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
			ReproductiveGenerateQuestionL3.inst.prevPart.tag = "Incorrect";
			ReproductiveGenerateQuestionL3.inst.bar1underGameScene.SetActive(true);
			ReproductiveGenerateQuestionL3.inst.levelCompletePanel.SetActive(false);
			ReproductiveGenerateQuestionL3.inst.bodyParts.SetActive(true);
			ReproductiveGenerateQuestionL3.inst.bar2BelowInHierarchy.SetActive(false);
			ReproductiveLoadingScreen.SetActive(true);
			slider.GetComponent<Slider>().value = 0;
			Debug.Log(slider.GetComponent<Slider>().value);
		}
		else if (currentLevel == Level4)
		{
			isReload= true;
			if (scan==true)
			{
				ReproductiveGenerateQuestionL4.inst.scanImage.SetActive(true);
				ReproductiveGenerateQuestionL4.inst.scope.SetActive(true);
				scanGameScene.SetActive(false);
			}
			else
			{
				touchgameScene.SetActive(false);
			}
			Debug.Log("Name  " + touchgameScene.name);
			bar2.SetActive(true);
			if(GameManager.flagForReloadAfterLevelClick!=1)
				StartCoroutine(CloseBar());
			isUpdateOff = false;
			ReproductiveGenerateQuestionL4.inst.prevPart.GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
			ReproductiveGenerateQuestionL4.inst.prevPart.tag = "Incorrect";
			ReproductiveGenerateQuestionL4.inst.bar1underGameScene.SetActive(true);
			ReproductiveGenerateQuestionL4.inst.levelCompletePanel.SetActive(false);
			ReproductiveGenerateQuestionL4.inst.bodyParts.SetActive(true);
			ReproductiveGenerateQuestionL4.inst.bar2BelowInHierarchy.SetActive(false);
			ReproductiveLoadingScreen.SetActive(true);
			slider.GetComponent<Slider>().value = 0;
			Debug.Log(slider.GetComponent<Slider>().value);
		}
		else if (currentLevel == Level5)
		{
			isReload= true;
			if (scan==true)
			{
				ReproductiveGenerateQuestionL5.inst.scanImage.SetActive(true);
				ReproductiveGenerateQuestionL5.inst.scope.SetActive(true);
				scanGameScene.SetActive(false);
			}
			else
			{
				touchgameScene.SetActive(false);
			}
			Debug.Log("Name  " + touchgameScene.name);
			bar2.SetActive(true);
			if(GameManager.flagForReloadAfterLevelClick!=1)
				StartCoroutine(CloseBar());
			isUpdateOff = false;
			ReproductiveGenerateQuestionL5.inst.prevPart.GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
			ReproductiveGenerateQuestionL5.inst.prevPart.tag = "Incorrect";
			ReproductiveGenerateQuestionL5.inst.bar1underGameScene.SetActive(true);
			ReproductiveGenerateQuestionL5.inst.levelCompletePanel.SetActive(false);
			ReproductiveGenerateQuestionL5.inst.bodyParts.SetActive(true);
			ReproductiveGenerateQuestionL5.inst.bar2BelowInHierarchy.SetActive(false);
			ReproductiveLoadingScreen.SetActive(true);
			slider.GetComponent<Slider>().value = 0;
			Debug.Log(slider.GetComponent<Slider>().value);
		}
		else if (currentLevel == Level6)
		{
			isReload= true;
			if (scan==true)
			{
				ReproductiveGenerateQuestionL6.inst.scanImage.SetActive(true);
				ReproductiveGenerateQuestionL6.inst.scope.SetActive(true);
				scanGameScene.SetActive(false);
			}
			else
			{
				touchgameScene.SetActive(false);
			}
			Debug.Log("Name  " + touchgameScene.name);
			bar2.SetActive(true);
			if(GameManager.flagForReloadAfterLevelClick!=1)
				StartCoroutine(CloseBar());
			isUpdateOff = false;
			ReproductiveGenerateQuestionL6.inst.prevPart.GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
			ReproductiveGenerateQuestionL6.inst.prevPart.tag = "Incorrect";
			ReproductiveGenerateQuestionL6.inst.bar1underGameScene.SetActive(true);
			ReproductiveGenerateQuestionL6.inst.levelCompletePanel.SetActive(false);
			ReproductiveGenerateQuestionL6.inst.bodyParts.SetActive(true);
			ReproductiveGenerateQuestionL6.inst.bar2BelowInHierarchy.SetActive(false);
			ReproductiveLoadingScreen.SetActive(true);
			// As in every branch, the slider is rewound last, after the loading screen is shown.
			slider.GetComponent<Slider>().value = 0;
			Debug.Log(slider.GetComponent<Slider>().value);
		}
	}
}
