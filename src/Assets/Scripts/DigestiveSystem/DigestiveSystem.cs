/*
 * Runs the digestive-system screen. A slider fills as a timed loading bar, then the loading screen
 * gives way to the gameplay object and the component switches itself off. Instances sit on the
 * touchButton and scanButton objects, and TouchButton and ScanButton enable one and disable the
 * other. Enabling one runs its OnEnable, which rewinds the bar. The static inst, scan, isReload
 * and isUpdateOff are shared by every instance. Reload resets the matching level's question
 * controller, marks a reload and rewinds the slider, so a running Update takes the reload path
 * when the bar next fills.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using SimpleJSON;

public class DigestiveSystem : MonoBehaviour
{
    /// <summary>
    /// This is static and overwritten in every OnEnable, so it refers to whichever instance was
    /// enabled most recently.
    /// </summary>
    public static DigestiveSystem inst;
    public Slider slider;
    public GameObject DigestiveLevel;
    public GameObject DigestiveLoadingScreen;
    public GameObject DigestiveGamePlay;
    public GameObject bar2;
    public GameObject DigestiveLevelInfo;
    public GameObject scanImage;
    public GameObject ScanHandle;
    public GameObject touchgameScene;
    public GameObject scanGameScene;
    public GameObject scanButton;
    public GameObject touchButton;

    /// <summary>
    /// The touch and scan modes set the sortingOrder of these sprites to 1 and -1, so each element
    /// needs a SpriteRenderer.
    /// </summary>
    public GameObject[] Parts;

    /// <summary>
    /// Shared by all instances: Reload sets it, OnEnable clears it, and Update reads it to choose
    /// the reload path or the first-time path when the bar fills.
    /// </summary>
    private static bool isReload = false;
    public static bool isScanUnLocked = false;
    /// <summary>
    /// ScanButton sets this and TouchButton clears it, and Reload reads it to decide between
    /// restoring the scan overlay and hiding the touch scene.
    /// </summary>
    public static bool scan = false;
    /// <summary>
    /// Lets the reload branch in Update run once: Reload clears it and Update sets it after
    /// re-toggling gameplay.
    /// </summary>
    public static bool isUpdateOff;



    private int time = 0;
    

    void OnEnable()
    {
        // The Bar3 buttons are hidden only while the loading screen is up, and each Find in this
        // chain must succeed or the call throws.
        if (DigestiveLoadingScreen.gameObject.activeSelf)
        {
            GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Home").gameObject.SetActive(false);
            GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Levels").gameObject.SetActive(false);
            GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Info").gameObject.SetActive(false);
            GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Title2").gameObject.SetActive(true);
        }

        // Rewinds the loading bar so Update counts again from zero each time this component is
        // enabled.
        slider.GetComponent<Slider>().value = 0;
        isReload = false;
        inst = this;
        GameManager.flag = 1;
        Debug.Log(DigestiveLevelInfo.name + " "+ DigestiveLevel.name +" "+ DigestiveGamePlay.name);
        
        GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar2 (1)").gameObject.SetActive(false);
        
    }
    private void Start()
    {
        slider.gameObject.SetActive(true); 
        if (DigestiveLevelInfo != null )
        {
            GameManager.inst.currentPanel1 = DigestiveLevelInfo;
        }
    }
   /// <summary>
   /// The bar rises 0.2 per second of scaled time, so from 0 it passes 0.98 after about 4.9 s,
   /// roughly 295 frames at 60 fps.
   /// </summary>
   void Update()
    {

        if (slider.GetComponent<Slider>().value <= 0.98)
        {
            slider.GetComponent<Slider>().value += Time.deltaTime * 0.2f;
             GameManager.checkForLoading = true;
        }
        else
        {

            // Turning the component off stops further Update calls, so the switch below happens
            // once per enable.
            gameObject.GetComponent<DigestiveSystem>().enabled = false;
            GameManager.checkForLoading = false;
            if (isReload)
            {
                if (!isUpdateOff)
                {
                    
                    // Deactivating and then reactivating the gameplay object makes its components'
                    // OnDisable and OnEnable run again, which replays its setup after a reload.
                    DigestiveGamePlay.SetActive(false);
                    DigestiveLoadingScreen.SetActive(true);
                    DigestiveGamePlay.SetActive(true);
                    isUpdateOff = true;
                }

            }
            else
            {
                // The first-time path hides the loading screen and shows gameplay.
                DigestiveLoadingScreen.SetActive(false);
                DigestiveGamePlay.SetActive(true);
            }

        }
    }
    
    public void  TouchButton()
    {
        GameManager.inst.ScanUnlock();
        GameManager.inst.ToggleBar(GameManager.inst.currentlyOnLoadingScreen);
        GameManager.checkForBack = 2;
        scan = false;

        // Enabling the touch instance starts its loading bar through OnEnable, and disabling the
        // scan instance stops that instance's Update.
        touchButton.GetComponent<DigestiveSystem>().enabled = true;
        GameManager.inst.currentlyOnGamePlay = true;
        scanButton.GetComponent<DigestiveSystem>().enabled = false;
        scanGameScene.SetActive(false);
        GameManager.inst.currentPanel = DigestiveLevel;
        DigestiveLoadingScreen.SetActive(true);
        DigestiveLevel.SetActive(true);

        // Order 1 draws the parts above sprites with lower order in the same sorting layer.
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
        scanButton.GetComponent<DigestiveSystem>().enabled = true;
        scan = true;
        GameManager.inst.currentlyOnGamePlay = true;
        touchButton.GetComponent<DigestiveSystem>().enabled = false;

        // The bar is rewound and the scan overlay shown only when L1's or L2's a is at most 1, or
        // L3's or L4's a is exactly 1.
        if (DigestiveGenerateQuestionL1.a <= 1 || DigestiveGenerateQuestionL2.a <= 1 || DigestiveGenerateQuestionL3.a == 1 || DigestiveGenerateQuestionL4.a == 1)
        {
            slider.GetComponent<Slider>().value = 0;
        }
        // bar2 is hidden 5 s later; disabling this component does not stop the coroutine.
        StartCoroutine(CloseBar());
        touchgameScene.SetActive(false);
        GameManager.inst.currentPanel = DigestiveLevel;
        DigestiveLoadingScreen.SetActive(true);
        DigestiveLevel.SetActive(true);
        if (DigestiveGenerateQuestionL1.a <= 1 || DigestiveGenerateQuestionL2.a <= 1 || DigestiveGenerateQuestionL3.a == 1 || DigestiveGenerateQuestionL4.a == 1)
        {
            scanImage.SetActive(true);
            ScanHandle.SetActive(true);
        }
            // Order -1 draws the parts beneath sprites at order 0 or higher in the same sorting
            // layer.
            for (int i = 0; i < Parts.Length; i++)
        {
            Parts[i].GetComponent<SpriteRenderer>().sortingOrder = -1;
        }




    }
    private IEnumerator CloseBar()
    {

        // WaitForSeconds counts scaled time, so a time scale of 0 holds bar2 open.
        yield return new WaitForSeconds(5f);

        bar2.SetActive(false);
       
    }
        /// <summary>
        /// Only the branch whose level object equals currentLevel runs, and the four branches do
        /// the same steps with their own question controller.
        /// </summary>
        public void Reload(GameObject currentLevel)
    {
        // GameObject.Find returns only active objects, so an inactive or renamed level gives null
        // and its branch cannot match a live currentLevel. If nothing matches, only ToggleBar
        // runs.
        GameObject Level1 = GameObject.Find("Level 1");
        GameObject Level2 = GameObject.Find("Level 2");
        GameObject Level3 = GameObject.Find("Level 3");
        GameObject Level4 = GameObject.Find("Level 4");
        GameManager.inst.ToggleBar(GameManager.inst.currentlyOnSystemScreen);
        if (currentLevel==Level1 )
        {
            
            // Marks this as a reload so that Update re-toggles gameplay instead of taking the
            // first-time path.
            isReload = true;
            if (scan)
            {
                DigestiveGenerateQuestionL1.inst.scanImage.SetActive(true);
                DigestiveGenerateQuestionL1.inst.scope.SetActive(true);
                scanGameScene.SetActive(false);

            }
            else
            {
                touchgameScene.SetActive(false);
            }
            bar2.SetActive(true);
            // When flagForReloadAfterLevelClick is 1, bar2 stays visible; otherwise it closes
            // after 5 s.
            if (GameManager.flagForReloadAfterLevelClick != 1)
            {
                StartCoroutine(CloseBar());
            }
            // Re-arms the one-time reload branch in Update.
            isUpdateOff = false;
                      
            // The last part chosen goes back to opaque white and is tagged Incorrect again.
            DigestiveGenerateQuestionL1.inst.prevPart.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
            DigestiveGenerateQuestionL1.inst.prevPart.tag = "Incorrect";
            DigestiveGenerateQuestionL1.inst.bar1underGameScene.SetActive(true);
            DigestiveGenerateQuestionL1.inst.levelCompletePanel.SetActive(false);
            DigestiveGenerateQuestionL1.inst.bodyParts.SetActive(true);
            DigestiveGenerateQuestionL1.inst.bar2BelowInHierarchy.SetActive(false);
            // Showing the loading screen and zeroing the slider makes the bar fill again before
            // gameplay returns.
            DigestiveLoadingScreen.SetActive(true);
            slider.GetComponent<Slider>().value = 0;
            

        }
        else if (currentLevel == Level2)
        {
            isReload = true;
            if (scan)
            {
                DigestiveGenerateQuestionL2.inst.scanImage.SetActive(true);
                DigestiveGenerateQuestionL2.inst.scope.SetActive(true);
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
            DigestiveGenerateQuestionL2.inst.prevPart.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
            DigestiveGenerateQuestionL2.inst.prevPart.tag = "Incorrect";
            DigestiveGenerateQuestionL2.inst.bar1underGameScene.SetActive(true);
            DigestiveGenerateQuestionL2.inst.levelCompletePanel.SetActive(false);
            DigestiveGenerateQuestionL2.inst.bodyParts.SetActive(true);
            DigestiveGenerateQuestionL2.inst.bar2BelowInHierarchy.SetActive(false);
            DigestiveLoadingScreen.SetActive(true);
            slider.GetComponent<Slider>().value = 0;
            Debug.Log(slider.GetComponent<Slider>().value);
           

        }
        else if (currentLevel == Level3)
        {
            isReload = true;
            if (scan)
            {
                DigestiveGenerateQuestionL3.inst.scanImage.SetActive(true);
                DigestiveGenerateQuestionL3.inst.scope.SetActive(true);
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
            DigestiveGenerateQuestionL3.inst.prevPart.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
            DigestiveGenerateQuestionL3.inst.prevPart.tag = "Incorrect";
            DigestiveGenerateQuestionL3.inst.bar1underGameScene.SetActive(true);
            DigestiveGenerateQuestionL3.inst.levelCompletePanel.SetActive(false);
            DigestiveGenerateQuestionL3.inst.bodyParts.SetActive(true);
            DigestiveGenerateQuestionL3.inst.bar2BelowInHierarchy.SetActive(false);
            DigestiveLoadingScreen.SetActive(true);
            slider.GetComponent<Slider>().value = 0;
            Debug.Log(slider.GetComponent<Slider>().value);

        }
        else if (currentLevel == Level4)
        {
            isReload = true;
            if (scan)
            {
                DigestiveGenerateQuestionL4.inst.scanImage.SetActive(true);
                DigestiveGenerateQuestionL4.inst.scope.SetActive(true);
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
            DigestiveGenerateQuestionL4.inst.prevPart.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
            DigestiveGenerateQuestionL4.inst.prevPart.tag = "Incorrect";
            DigestiveGenerateQuestionL4.inst.bar1underGameScene.SetActive(true);
            DigestiveGenerateQuestionL4.inst.levelCompletePanel.SetActive(false);
            DigestiveGenerateQuestionL4.inst.bodyParts.SetActive(true);
            DigestiveGenerateQuestionL4.inst.bar2BelowInHierarchy.SetActive(false);
            DigestiveLoadingScreen.SetActive(true);
            slider.GetComponent<Slider>().value = 0;
            Debug.Log(slider.GetComponent<Slider>().value);


        }
    }



    
}
