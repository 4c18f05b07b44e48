/*
 * Drives a urinary-system level screen. A slider serves as a progress bar that Update fills over
 * about five seconds before swapping the loading screen for gameplay. Two button handlers choose
 * touch or scan mode. State is shared through statics here and on GameManager and
 * UrinaryGenerateQuestionL1 to L3: a button handler sets the mode and panels, the enabled
 * component fills the bar, and Reload resets a named level's question generator and rewinds the
 * bar.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UrinarySystem : MonoBehaviour
{
	/// <summary>
	/// Assigned in OnEnable, so it refers to the most recently enabled instance.
	/// </summary>
	public static UrinarySystem inst;
	public Slider slider;
	public GameObject UrinaryLevel, UrinaryLoadingScreen, UrinaryGamePlay;
    public GameObject bar2;
    public GameObject UrinaryLevelInfo;
    public GameObject scanImage, ScanHandle;
	public GameObject touchgameScene, scanGameScene;
	public GameObject scanButton,touchButton;
	public GameObject[] Parts;

	/// <summary>
	/// Static, so all instances share it. Reload sets it true when a level matches, each OnEnable
	/// sets it false again, and Update reads it to pick how loading finishes.
	/// </summary>
	static bool isReload;
	public static bool isScanUnLocked;
	public static bool scan;
	/// <summary>
	/// Keeps Update's reload path to a single pass; Reload clears it so the next load can cycle the
	/// panels again.
	/// </summary>
	public static bool isUpdateOff;

	int time;

	void OnEnable()
	{
		// Only while the loading screen is showing are Bar3's Home, Levels and Info hidden and
		// Title2 shown; if any object on the path is missing, Find returns null and the next
		// access throws.
		if (UrinaryLoadingScreen.gameObject.activeSelf) {
			GameObject.Find ("Canvas").transform.Find ("Panel").transform.Find ("Bar3").transform.Find ("Home").gameObject.SetActive (false);
			GameObject.Find ("Canvas").transform.Find ("Panel").transform.Find ("Bar3").transform.Find ("Levels").gameObject.SetActive (false);
			GameObject.Find ("Canvas").transform.Find ("Panel").transform.Find ("Bar3").transform.Find ("Info").gameObject.SetActive (false);
			GameObject.Find ("Canvas").transform.Find ("Panel").transform.Find ("Bar3").transform.Find ("Title2").gameObject.SetActive (true);
		}
		// Rewinds the bar so Update fills it from zero each time the component is enabled.
		slider.GetComponent<Slider>().value = 0;
		isReload = false;
		inst = this;
		GameManager.flag = 1;
		Debug.Log (UrinaryLevelInfo.name +" "+ UrinaryLevel.name +" "+UrinaryGamePlay.name);
		GameObject.Find ("Canvas").transform.Find ("Panel").transform.Find ("Bar2 (1)").gameObject.SetActive (false);
	}

	void Start()
	{
		slider.gameObject.SetActive(true);
        // The level info panel is handed to GameManager only when one is assigned.
        if (UrinaryLevelInfo != null) {
            GameManager.inst.currentPanel1 = UrinaryLevelInfo;
        }
    }

	void Update()
	{
		// The bar grows by 0.2 per second of frame time, so from 0 it passes 0.98 after about 4.9
		// seconds; checkForLoading stays true while it fills.
		if (slider.GetComponent<Slider>().value <= 0.98) {
			slider.GetComponent<Slider> ().value += Time.deltaTime * 0.2f;
            GameManager.checkForLoading = true;
        }
		else {
			// The component turns itself off, so Update stops until something enables it again,
			// such as the button handlers enabling the copy on another object.
			gameObject.GetComponent<UrinarySystem> ().enabled = false;
            GameManager.checkForLoading = false;
            if (isReload) {
				if (!isUpdateOff) {
					// On a reload the gameplay panel is switched off and back on around showing
					// the loading screen, which reruns OnDisable and OnEnable on its active
					// components.
					UrinaryGamePlay.SetActive (false);
					UrinaryLoadingScreen.SetActive (true);
					UrinaryGamePlay.SetActive (true);
					isUpdateOff = true;
				}
			} else {
				UrinaryLoadingScreen.SetActive (false);
				UrinaryGamePlay.SetActive (true);
			}
		}
	}

	/// <summary>
	/// Touch mode enables the UrinarySystem on the touch button and disables the one on the scan
	/// button. It also hides the scan scene and sets each part to sorting order 1.
	/// </summary>
	public void TouchButton()
	{
		GameManager.inst.ScanUnlock ();
		GameManager.inst.ToggleBar (GameManager.inst.currentlyOnLoadingScreen);
		GameManager.checkForBack = 2;
		scan = false;
		touchButton.GetComponent<UrinarySystem> ().enabled = true;
		GameManager.inst.currentlyOnGamePlay = true;
		scanButton.GetComponent<UrinarySystem> ().enabled = false;
		scanGameScene.SetActive (false);
		GameManager.inst.currentPanel = UrinaryLevel;
		UrinaryLoadingScreen.SetActive (true);
		UrinaryLevel.SetActive (true);
		for (int i = 0; i < Parts.Length; i++) {
			Parts [i].GetComponent<SpriteRenderer> ().sortingOrder = 1;
		}
	}

	/// <summary>
	/// Mirrors TouchButton with checkForBack 3 and scan true. Parts drop to sorting order -1, so
	/// they draw behind sprites with a higher order, and CloseBar hides bar2 five seconds later.
	/// </summary>
	public void ScanButton()
	{
		GameManager.inst.ScanUnlock ();
		GameManager.checkForBack = 3;
		GameManager.inst.ToggleBar (GameManager.inst.currentlyOnLoadingScreen);
		scanButton.GetComponent<UrinarySystem> ().enabled = true;
		scan = true;
		GameManager.inst.currentlyOnGamePlay = true;
		touchButton.GetComponent<UrinarySystem> ().enabled = false;
		// The bar is rewound, and further down the scan image and handle are shown, only when L1
		// or L2 has a at most 1 or L3 has a equal to 1. For example, L1.a = 2, L2.a = 3 and L3.a =
		// 0 skip both steps.
		if(UrinaryGenerateQuestionL1.a <= 1 ||  UrinaryGenerateQuestionL2.a <= 1 ||  UrinaryGenerateQuestionL3.a == 1)
			slider.GetComponent<Slider>().value = 0;
		StartCoroutine (CloseBar ());
		touchgameScene.SetActive (false);
		GameManager.inst.currentPanel = UrinaryLevel;
		UrinaryLoadingScreen.SetActive (true);
		UrinaryLevel.SetActive (true);
		if(UrinaryGenerateQuestionL1.a <= 1 ||  UrinaryGenerateQuestionL2.a <= 1 ||  UrinaryGenerateQuestionL3.a == 1)
		{
			scanImage.SetActive (true);
			ScanHandle.SetActive (true);
		}
		for (int i = 0; i < Parts.Length; i++) {
			Parts [i].GetComponent<SpriteRenderer> ().sortingOrder = -1;
		}
	}

	/// <summary>
	/// Waits five seconds of scaled time before hiding bar2. Disabling this component does not stop
	/// the coroutine, but deactivating its GameObject does.
	/// </summary>
	IEnumerator CloseBar()
	{
		yield return new WaitForSeconds (5);
		bar2.SetActive (false);
	}

	public void Reload(GameObject currentLevel)
	{
		// GameObject.Find returns only active objects, so if the level is inactive or matches none
		// of these names, only the ToggleBar call takes effect.
		GameObject level10 = GameObject.Find ("Level 1");
		GameObject level11 = GameObject.Find ("Level 2");
		GameObject level12 = GameObject.Find ("Level 3");
		GameManager.inst.ToggleBar (GameManager.inst.currentlyOnSystemScreen);
		// Every branch does the same for its own generator. It marks a reload, restores the scan
		// image and scope or hides the touch scene, and shows bar2. It resets the last answered
		// part to opaque white tagged Incorrect, hides the level-complete panel and rewinds the
		// bar behind the loading screen.
		if (currentLevel == level10) {
			isReload = true;
			if (scan) {
				UrinaryGenerateQuestionL1.inst.scanImage.SetActive (true);
				UrinaryGenerateQuestionL1.inst.scope.SetActive (true);
				scanGameScene.SetActive (false);
			} else {
				touchgameScene.SetActive (false);
			}

			bar2.SetActive (true);
			// CloseBar is skipped when flagForReloadAfterLevelClick is 1, so bar2 then stays
			// visible.
			if(GameManager.flagForReloadAfterLevelClick != 1)
				StartCoroutine (CloseBar ());
			isUpdateOff = false;
			UrinaryGenerateQuestionL1.inst.prevPart.GetComponent<SpriteRenderer>().color = new Color(1,1,1,1f);
			UrinaryGenerateQuestionL1.inst.prevPart.tag = "Incorrect";
			UrinaryGenerateQuestionL1.inst.bar1underGameScene.SetActive (true);
			UrinaryGenerateQuestionL1.inst.levelCompletePanel.SetActive (false);
			UrinaryGenerateQuestionL1.inst.bodyParts.SetActive (true);
			UrinaryGenerateQuestionL1.inst.bar2BelowInHierarchy.SetActive (false);
			UrinaryLoadingScreen.SetActive (true);
			slider.GetComponent<Slider>().value = 0;
		}
		else if (currentLevel == level11) {
			isReload = true;
			if (scan) {
				UrinaryGenerateQuestionL2.inst.scanImage.SetActive (true);
				UrinaryGenerateQuestionL2.inst.scope.SetActive (true);
				scanGameScene.SetActive (false);
			} else {
				touchgameScene.SetActive (false);
			}
			Debug.Log ("Name  " + touchgameScene.name);
			bar2.SetActive (true);
			if(GameManager.flagForReloadAfterLevelClick != 1)
				StartCoroutine (CloseBar ());
			isUpdateOff = false;
			UrinaryGenerateQuestionL2.inst.prevPart.GetComponent<SpriteRenderer>().color = new Color(1,1,1,1f);
			UrinaryGenerateQuestionL2.inst.prevPart.tag = "Incorrect";
			UrinaryGenerateQuestionL2.inst.bar1underGameScene.SetActive (true);
			UrinaryGenerateQuestionL2.inst.levelCompletePanel.SetActive (false);
			UrinaryGenerateQuestionL2.inst.bodyParts.SetActive (true);
			UrinaryGenerateQuestionL2.inst.bar2BelowInHierarchy.SetActive (false);
			UrinaryLoadingScreen.SetActive (true);
			slider.GetComponent<Slider>().value = 0;
			Debug.Log (slider.GetComponent<Slider>().value);	
		}
		else if (currentLevel == level12) {
			isReload = true;
			if (scan) {
				UrinaryGenerateQuestionL3.inst.scanImage.SetActive (true);
				UrinaryGenerateQuestionL3.inst.scope.SetActive (true);
				scanGameScene.SetActive (false);
			} else {
				touchgameScene.SetActive (false);
			}
			Debug.Log ("Name  " + touchgameScene.name);
			bar2.SetActive (true);
			if(GameManager.flagForReloadAfterLevelClick != 1)
				StartCoroutine (CloseBar ());
			isUpdateOff = false;
			UrinaryGenerateQuestionL3.inst.prevPart.GetComponent<SpriteRenderer>().color = new Color(1,1,1,1f);
			UrinaryGenerateQuestionL3.inst.prevPart.tag = "Incorrect";
			UrinaryGenerateQuestionL3.inst.bar1underGameScene.SetActive (true);
			UrinaryGenerateQuestionL3.inst.levelCompletePanel.SetActive (false);
			UrinaryGenerateQuestionL3.inst.bodyParts.SetActive (true);
			UrinaryGenerateQuestionL3.inst.bar2BelowInHierarchy.SetActive (false);
			UrinaryLoadingScreen.SetActive (true);
			slider.GetComponent<Slider>().value = 0;
			Debug.Log (slider.GetComponent<Slider>().value);
		}
	}
}
