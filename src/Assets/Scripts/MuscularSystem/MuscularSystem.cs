/*
 * Runs a timed loading bar and then swaps the loading screen for gameplay, switches between touch
 * and scan play modes, and resets a level's scene objects on reload. OnEnable zeroes the slider,
 * and Update fills it each frame; once it passes 0.98, Update disables the component and shows
 * gameplay. TouchButton, ScanButton and Reload restart that cycle by enabling a MuscularSystem
 * component or zeroing the slider. The static scan flag is read by the scan scripts, while
 * isReload and isUpdateOff let Update replay the gameplay activation once after a reload.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class MuscularSystem : MonoBehaviour
{

	public static MuscularSystem inst;
	public Slider slider;
	public GameObject MuscularLevel;
	public GameObject MuscularLoadingScreen;
	public GameObject MuscularGamePlay;
	public GameObject bar2;
	public GameObject MuscularLevelInfo;
	public GameObject scanImage;
	public GameObject ScanHandle;
	public GameObject touchgameScene;
	public GameObject scanGameScene;
	public GameObject scanButton;
	public GameObject touchButton;

	/// <summary>
	/// Body-part sprites whose sortingOrder the mode buttons flip: 1 in touch mode, -1 in scan
	/// mode.
	/// </summary>
	public GameObject[] Parts;

	/// <summary>
	/// Set by Reload and cleared in OnEnable; when true, the finished loading bar re-toggles
	/// gameplay instead of just hiding the loading screen.
	/// </summary>
	static bool isReload;
	public static bool isScanUnLocked;

	/// <summary>
	/// True in scan mode; the MuscularScan scripts ignore clicks while it is false.
	/// </summary>
	public static bool scan;
	/// <summary>
	/// Guards the reload branch of Update so gameplay is re-toggled only once per Reload call,
	/// which sets this back to false.
	/// </summary>
	public static bool isUpdateOff;
	int time;

	void OnEnable()
	{
		

		// GameObject.Find returns only active objects, so Canvas and the Bar3 path must be active
		// whenever this branch runs.
		if (MuscularLoadingScreen.gameObject.activeSelf)
		{
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Home").gameObject.SetActive(false);
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Levels").gameObject.SetActive(false);
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Info").gameObject.SetActive(false);

			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Title2").gameObject.SetActive(true);

		}

		// Zeroing here restarts the loading progress each time this component is enabled, which is
		// how the mode buttons rerun the loading bar.
		slider.GetComponent<Slider>().value = 0;

		isReload = false;
		inst = this;
		GameManager.flag = 1;
		Debug.Log(MuscularLevelInfo.name + " " + MuscularLevel.name + " " + MuscularGamePlay.name);

		GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar2 (1)").gameObject.SetActive(false);
		Debug.Log("yükleeme");
	}


	void Start()
	{
		slider.gameObject.SetActive(true);
		if (MuscularLevelInfo != null)
		{
			GameManager.inst.currentPanel1 = MuscularLevelInfo;
		}
	}
	void Update()
	{

		// At 0.2 per second the bar goes from 0 past 0.98 in about 4.9 seconds, and
		// checkForLoading is set on each frame until then.
		if (slider.GetComponent<Slider>().value <= .98)
		{

			slider.GetComponent<Slider>().value += Time.deltaTime * .2f;
			GameManager.checkForLoading = true;
		}
		else
		{
			// Disabling MuscularSystem on this GameObject stops further Update calls here, so the
			// finish steps below run once per fill.
			gameObject.GetComponent<MuscularSystem>().enabled = false;
			GameManager.checkForLoading = false;
			if (isReload == true)
			{
				if (isUpdateOff == false)
				{
					// Turning gameplay off and on again fires OnDisable and OnEnable on its
					// components, restarting its scripts for the reloaded level; the loading
					// screen stays active on this path.
					MuscularGamePlay.SetActive(false);
					MuscularLoadingScreen.SetActive(true);

					MuscularGamePlay.SetActive(true);
					isUpdateOff = true;
				}
			}
			else
			{

				MuscularLoadingScreen.SetActive(false);
				MuscularGamePlay.SetActive(true);

			}
		}
	}

	/// <summary>
	/// Switches to touch mode. Clearing scan stops scan clicks from scoring. The touch button's
	/// MuscularSystem is enabled, so its OnEnable zeroes its slider and its Update runs the loading
	/// bar, and the scan one is disabled. Then the level and loading screen are shown.
	/// </summary>
	public void TouchButton()
	{
		GameManager.inst.ScanUnlock();
		GameManager.inst.ToggleBar(GameManager.inst.currentlyOnLoadingScreen);
		GameManager.checkForBack = 2;
		scan = false;
		touchButton.GetComponent<MuscularSystem>().enabled = true;
		GameManager.inst.currentlyOnGamePlay = true;
		scanButton.GetComponent<MuscularSystem>().enabled = false;
		scanGameScene.SetActive(false);
		GameManager.inst.currentPanel = MuscularLevel;
		MuscularLoadingScreen.SetActive(true);
		MuscularLevel.SetActive(true);
		// Sorting order 1 draws the parts above sprites at order 0 in their sorting layer.
		for (int i = 0; i < Parts.Length; i++)
		{
			Parts[i].GetComponent<SpriteRenderer>().sortingOrder = 1;
		}
	}




	/// <summary>
	/// Switches to scan mode, mirroring TouchButton but with checkForBack 3, scan set so the
	/// MuscularScan scripts act on clicks, and bar2 hidden five seconds later by CloseBar.
	/// </summary>
	public void ScanButton()
	{
		GameManager.inst.ScanUnlock();
		GameManager.checkForBack = 3;
		GameManager.inst.ToggleBar(GameManager.inst.currentlyOnLoadingScreen);
		scanButton.GetComponent<MuscularSystem>().enabled = true;
		scan = true;
		GameManager.inst.currentlyOnGamePlay = true;
		touchButton.GetComponent<MuscularSystem>().enabled = false;

		// True when L1's or L2's a is at most 1, or when any of L3 to L8's a equals 1; only then
		// is the slider zeroed again here.
		if (MuscularGenerateQuestionL1.a <= 1 || MuscularGenerateQuestionL2.a <= 1 || MuscularGenerateQuestionL3.a == 1 || MuscularGenerateQuestionL4.a == 1 || MuscularGenerateQuestionL5.a == 1 || MuscularGenerateQuestionL6.a == 1 || MuscularGenerateQuestionL7.a == 1 || MuscularGenerateQuestionL8.a == 1)
		{
			slider.GetComponent<Slider>().value = 0;
		}

		StartCoroutine(CloseBar());
		touchgameScene.SetActive(false);
		GameManager.inst.currentPanel = MuscularLevel;
		MuscularLoadingScreen.SetActive(true);
		MuscularLevel.SetActive(true);
		// Same test as above; when it holds, the scan image and its handle are shown as well.
		if (MuscularGenerateQuestionL1.a <= 1 || MuscularGenerateQuestionL2.a <= 1 || MuscularGenerateQuestionL3.a == 1||MuscularGenerateQuestionL4.a == 1 || MuscularGenerateQuestionL5.a == 1 || MuscularGenerateQuestionL6.a == 1 || MuscularGenerateQuestionL7.a == 1 || MuscularGenerateQuestionL8.a == 1)
		{
			scanImage.SetActive(true);
			ScanHandle.SetActive(true);
		}
		for (int i = 0; i < Parts.Length; i++)
		{
			// Order -1 draws the parts below order-0 sprites in the same sorting layer.
			Parts[i].GetComponent<SpriteRenderer>().sortingOrder = -1;
		}
	}

	/// <summary>
	/// Hides bar2 five seconds after it starts; each call runs its own timer, so overlapping calls
	/// each hide it.
	/// </summary>
	IEnumerator CloseBar()
	{
		yield return new WaitForSeconds(5);
		bar2.SetActive(false);
	}

	/// <summary>
	/// Resets the level matching currentLevel: its question generator's scene objects are restored,
	/// and the loading screen and slider are reset so the reload path of Update re-toggles
	/// gameplay. If currentLevel matches none of the objects found, only ToggleBar runs.
	/// </summary>
	public void Reload(GameObject currentLevel)
	{
		// GameObject.Find returns only active objects, so a level that is inactive here yields
		// null and cannot match a non-null currentLevel.
		GameObject level1 = GameObject.Find("Level 1");
		GameObject level2 = GameObject.Find("Level 2");
		GameObject level3 = GameObject.Find("Level 3");
		GameObject level4 = GameObject.Find("Level 4");
		GameObject level5 = GameObject.Find("Level 5");
		GameObject level6 = GameObject.Find("Level 6");
		GameObject level7 = GameObject.Find("Level 7");
		GameObject level8 = GameObject.Find("Level 8");



		GameManager.inst.ToggleBar(GameManager.inst.currentlyOnSystemScreen);

		if (currentLevel == level1)
		{
			// Arms the re-toggle in Update, together with isUpdateOff = false below.
			isReload = true;

			// In scan mode the generator's scan image and scope come back and the scan scene is
			// hidden; in touch mode the touch scene is hidden instead.
			if (scan)
			{
				MuscularGenerateQuestionL1.inst.scanImage.SetActive(true);
				MuscularGenerateQuestionL1.inst.scope.SetActive(true);

				scanGameScene.SetActive(false);
			}
			else
			{
				touchgameScene.SetActive(false);
			}

			bar2.SetActive(true);
			// When flagForReloadAfterLevelClick is 1, bar2 is shown but not scheduled to hide.
			if (GameManager.flagForReloadAfterLevelClick != 1)
			{
				StartCoroutine(CloseBar());
			}
			isUpdateOff = false;
			// The previous part gets a white tint and the "Incorrect" tag, so the scan scripts no
			// longer score it.
			MuscularGenerateQuestionL1.inst.prevPart.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
			MuscularGenerateQuestionL1.inst.prevPart.tag = "Incorrect";
			MuscularGenerateQuestionL1.inst.bar1underGameScene.SetActive(true);
			MuscularGenerateQuestionL1.inst.levelCompletePanel.SetActive(false);
			MuscularGenerateQuestionL1.inst.bodyParts.SetActive(true);
			MuscularGenerateQuestionL1.inst.bar2BelowInHierarchy.SetActive(false);


			MuscularLoadingScreen.SetActive(true);

			// Zeroing restarts the fill from empty the next time Update runs.
			slider.GetComponent<Slider>().value = 0;

		}
		else if (currentLevel == level2)
		{
			// Same steps as the Level 1 branch, applied to MuscularGenerateQuestionL2's objects.
			isReload = true;
			if (scan)
			{
				MuscularGenerateQuestionL2.inst.scanImage.SetActive(true);
				MuscularGenerateQuestionL2.inst.scope.SetActive(true);

				scanGameScene.SetActive(false);
			}
			else
			{
				touchgameScene.SetActive(false);
			}
			Debug.Log("Name  " + touchgameScene.name);

			bar2.SetActive(true);
			if (GameManager.flagForReloadAfterLevelClick != 1)
			{
				StartCoroutine(CloseBar());
			}
			isUpdateOff = false;
			MuscularGenerateQuestionL2.inst.prevPart.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
			MuscularGenerateQuestionL2.inst.prevPart.tag = "Incorrect";
			MuscularGenerateQuestionL2.inst.bar1underGameScene.SetActive(true);
			MuscularGenerateQuestionL2.inst.levelCompletePanel.SetActive(false);
			MuscularGenerateQuestionL2.inst.bodyParts.SetActive(true);
			MuscularGenerateQuestionL2.inst.bar2BelowInHierarchy.SetActive(false);


			MuscularLoadingScreen.SetActive(true);



			slider.GetComponent<Slider>().value = 0;
			Debug.Log(slider.GetComponent<Slider>().value);
		}
		else if (currentLevel == level3)
		{
			// Same steps as the Level 1 branch, applied to MuscularGenerateQuestionL3's objects.
			isReload = true;
			if (scan)
			{
				MuscularGenerateQuestionL3.inst.scanImage.SetActive(true);
				MuscularGenerateQuestionL3.inst.scope.SetActive(true);

				scanGameScene.SetActive(false);
			}
			else
			{
				touchgameScene.SetActive(false);
			}
			Debug.Log("Name  " + touchgameScene.name);

			bar2.SetActive(true);
			if (GameManager.flagForReloadAfterLevelClick != 1)
			{
				StartCoroutine(CloseBar());
			}
			isUpdateOff = false;
			MuscularGenerateQuestionL3.inst.prevPart.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
			MuscularGenerateQuestionL3.inst.prevPart.tag = "Incorrect";
			MuscularGenerateQuestionL3.inst.bar1underGameScene.SetActive(true);
			MuscularGenerateQuestionL3.inst.levelCompletePanel.SetActive(false);
			MuscularGenerateQuestionL3.inst.bodyParts.SetActive(true);
			MuscularGenerateQuestionL3.inst.bar2BelowInHierarchy.SetActive(false);


			MuscularLoadingScreen.SetActive(true);



			slider.GetComponent<Slider>().value = 0;
			Debug.Log(slider.GetComponent<Slider>().value);
		}
		else if (currentLevel == level4)
		{
			// Same steps as the Level 1 branch, applied to MuscularGenerateQuestionL4's objects.
			isReload = true;
			if (scan)
			{
				MuscularGenerateQuestionL4.inst.scanImage.SetActive(true);
				MuscularGenerateQuestionL4.inst.scope.SetActive(true);

				scanGameScene.SetActive(false);
			}
			else
			{
				touchgameScene.SetActive(false);
			}
			Debug.Log("Name  " + touchgameScene.name);

			bar2.SetActive(true);
			if (GameManager.flagForReloadAfterLevelClick != 1)
			{
				StartCoroutine(CloseBar());
			}
			isUpdateOff = false;
			MuscularGenerateQuestionL4.inst.prevPart.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
			MuscularGenerateQuestionL4.inst.prevPart.tag = "Incorrect";
			MuscularGenerateQuestionL4.inst.bar1underGameScene.SetActive(true);
			MuscularGenerateQuestionL4.inst.levelCompletePanel.SetActive(false);
			MuscularGenerateQuestionL4.inst.bodyParts.SetActive(true);
			MuscularGenerateQuestionL4.inst.bar2BelowInHierarchy.SetActive(false);


			MuscularLoadingScreen.SetActive(true);



			slider.GetComponent<Slider>().value = 0;
			Debug.Log(slider.GetComponent<Slider>().value);
		}

		else if (currentLevel == level5)
		{
			// Same steps as the Level 1 branch, applied to MuscularGenerateQuestionL5's objects.
			isReload = true;
			if (scan)
			{
				MuscularGenerateQuestionL5.inst.scanImage.SetActive(true);
				MuscularGenerateQuestionL5.inst.scope.SetActive(true);

				scanGameScene.SetActive(false);
			}
			else
			{
				touchgameScene.SetActive(false);
			}
			Debug.Log("Name  " + touchgameScene.name);

			bar2.SetActive(true);
			if (GameManager.flagForReloadAfterLevelClick != 1)
			{
				StartCoroutine(CloseBar());
			}
			isUpdateOff = false;
			MuscularGenerateQuestionL5.inst.prevPart.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
			MuscularGenerateQuestionL5.inst.prevPart.tag = "Incorrect";
			MuscularGenerateQuestionL5.inst.bar1underGameScene.SetActive(true);
			MuscularGenerateQuestionL5.inst.levelCompletePanel.SetActive(false);
			MuscularGenerateQuestionL5.inst.bodyParts.SetActive(true);
			MuscularGenerateQuestionL5.inst.bar2BelowInHierarchy.SetActive(false);


			MuscularLoadingScreen.SetActive(true);



			slider.GetComponent<Slider>().value = 0;
			Debug.Log(slider.GetComponent<Slider>().value);
		}
		else if (currentLevel == level6)
		{
			// Same steps as the Level 1 branch, applied to MuscularGenerateQuestionL6's objects.
			isReload = true;
			if (scan)
			{
				MuscularGenerateQuestionL6.inst.scanImage.SetActive(true);
				MuscularGenerateQuestionL6.inst.scope.SetActive(true);

				scanGameScene.SetActive(false);
			}
			else
			{
				touchgameScene.SetActive(false);
			}
			Debug.Log("Name  " + touchgameScene.name);

			bar2.SetActive(true);
			if (GameManager.flagForReloadAfterLevelClick != 1)
			{
				StartCoroutine(CloseBar());
			}
			isUpdateOff = false;
			MuscularGenerateQuestionL6.inst.prevPart.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
			MuscularGenerateQuestionL6.inst.prevPart.tag = "Incorrect";
			MuscularGenerateQuestionL6.inst.bar1underGameScene.SetActive(true);
			MuscularGenerateQuestionL6.inst.levelCompletePanel.SetActive(false);
			MuscularGenerateQuestionL6.inst.bodyParts.SetActive(true);
			MuscularGenerateQuestionL6.inst.bar2BelowInHierarchy.SetActive(false);


			MuscularLoadingScreen.SetActive(true);



			slider.GetComponent<Slider>().value = 0;
			Debug.Log(slider.GetComponent<Slider>().value);
		}

		else if (currentLevel == level7)
		{
			// Same steps as the Level 1 branch, applied to MuscularGenerateQuestionL7's objects.
			isReload = true;
			if (scan)
			{
				MuscularGenerateQuestionL7.inst.scanImage.SetActive(true);
				MuscularGenerateQuestionL7.inst.scope.SetActive(true);

				scanGameScene.SetActive(false);
			}
			else
			{
				touchgameScene.SetActive(false);
			}
			Debug.Log("Name  " + touchgameScene.name);

			bar2.SetActive(true);
			if (GameManager.flagForReloadAfterLevelClick != 1)
			{
				StartCoroutine(CloseBar());
			}
			isUpdateOff = false;
			MuscularGenerateQuestionL7.inst.prevPart.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
			MuscularGenerateQuestionL7.inst.prevPart.tag = "Incorrect";
			MuscularGenerateQuestionL7.inst.bar1underGameScene.SetActive(true);
			MuscularGenerateQuestionL7.inst.levelCompletePanel.SetActive(false);
			MuscularGenerateQuestionL7.inst.bodyParts.SetActive(true);
			MuscularGenerateQuestionL7.inst.bar2BelowInHierarchy.SetActive(false);


			MuscularLoadingScreen.SetActive(true);



			slider.GetComponent<Slider>().value = 0;
			Debug.Log(slider.GetComponent<Slider>().value);
		}

		else if (currentLevel == level8)
		{
			// Last branch: the same reset as Level 1, applied to MuscularGenerateQuestionL8's
			// objects.
			isReload = true;
			if (scan)
			{
				MuscularGenerateQuestionL8.inst.scanImage.SetActive(true);
				MuscularGenerateQuestionL8.inst.scope.SetActive(true);

				scanGameScene.SetActive(false);
			}
			else
			{
				touchgameScene.SetActive(false);
			}
			Debug.Log("Name  " + touchgameScene.name);

			bar2.SetActive(true);
			if (GameManager.flagForReloadAfterLevelClick != 1)
			{
				StartCoroutine(CloseBar());
			}
			isUpdateOff = false;
			MuscularGenerateQuestionL8.inst.prevPart.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
			MuscularGenerateQuestionL8.inst.prevPart.tag = "Incorrect";
			MuscularGenerateQuestionL8.inst.bar1underGameScene.SetActive(true);
			MuscularGenerateQuestionL8.inst.levelCompletePanel.SetActive(false);
			MuscularGenerateQuestionL8.inst.bodyParts.SetActive(true);
			MuscularGenerateQuestionL8.inst.bar2BelowInHierarchy.SetActive(false);


			MuscularLoadingScreen.SetActive(true);



			slider.GetComponent<Slider>().value = 0;
			Debug.Log(slider.GetComponent<Slider>().value);
		}


	}
}
