/*
 * Drives the timed loading bar for the respiratory module and switches its level between a touch
 * mode and a scan mode. OnEnable resets the slider and adjusts the header bar, and Update fills
 * the slider each frame until it passes 0.98. At that point Update disables this component and
 * either shows the gameplay or, after a reload, turns the gameplay off and on once. TouchButton
 * and ScanButton set the static scan flag, enable this component on the matching button object and
 * disable it on the other, then reopen the loading screen. Reload works out which of five named
 * levels is current, resets that level's question generator, and restarts the loading bar.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RespiratorySystem : MonoBehaviour {
    /// <summary>
    /// Holds the most recently enabled instance; it is assigned in OnEnable, not Awake.
    /// </summary>
    public static RespiratorySystem inst;
    public Slider slider;
    public GameObject RespiratoryLevel;
    public GameObject RespiratoryLoadingScreen;
    public GameObject RespiratoryGamePlay;
    public GameObject bar2;
    public GameObject RespiratoryLevelInfo;
    public GameObject scanImage;
    public GameObject ScanHandle;
    public GameObject touchgameScene;
    public GameObject scanGameScene;
    public GameObject scanButton;
    public GameObject touchButton;
    public GameObject[] Parts;
    /// <summary>
    /// Reload sets this and OnEnable clears it; Update reads it to decide what to do when the bar
    /// finishes.
    /// </summary>
    static bool isReload;
    public static bool isScanUnLocked;
    /// <summary>
    /// True after ScanButton and false after TouchButton; Reload uses it to choose which scene to
    /// reset.
    /// </summary>
    public static bool scan;
    /// <summary>
    /// Keeps the gameplay restart in Update to a single run per reload; Reload clears it again.
    /// </summary>
    public static bool isUpdateOff;
    private int time;

    private void OnEnable(){
        // Only when the loading screen is already showing does this hide Home, Levels and Info and
        // show Title2. Each Find in the Canvas/Panel/Bar3 path throws if a node is missing.
        if(RespiratoryLoadingScreen.gameObject.activeSelf){
            GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Home").gameObject.SetActive(false);
            GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Levels").gameObject.SetActive(false);
            GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Info").gameObject.SetActive(false);
            GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Title2").gameObject.SetActive(true);
        }
        // Starts every enable from an empty bar, and counts it as a first load until Reload sets
        // isReload.
        slider.GetComponent<Slider>().value = 0;
        isReload = false;
        inst = this;
        GameManager.flag = 1;
        Debug.Log(RespiratoryLevelInfo.name + " " + RespiratoryLevel.name + " "+ RespiratoryGamePlay.name);
        // Hides "Bar2 (1)" each time this component is enabled, whether or not the loading screen
        // is showing.
        GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar2 (1)").gameObject.SetActive(false);
    }

    // Use this for initialization
    void Start () {
        // Start runs once per component, unlike OnEnable; it only records the info panel when one
        // is assigned.
        slider.gameObject.SetActive(true);
        if(RespiratoryLevelInfo != null)
        {
            GameManager.inst.currentPanel1 = RespiratoryLevelInfo;
        }
    }
	
	// Update is called once per frame
	void Update () {
		// At 0.2 per second, a bar that starts at 0 passes 0.98 after about 4.9 seconds. While it
		// fills, the logo, home and info buttons are hidden on every frame.
		if (slider.GetComponent<Slider>().value <= 0.98)
        {
            slider.GetComponent<Slider>().value += Time.deltaTime * 0.2f;
            GameManager.checkForLoading = true;
            GameManager.inst.levelLogo.SetActive(false);
            GameManager.inst.homeButton.SetActive(false);
            GameManager.inst.info.SetActive(false);
        }
        else
        {
            // Disabling the RespiratorySystem on this object stops Update, so this branch runs
            // once until TouchButton, ScanButton or another enable turns it back on.
            this.gameObject.GetComponent<RespiratorySystem>().enabled = false;
            GameManager.checkForLoading = false;
            // After a reload, the gameplay object is turned off and then on so that its enable
            // handlers run again, and the loading screen is shown once more.
            if(isReload)
            {
                if(!isUpdateOff)
                {
                    RespiratoryGamePlay.SetActive(false);
                    RespiratoryLoadingScreen.SetActive(true);
                    RespiratoryGamePlay.SetActive(true);
                    isUpdateOff = true;
                }
             
            }
            else
            {
                // On a normal first load, the loading screen is hidden and the gameplay is shown.
                RespiratoryLoadingScreen.SetActive(false);
                RespiratoryGamePlay.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Enables the component on the touch button object and disables it on the scan button object,
    /// so only that one's Update drives the bar. Unlike ScanButton, it leaves the slider value
    /// unchanged.
    /// </summary>
    public void TouchButton()
    {
        GameManager.inst.ScanUnlock();
        GameManager.inst.ToggleBar(GameManager.inst.currentlyOnLoadingScreen);
        // The back-navigation code is 2 in touch mode and 3 in scan mode.
        GameManager.checkForBack = 2;
        scan = false;
        touchButton.GetComponent<RespiratorySystem>().enabled = true;
        GameManager.inst.currentlyOnGamePlay = true;
        scanButton.GetComponent<RespiratorySystem>().enabled = false;
        scanGameScene.SetActive(false);
        GameManager.inst.currentPanel = RespiratoryLevel;
        RespiratoryLoadingScreen.SetActive(true);
        RespiratoryLevel.SetActive(true);
        for (int i = 0; i < Parts.Length; i++)
        {
            // Sorting order 1 draws every part above sprites at order 0 in the same layer; scan
            // mode uses -1 instead.
            Parts[i].GetComponent<SpriteRenderer>().sortingOrder =1;
        }
    }

    public void ScanButton()
    {
        GameManager.inst.ScanUnlock();
        GameManager.checkForBack = 3;
        GameManager.inst.ToggleBar(GameManager.inst.currentlyOnLoadingScreen);
        scanButton.GetComponent<RespiratorySystem>().enabled = true;
        scan = true;
        GameManager.inst.currentlyOnGamePlay = true;
        touchButton.GetComponent<RespiratorySystem>().enabled = false;
        // The slider is reset only if any level generator's static a is at most 1 (for L1 and L2)
        // or exactly 1 (for L3 to L5). For example, if every a equals 2, the bar keeps its current
        // value.
        if (RespiratoryGenerateQuestionL1.a <= 1 || RespiratoryGenerateQuestionL2.a <= 1 || RespiratoryGenerateQuestionL3.a == 1 || RespiratoryGenerateQuestionL4.a == 1 || RespiratoryGenerateQuestionL5.a == 1)
        {
            slider.GetComponent<Slider>().value = 0;
        }

        // Hides bar2 five seconds later; TouchButton does not schedule this.
        StartCoroutine(CloseBar());
        touchgameScene.SetActive(false);
        GameManager.inst.currentPanel = RespiratoryLevel;
        RespiratoryLoadingScreen.SetActive(true);
        RespiratoryLevel.SetActive(true);
        if (RespiratoryGenerateQuestionL1.a <= 1 || RespiratoryGenerateQuestionL2.a <= 1 || RespiratoryGenerateQuestionL3.a == 1 || RespiratoryGenerateQuestionL4.a == 1 || RespiratoryGenerateQuestionL5.a == 1)
        {
            // The scan image and handle are shown under the same condition that decides the slider
            // reset.
            scanImage.SetActive(true);
            ScanHandle.SetActive(true);
        }
        for (int i = 0; i < Parts.Length; i++)
        {
            // Sorting order -1 draws the parts behind sprites at order 0 or above in the same
            // layer.
            Parts[i].GetComponent<SpriteRenderer>().sortingOrder = -1;
        }
    }

    /// <summary>
    /// Waits five seconds of scaled time. Disabling this component does not stop the coroutine, but
    /// deactivating its GameObject does.
    /// </summary>
    IEnumerator CloseBar()
    {
        yield return new WaitForSeconds(5);
        bar2.SetActive(false);
    }

    /// <summary>
    /// Looks up "Level 1" to "Level 5" by name on every call. GameObject.Find returns only active
    /// objects, so an inactive level cannot match. If currentLevel matches none of them, only
    /// ToggleBar runs.
    /// </summary>
    public void Reload(GameObject currentLevel)
    {
        GameObject level1 = GameObject.Find("Level 1");
        GameObject level2 = GameObject.Find("Level 2");
        GameObject level3 = GameObject.Find("Level 3");
        GameObject level4 = GameObject.Find("Level 4");
        GameObject level5 = GameObject.Find("Level 5");
        GameManager.inst.ToggleBar(GameManager.inst.currentlyOnSystemScreen);
        if (currentLevel == level1)
        {
            // Makes Update restart the gameplay, instead of simply showing it, once the refilled
            // bar completes.
            isReload = true;
            // In scan mode, the generator's scan image and scope come back and the scan scene is
            // hidden; in touch mode, only the touch scene is hidden.
            if (scan)
            {
                RespiratoryGenerateQuestionL1.inst.scanImage.SetActive(true);
                RespiratoryGenerateQuestionL1.inst.scope.SetActive(true);
                scanGameScene.SetActive(false);
            }
            else
            {
                touchgameScene.SetActive(false);
            }
            // bar2 hides itself after five seconds unless GameManager.flagForReloadAfterLevelClick
            // is 1.
            bar2.SetActive(true);

            if (GameManager.flagForReloadAfterLevelClick != 1)
            {
                StartCoroutine(CloseBar());
            }
            // Cleared so that the one-time gameplay restart in Update can run again.
            isUpdateOff = false;
            // Returns the last highlighted part to white and tags it Incorrect, so it no longer
            // counts as the answer.
            RespiratoryGenerateQuestionL1.inst.prevPart.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
            RespiratoryGenerateQuestionL1.inst.prevPart.tag = "Incorrect";
            RespiratoryGenerateQuestionL1.inst.bar1underGameScene.SetActive(true);
            RespiratoryGenerateQuestionL1.inst.levelCompletePanel.SetActive(false);
            RespiratoryGenerateQuestionL1.inst.bodyParts.SetActive(true);
            RespiratoryGenerateQuestionL1.inst.bar2BelowInHierarchy.SetActive(false);
            // Shows the loading screen again and restarts the bar from zero.
            RespiratoryLoadingScreen.SetActive(true);
            slider.GetComponent<Slider>().value = 0;
        }

        else if (currentLevel == level2)
        {
            // Repeats the Level 1 steps against RespiratoryGenerateQuestionL2; the Debug.Log calls
            // only write to the console.
            isReload = true;
            if (scan)
            {
                RespiratoryGenerateQuestionL2.inst.scanImage.SetActive(true);
                RespiratoryGenerateQuestionL2.inst.scope.SetActive(true);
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
            RespiratoryGenerateQuestionL2.inst.prevPart.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
            RespiratoryGenerateQuestionL2.inst.prevPart.tag = "Incorrect";
            RespiratoryGenerateQuestionL2.inst.bar1underGameScene.SetActive(true);
            RespiratoryGenerateQuestionL2.inst.levelCompletePanel.SetActive(false);
            RespiratoryGenerateQuestionL2.inst.bodyParts.SetActive(true);
            RespiratoryGenerateQuestionL2.inst.bar2BelowInHierarchy.SetActive(false);
            RespiratoryLoadingScreen.SetActive(true);
            slider.GetComponent<Slider>().value = 0;
            Debug.Log(slider.GetComponent<Slider>().value);
        }
        else if (currentLevel == level3)
        {
            // Same reset sequence, against RespiratoryGenerateQuestionL3.
            isReload = true;
            if (scan)
            {
                RespiratoryGenerateQuestionL3.inst.scanImage.SetActive(true);
                RespiratoryGenerateQuestionL3.inst.scope.SetActive(true);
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
            RespiratoryGenerateQuestionL3.inst.prevPart.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
            RespiratoryGenerateQuestionL3.inst.prevPart.tag = "Incorrect";
            RespiratoryGenerateQuestionL3.inst.bar1underGameScene.SetActive(true);
            RespiratoryGenerateQuestionL3.inst.levelCompletePanel.SetActive(false);
            RespiratoryGenerateQuestionL3.inst.bodyParts.SetActive(true);
            RespiratoryGenerateQuestionL3.inst.bar2BelowInHierarchy.SetActive(false);
            RespiratoryLoadingScreen.SetActive(true);
            slider.GetComponent<Slider>().value = 0;
            Debug.Log(slider.GetComponent<Slider>().value);

        }
        else if (currentLevel == level4)
        {
            // Same reset sequence, against RespiratoryGenerateQuestionL4.
            isReload = true;
            if (scan)
            {
                RespiratoryGenerateQuestionL4.inst.scanImage.SetActive(true);
                RespiratoryGenerateQuestionL4.inst.scope.SetActive(true);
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
            RespiratoryGenerateQuestionL4.inst.prevPart.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
            RespiratoryGenerateQuestionL4.inst.prevPart.tag = "Incorrect";
            RespiratoryGenerateQuestionL4.inst.bar1underGameScene.SetActive(true);
            RespiratoryGenerateQuestionL4.inst.levelCompletePanel.SetActive(false);
            RespiratoryGenerateQuestionL4.inst.bodyParts.SetActive(true);
            RespiratoryGenerateQuestionL4.inst.bar2BelowInHierarchy.SetActive(false);
            RespiratoryLoadingScreen.SetActive(true);
            slider.GetComponent<Slider>().value = 0;
            Debug.Log(slider.GetComponent<Slider>().value);
        }
        else if (currentLevel == level5)
        {
            // Same reset sequence, against RespiratoryGenerateQuestionL5; Level 5 is the last name
            // checked.
            isReload = true;
            if (scan)
            {
                RespiratoryGenerateQuestionL5.inst.scanImage.SetActive(true);
                RespiratoryGenerateQuestionL5.inst.scope.SetActive(true);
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
            RespiratoryGenerateQuestionL5.inst.prevPart.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
            RespiratoryGenerateQuestionL5.inst.prevPart.tag = "Incorrect";
            RespiratoryGenerateQuestionL5.inst.bar1underGameScene.SetActive(true);
            RespiratoryGenerateQuestionL5.inst.levelCompletePanel.SetActive(false);
            RespiratoryGenerateQuestionL5.inst.bodyParts.SetActive(true);
            RespiratoryGenerateQuestionL5.inst.bar2BelowInHierarchy.SetActive(false);
            RespiratoryLoadingScreen.SetActive(true);
            slider.GetComponent<Slider>().value = 0;
            Debug.Log(slider.GetComponent<Slider>().value);

        }
    }
}
