/*
 * Runs the nervous-system loading screen and switches between touch play and scan play. On enable
 * it hides top-bar buttons and zeroes a slider. Update fills the slider for about five seconds,
 * then disables itself and either shows gameplay or, after a Reload, toggles NervousGamePlay off
 * and on once so that the OnEnable of its enabled children restarts the level. TouchButton and
 * ScanButton set the static scan flag that the question and scan scripts read, and enable this
 * component on the chosen button's object to replay the loading. Reload resets the named level's
 * generator before the next fill.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class NervousSystem : MonoBehaviour
{
    public static NervousSystem inst;
    public Slider slider;
    public GameObject NervousLevel, NervousLoadingScreen, NervousGamePlay, bar2, NervousLevelInfo, scanImage, ScanHandle, touchgameScene, scanGameScene,scanButton ,touchButton ;
    public GameObject[] Parts;
    /// <summary>
    /// Set by Reload and cleared in OnEnable; it picks the restart path when the loading fill
    /// completes.
    /// </summary>
    static bool isReload;
    public static bool isScanUnLocked;
    public static bool scan;
    /// <summary>
    /// Guards the restart so that NervousGamePlay is toggled once per Reload; Reload clears it.
    /// </summary>
    public static bool isUpdateOff;
    int time;
    
    void OnEnable()
    {
        if (NervousLoadingScreen.gameObject.activeSelf)
        {
            // Transform.Find finds children even when they are inactive, so these Bar3 items are
            // swapped while the loading screen is up.
            GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Home").gameObject.SetActive(false);
            GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Levels").gameObject.SetActive(false);
            GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Info").gameObject.SetActive(false);
            GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Title2").gameObject.SetActive(true);
        }
        // Zeroing the slider restarts the fill in Update, so enabling this component again replays
        // the loading.
        slider.GetComponent<Slider>().value = 0;
        isReload = false;
        inst = this;
        GameManager.flag = 1;
        Debug.Log(NervousLevelInfo.name + " " + NervousLevel.name + " " + NervousGamePlay.name);
        GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar2 (1)").gameObject.SetActive(false);
    }

    void Start()
    {
        slider.gameObject.SetActive(true);
        if (NervousLevelInfo!=null)
        {  GameManager.inst.currentPanel1 = NervousLevelInfo; }
     }

    void Update()
    {
        // Same timing as the question timer: at 0.2 per second the value reaches 0.98 after about
        // 4.9 seconds. The GameManager header items are hidden on every frame during the fill.
        if (slider.GetComponent<Slider>().value <= 0.98)
        {
            slider.GetComponent<Slider>().value += (Time.deltaTime * 0.2f);
            GameManager.checkForLoading = true;
            GameManager.inst.levelLogo.SetActive(false);
            GameManager.inst.homeButton.SetActive(false);
            GameManager.inst.info.SetActive(false);

        }
        else
        {
            // Disabling the component stops Update, so the completion step runs once until
            // something enables it again.
            this.gameObject.GetComponent<NervousSystem>().enabled = false;
            GameManager.checkForLoading = false;
            if (isReload == true)
            {
                if (isUpdateOff == false)
                {
                    // Deactivating and then reactivating NervousGamePlay makes Unity call OnEnable
                    // again on its enabled, active children. That is how a reloaded level refills
                    // its questions and resets its counters.
                    NervousGamePlay.SetActive(false);
                    NervousLoadingScreen.SetActive(true);
                    NervousGamePlay.SetActive(true);
                    isUpdateOff = true;
                }

              }
            else
            {
                // First-time load: the loading screen is swapped for gameplay.
                NervousLoadingScreen.SetActive(false);
                NervousGamePlay.SetActive(true); 
            }
        }
    }
    public void TouchButton()
    {
        GameManager.inst.ScanUnlock();
        GameManager.inst.ToggleBar(GameManager.inst.currentlyOnLoadingScreen);
        GameManager.checkForBack = 2;
        scan = false;
        // The touch and scan buttons each carry a NervousSystem. Enabling one and disabling the
        // other decides which component drives the next loading fill.
        touchButton.GetComponent<NervousSystem>().enabled = true;
        GameManager.inst.currentlyOnGamePlay = true;
        scanButton.GetComponent<NervousSystem>().enabled = false;
        scanGameScene.SetActive(false);
        GameManager.inst.currentPanel = NervousLevel;
        NervousLoadingScreen.SetActive(true);
        NervousLevel.SetActive(true);
        // Sorting order 1 draws the parts above sprites with a lower order on their sorting layer;
        // scan mode uses -1 to place them behind.
        for (int i = 0; i < Parts.Length; i++)
        {
            Parts[i].GetComponent<SpriteRenderer>().sortingOrder = 1;
        }
   }
    public void ScanButton()
    {
        GameManager.inst.ScanUnlock();
        GameManager.checkForBack = 3;

        GameManager.inst.ToggleBar(GameManager.inst.currentlyOnLoadingScreen);
        scanButton.GetComponent<NervousSystem>().enabled = true;
        scan = true;
        GameManager.inst.currentlyOnGamePlay = true;
        touchButton.GetComponent<NervousSystem>().enabled = false;
        // Static ints default to 0, so while NervousGenerateQuestionL1.a is still 0 the first test
        // already holds and the slider restarts.
        if (NervousGenerateQuestionL1.a <= 1 || NervousGenerateQuestionL2.a <= 1 || NervousGenerateQuestionL3.a == 1 || NervousGenerateQuestionL4.a == 1)
        {
            slider.GetComponent<Slider>().value = 0;
        }
        // bar2 is hidden five seconds after scan mode is entered.
        StartCoroutine(CloseBar());
        touchgameScene.SetActive(false);
        GameManager.inst.currentPanel = NervousLevel;
        NervousLoadingScreen.SetActive(true);
        NervousLevel.SetActive(true);

        if (NervousGenerateQuestionL1.a <= 1 || NervousGenerateQuestionL2.a <= 1 || NervousGenerateQuestionL3.a == 1 || NervousGenerateQuestionL4.a == 1)
        {
            // Shows the scan image and its handle under the same condition as the slider reset.
            scanImage.SetActive(true);
            ScanHandle.SetActive(true);
        }
        for (int i = 0; i < Parts.Length; i++)
        {
            Parts[i].GetComponent<SpriteRenderer>().sortingOrder = -1;
        }
    }
    IEnumerator CloseBar()
    {
        yield return new WaitForSeconds(5);
        bar2.SetActive(false);
    }
    /// <summary>
    /// Matches currentLevel against the Level 1 to Level 4 objects, found by name. GameObject.Find
    /// returns only active objects, so an inactive level never matches and only the ToggleBar call
    /// takes effect.
    /// </summary>
    public void Reload(GameObject currentLevel)
    {
        
        GameObject Level1 = GameObject.Find("Level 1");
        GameObject Level2 = GameObject.Find("Level 2");
        GameObject Level3 = GameObject.Find("Level 3");
        GameObject Level4 = GameObject.Find("Level 4");
        GameManager.inst.ToggleBar(GameManager.inst.currentlyOnSystemScreen);
    if (currentLevel == Level1)
        {
            // isReload makes the next finished fill rebuild NervousGamePlay instead of just
            // revealing it.
            isReload = true;
            if (scan == true)
            {
                NervousGenerateQuestionL1.inst.scanImage.SetActive(true);
                NervousGenerateQuestionL1.inst.scope.SetActive(true);
                scanGameScene.SetActive(false);
            }
            else
            {
              
                touchgameScene.SetActive(false);
            }
            bar2.SetActive(true);
            // bar2 stays up when flagForReloadAfterLevelClick is 1; otherwise it closes after five
            // seconds.
            if (GameManager.flagForReloadAfterLevelClick != 1)
            { StartCoroutine(CloseBar()); }
            // Clearing isUpdateOff lets Update toggle NervousGamePlay once more.
            isUpdateOff = false;
            // The previous question's part is set back to white and retagged "Incorrect", so it no
            // longer counts as a right answer after the restart.
            NervousGenerateQuestionL1.inst.prevPart.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
            NervousGenerateQuestionL1.inst.prevPart.tag = "Incorrect";
            NervousGenerateQuestionL1.inst.bar1underGameScene.SetActive(true);
            NervousGenerateQuestionL1.inst.levelCompletePanel.SetActive(false);
            NervousGenerateQuestionL1.inst.bodyParts.SetActive(true);
            NervousGenerateQuestionL1.inst.bar2BelowInHierarchy.SetActive(false);
            NervousLoadingScreen.SetActive(true);
            // A zero slider restarts the loading fill.
            slider.GetComponent<Slider>().value = 0;
        }
        else if(currentLevel == Level2)
        {
            // The same reset as for level 1, applied to NervousGenerateQuestionL2's objects.
            isReload = true;
            if (scan == true)
            {
                NervousGenerateQuestionL2.inst.scanImage.SetActive(true);
                NervousGenerateQuestionL2.inst.scope.SetActive(true);
                scanGameScene.SetActive(false);
            }
            else
            {

                touchgameScene.SetActive(false);
            }
            Debug.Log("Name  " + touchgameScene.name);
            bar2.SetActive(true);
            if (GameManager.flagForReloadAfterLevelClick != 1)
            { StartCoroutine(CloseBar()); }
            isUpdateOff = false;
            NervousGenerateQuestionL2.inst.prevPart.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
            NervousGenerateQuestionL2.inst.prevPart.tag = "Incorrect";
            NervousGenerateQuestionL2.inst.bar1underGameScene.SetActive(true);
            NervousGenerateQuestionL2.inst.levelCompletePanel.SetActive(false);
            NervousGenerateQuestionL2.inst.bodyParts.SetActive(true);
            NervousGenerateQuestionL2.inst.bar2BelowInHierarchy.SetActive(false);
            NervousLoadingScreen.SetActive(true);
            slider.GetComponent<Slider>().value = 0;
            Debug.Log(slider.GetComponent<Slider>().value);
        }
        else if (currentLevel == Level3)
        {
            // The same reset, applied to level 3.
            isReload = true;
            if (scan == true)
            {
                NervousGenerateQuestionL3.inst.scanImage.SetActive(true);
                NervousGenerateQuestionL3.inst.scope.SetActive(true);
                scanGameScene.SetActive(false);
            }
            else
            {

                touchgameScene.SetActive(false);
            }
            Debug.Log("Name  " + touchgameScene.name);
            bar2.SetActive(true);
            if (GameManager.flagForReloadAfterLevelClick != 1)
            { StartCoroutine(CloseBar()); }
            isUpdateOff = false;
            NervousGenerateQuestionL3.inst.prevPart.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
            NervousGenerateQuestionL3.inst.prevPart.tag = "Incorrect";
            NervousGenerateQuestionL3.inst.bar1underGameScene.SetActive(true);
            NervousGenerateQuestionL3.inst.levelCompletePanel.SetActive(false);
            NervousGenerateQuestionL3.inst.bodyParts.SetActive(true);
            NervousGenerateQuestionL3.inst.bar2BelowInHierarchy.SetActive(false);
            NervousLoadingScreen.SetActive(true);
            slider.GetComponent<Slider>().value = 0;
            Debug.Log(slider.GetComponent<Slider>().value);
        }
        else if (currentLevel == Level4)
        {
            // The same reset for level 4. NervousGenerateQuestionL4.OnEnable then refills its five
            // questions when gameplay is enabled again.
            isReload = true;
            if (scan == true)
            {
                NervousGenerateQuestionL4.inst.scanImage.SetActive(true);
                NervousGenerateQuestionL4.inst.scope.SetActive(true);
                scanGameScene.SetActive(false);
            }
            else
            {

                touchgameScene.SetActive(false);
            }
            Debug.Log("Name  " + touchgameScene.name);
            bar2.SetActive(true);
            if (GameManager.flagForReloadAfterLevelClick != 1)
            { StartCoroutine(CloseBar()); }
            isUpdateOff = false;
            NervousGenerateQuestionL4.inst.prevPart.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
            NervousGenerateQuestionL4.inst.prevPart.tag = "Incorrect";
            NervousGenerateQuestionL4.inst.bar1underGameScene.SetActive(true);
            NervousGenerateQuestionL4.inst.levelCompletePanel.SetActive(false);
            NervousGenerateQuestionL4.inst.bodyParts.SetActive(true);
            NervousGenerateQuestionL4.inst.bar2BelowInHierarchy.SetActive(false);
            NervousLoadingScreen.SetActive(true);
            slider.GetComponent<Slider>().value = 0;
            Debug.Log(slider.GetComponent<Slider>().value);

        }
    }
}
