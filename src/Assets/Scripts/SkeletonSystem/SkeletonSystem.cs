/*
 * Runs the skeleton-system loading bar and switches a level between touch and scan play, then
 * restores a level when it is reloaded. When a component is enabled it empties the slider. Update
 * then fills the slider and, once it is nearly full, disables itself and reveals gameplay.
 * Disabling the component lets the next enable start the bar again from empty. TouchButton and
 * ScanButton choose the mode through the static scan flag. Each one enables the SkeletonSystem on
 * its own button and disables the other. Reload resets the matching SkeletonGenerateQuestion
 * level, sets isReload and clears isUpdateOff, so that the next finished bar restarts gameplay
 * exactly once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
public class SkeletonSystem : MonoBehaviour {
	/// <summary>
	/// Assigned in OnEnable, so it refers to whichever SkeletonSystem instance was enabled most
	/// recently.
	/// </summary>
	public static SkeletonSystem inst;

	public Slider slider;
	public GameObject SkeletonLevel; 
	public GameObject SkeletonLoadingScreen;
	public GameObject skeletonGamePlay;
	public GameObject bar2;
	public GameObject SkeletonLevelInfo;
	public GameObject scanImage;
	public GameObject ScanHandle;
	public GameObject touchgameScene;
	public GameObject scanGameScene;
	public GameObject scanButton;
	public GameObject touchButton;
    public GameObject[] Parts;
  



	/// <summary>
	/// Set by Reload and cleared by OnEnable. Update reads it to choose between restarting gameplay
	/// and simply hiding the loading screen.
	/// </summary>
	private static bool isReload = false;
	public static bool isScanUnLockedForLevel1 = false;
	public static bool isScanUnLocked = false;
	/// <summary>
	/// True after ScanButton and false after TouchButton. Reload reads it to decide which scene to
	/// hide and whether to restore the scan image and scope.
	/// </summary>
	public static bool scan = false;
	/// <summary>
	/// Makes Update's gameplay restart happen only once per reload: Reload sets it false and Update
	/// sets it true after the restart.
	/// </summary>
	public static bool isUpdateOff = false;


	private int time = 0;
	public static int LeveltoUnlock = 0;

	

	void OnEnable()
	{
        // Bar3's buttons are swapped for Title2 only when the loading screen is already showing.
        // Every Find in these chains needs an active Canvas with these exact child names, or the
        // next member access fails.
        if (SkeletonLoadingScreen.gameObject.activeSelf)
        {
            GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Home").gameObject.SetActive(false);
            GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Levels").gameObject.SetActive(false);
            GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Info").gameObject.SetActive(false);
            GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Title2").gameObject.SetActive(true);
        }
                  
        // Because this runs on every enable, re-enabling the component always restarts the loading
        // bar from empty.
        slider.GetComponent<Slider>().value = 0;

        isReload = false;

		inst = this;
		GameManager.flag = 1;

		Debug.Log(SkeletonLevelInfo.name + " " + SkeletonLevel.name + " " + skeletonGamePlay.name);


		// Bar2 (1) is hidden on every enable, whatever the loading screen state.
		GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar2 (1)").gameObject.SetActive(false);



	}
	// Use this for initialization
	void Start () {
		slider.gameObject.SetActive(true);
		// Only SkeletonLevelInfo is null-checked; GameManager.inst must already exist when Start
		// runs.
		if(SkeletonLevelInfo!=null)
		{
			GameManager.inst.currentPanel1=SkeletonLevelInfo;
		}


	}


	// Update is called once per frame
	void Update ()
	{
		// The slider grows by 0.2 per second, so from 0 it passes 0.98 after about 4.9 seconds.
		// GameManager.checkForLoading stays true for that whole time.
		if(slider.GetComponent<Slider>().value<=0.98)
        {
   
			slider.GetComponent<Slider>().value+=(Time.deltaTime*0.2f);
			GameManager.checkForLoading=true;
		}
        
        else
        {
			
			// Turning the component off stops further Update calls, so this branch runs once per
			// fill; the next OnEnable resets the slider.
			gameObject.GetComponent<SkeletonSystem>().enabled=false;
			GameManager.checkForLoading=false;

            if (isReload == true)
            {
                
                // Turning skeletonGamePlay off and back on makes Unity call OnDisable and OnEnable
                // on the components beneath it, which restarts the level. The loading screen stays
                // active on this path.
                if (SkeletonSystem.isUpdateOff == false)
                {                    
                    skeletonGamePlay.SetActive(false);
                    SkeletonLoadingScreen.SetActive(true);
                    skeletonGamePlay.SetActive(true);
                    SkeletonSystem.isUpdateOff = true;
                }
                

            }
            
            else
            {
                // On a normal first load the loading screen is simply swapped for gameplay.
                SkeletonLoadingScreen.SetActive(false);
                skeletonGamePlay.SetActive(true);
            }


	  }        
    
    }
    
    /// <summary>
    /// Starts touch mode: it unlocks scan through GameManager, marks gameplay as current and hides
    /// the scan scene. It then shows the level with its loading screen and draws every part at
    /// sorting order 1.
    /// </summary>
    public void TouchButton()
    {
		
		GameManager.inst.ScanUnlock ();
		GameManager.inst.ToggleBar (GameManager.inst.currentlyOnLoadingScreen);

		// GameManager.checkForBack is set to 2 here and to 3 by ScanButton, which distinguishes
		// the two modes.
		GameManager.checkForBack = 2;



		scan=false;
		// Enabling the touch button's component runs its OnEnable and starts its own loading bar.
		// Disabling the scan button's copy stops a second bar from running at the same time.
		touchButton.GetComponent<SkeletonSystem>().enabled=true;
        GameManager.inst.currentlyOnGamePlay = true;
		scanButton.GetComponent<SkeletonSystem>().enabled=false;
		scanGameScene.SetActive (false);
        GameManager.inst.currentPanel = SkeletonLevel;
        SkeletonLoadingScreen.SetActive(true);


        SkeletonLevel.SetActive(true);


        for (int i=0; i<Parts.Length; i++)
        {
            Parts[i].GetComponent<SpriteRenderer>().sortingOrder = 1;
            
        }
    }
    
    public void ScanButton()
    {
		GameManager.inst.ScanUnlock ();
		GameManager.checkForBack = 3;
		GameManager.inst.ToggleBar (GameManager.inst.currentlyOnLoadingScreen);

		scanButton.GetComponent<SkeletonSystem>().enabled=true;
		scan=true;
		
        GameManager.inst.currentlyOnGamePlay = true;
        	
		touchButton.GetComponent<SkeletonSystem>().enabled=false;

		// Both this check and the one below use the same level counters. When none of them
		// matches, the slider keeps its current value and the scan image and handle are left as
		// they are.
		if (SkeletonGenerateQuestionL1.a <= 1 || SkeletonGenerateQuestionL2.a <= 1 || SkeletonGenerateQuestionL3.a == 1 || SkeletonGenerateQuestionL4.a == 1 || SkeletonGenerateQuestionL5.a == 1)
		{
			slider.GetComponent<Slider> ().value = 0;
		}
		
		// bar2 is hidden five seconds after scan mode starts.
		StartCoroutine (CloseBar ());

		touchgameScene.SetActive (false);
		GameManager.inst.currentPanel = SkeletonLevel;
        SkeletonLoadingScreen.SetActive(true);

			
		SkeletonLevel.SetActive(true);
		if(SkeletonGenerateQuestionL1.a<=1||SkeletonGenerateQuestionL2.a<=1||SkeletonGenerateQuestionL3.a==1||SkeletonGenerateQuestionL4.a==1||SkeletonGenerateQuestionL5.a==1)
		{
			scanImage.SetActive (true);
			ScanHandle.SetActive (true);

		}
        // GameObject.Find returns only active objects, so a found Level 1 is always active in the
        // hierarchy. Parts are then drawn at order 0, and at -1 whenever Level 1 is not active.
        GameObject level = GameObject.Find("Level 1");
        if (level != null)
        {
            if (level.activeInHierarchy)
            {
                for (int i = 0; i < Parts.Length; i++)
                {
                    Parts[i].GetComponent<SpriteRenderer>().sortingOrder = 0;
                }
            }
        }
        else
        {
            for (int i = 0; i < Parts.Length; i++)
            {
                Parts[i].GetComponent<SpriteRenderer>().sortingOrder = -1;
            }
        }
    }


    /// <summary>
    /// WaitForSeconds counts scaled time, so the delay stretches if Time.timeScale is lowered.
    /// </summary>
    IEnumerator CloseBar()
    {
    	
    	yield return new WaitForSeconds(5);
    	bar2.SetActive(false);

    }
    
    
    /// <summary>
    /// Restores whichever of Level 1 to Level 5 is passed in; the five branches differ only in
    /// which SkeletonGenerateQuestion class they reset. Find sees only active levels, so an
    /// inactive level matches no branch and only ToggleBar runs. A null currentLevel matches the
    /// first level that Find did not locate.
    /// </summary>
    public void Reload(GameObject currentLevel)
    {

    	GameObject Level1ToCheck = GameObject.Find("Level 1");

		GameObject Level2ToCheck = GameObject.Find("Level 2");

    	GameObject Level3ToCheck = GameObject.Find("Level 3");

    	GameObject Level4ToCheck = GameObject.Find("Level 4");

		GameObject Level5ToCheck = GameObject.Find("Level 5");
		GameManager.inst.ToggleBar (GameManager.inst.currentlyOnSystemScreen);

		if(currentLevel == Level1ToCheck)
		{

			// Setting isReload makes Update restart gameplay, rather than only hide the loading
			// screen, once the bar fills again.
			isReload=true;

			if (scan) 
			{
				SkeletonGenerateQuestionL1.inst.scanImage.SetActive (true);
				SkeletonGenerateQuestionL1.inst.scope.SetActive (true);
				scanGameScene.SetActive (false);
			} 
			else
			{
				touchgameScene.SetActive (false);
			}
       
		 
		 bar2.SetActive(true);
			// bar2 closes itself after five seconds unless
			// GameManager.flagForReloadAfterLevelClick is 1; in that case it stays visible.
			if (GameManager.flagForReloadAfterLevelClick != 1) {
				StartCoroutine (CloseBar ());
			}
			// Clearing isUpdateOff allows the one-time gameplay restart in Update.
			isUpdateOff = false;

			// The last highlighted part goes back to opaque white and to the Incorrect tag, so it
			// no longer counts as the answer after the reload.
			SkeletonGenerateQuestionL1.inst.prevPart.GetComponent<SpriteRenderer>().color=new Color(1,1,1,1);
			SkeletonGenerateQuestionL1.inst.prevPart.tag = "Incorrect";
			SkeletonGenerateQuestionL1.inst.bar1underGameScene.SetActive(true);
			SkeletonGenerateQuestionL1.inst.levelCompletePanel.SetActive(false);
			SkeletonGenerateQuestionL1.inst.bodyParts.SetActive(true);
			SkeletonGenerateQuestionL1.inst.bar2BelowInHierarchy.SetActive(false);


      

            SkeletonLoadingScreen.SetActive(true);
            // An empty slider lets the loading bar run its full fill again when Update next runs.
            slider.GetComponent<Slider>().value = 0;

        }

		else if(currentLevel == Level2ToCheck)
		{

			// Same steps as the Level 1 branch, applied to SkeletonGenerateQuestionL2.inst, with
			// an extra log of the scene name and slider value.
			isReload=true;

			if (scan) 
			{
				SkeletonGenerateQuestionL2.inst.scanImage.SetActive (true);
				SkeletonGenerateQuestionL2.inst.scope.SetActive (true);
				scanGameScene.SetActive (false);
			} 
			else
			{
				touchgameScene.SetActive (false);
			}
        
			 Debug.Log("Name  "+touchgameScene.name);
			 bar2.SetActive(true);
			if (GameManager.flagForReloadAfterLevelClick != 1) {
				StartCoroutine (CloseBar ());
			}
			isUpdateOff = false;

			SkeletonGenerateQuestionL2.inst.prevPart.GetComponent<SpriteRenderer>().color=new Color(1,1,1,1);
			SkeletonGenerateQuestionL2.inst.prevPart.tag = "Incorrect";
			SkeletonGenerateQuestionL2.inst.bar1underGameScene.SetActive(true);
			SkeletonGenerateQuestionL2.inst.levelCompletePanel.SetActive(false);
			SkeletonGenerateQuestionL2.inst.bodyParts.SetActive(true);
			SkeletonGenerateQuestionL2.inst.bar2BelowInHierarchy.SetActive(false);
			SkeletonLoadingScreen.SetActive(true);
            slider.GetComponent<Slider>().value = 0;
            Debug.Log(slider.GetComponent<Slider>().value);
        }

		else if(currentLevel == Level3ToCheck)
		{
			

			// Same steps as the Level 1 branch, applied to SkeletonGenerateQuestionL3.inst.
			isReload=true;

			if (scan) 
			{
				SkeletonGenerateQuestionL3.inst.scanImage.SetActive (true);
				SkeletonGenerateQuestionL3.inst.scope.SetActive (true);
				scanGameScene.SetActive (false);
			} 
			else
			{
				touchgameScene.SetActive (false);
			}
        
			 Debug.Log("Name  "+touchgameScene.name);
			 bar2.SetActive(true);
			if (GameManager.flagForReloadAfterLevelClick != 1) {
				StartCoroutine (CloseBar ());
			}
			isUpdateOff = false;

			SkeletonGenerateQuestionL3.inst.prevPart.GetComponent<SpriteRenderer>().color=new Color(1,1,1,1);
			SkeletonGenerateQuestionL3.inst.prevPart.tag = "Incorrect";
			SkeletonGenerateQuestionL3.inst.bar1underGameScene.SetActive(true);
			SkeletonGenerateQuestionL3.inst.levelCompletePanel.SetActive(false);
			SkeletonGenerateQuestionL3.inst.bodyParts.SetActive(true);
			SkeletonGenerateQuestionL3.inst.bar2BelowInHierarchy.SetActive(false);
			SkeletonLoadingScreen.SetActive(true);
            slider.GetComponent<Slider>().value = 0;
            Debug.Log(slider.GetComponent<Slider>().value);
        }

		else if(currentLevel == Level4ToCheck)
		{
			

			// Same steps as the Level 1 branch, applied to SkeletonGenerateQuestionL4.inst.
			isReload=true;

			if (scan) 
			{
				SkeletonGenerateQuestionL4.inst.scanImage.SetActive (true);
				SkeletonGenerateQuestionL4.inst.scope.SetActive (true);
				scanGameScene.SetActive (false);
			} 
			else
			{
				touchgameScene.SetActive (false);
			}
        
			 Debug.Log("Name  "+touchgameScene.name);
			 bar2.SetActive(true);
			if (GameManager.flagForReloadAfterLevelClick != 1) {
				StartCoroutine (CloseBar ());
			}
			isUpdateOff = false;

			SkeletonGenerateQuestionL4.inst.prevPart.GetComponent<SpriteRenderer>().color=new Color(1,1,1,1);
			SkeletonGenerateQuestionL4.inst.prevPart.tag = "Incorrect";
			SkeletonGenerateQuestionL4.inst.bar1underGameScene.SetActive(true);
			SkeletonGenerateQuestionL4.inst.levelCompletePanel.SetActive(false);
			SkeletonGenerateQuestionL4.inst.bodyParts.SetActive(true);
			SkeletonGenerateQuestionL4.inst.bar2BelowInHierarchy.SetActive(false);
			SkeletonLoadingScreen.SetActive(true);
            slider.GetComponent<Slider>().value = 0;
            Debug.Log(slider.GetComponent<Slider>().value);
		}
		else if(currentLevel == Level5ToCheck)
		{
			

			// Same steps as the Level 1 branch, applied to SkeletonGenerateQuestionL5.inst.
			isReload=true;

			if (scan) 
			{
				SkeletonGenerateQuestionL5.inst.scanImage.SetActive (true);
				SkeletonGenerateQuestionL5.inst.scope.SetActive (true);
				scanGameScene.SetActive (false);
			} 
			else
			{
				touchgameScene.SetActive (false);
			}
        
			 Debug.Log("Name"+touchgameScene.name);
			 bar2.SetActive(true);
			if (GameManager.flagForReloadAfterLevelClick != 1) {
				StartCoroutine (CloseBar ());
			}
			isUpdateOff = false;

			SkeletonGenerateQuestionL5.inst.prevPart.GetComponent<SpriteRenderer>().color=new Color(1,1,1,1);
			SkeletonGenerateQuestionL5.inst.prevPart.tag = "Incorrect";
			SkeletonGenerateQuestionL5.inst.bar1underGameScene.SetActive(true);
			SkeletonGenerateQuestionL5.inst.levelCompletePanel.SetActive(false);
			SkeletonGenerateQuestionL5.inst.bodyParts.SetActive(true);
			SkeletonGenerateQuestionL5.inst.bar2BelowInHierarchy.SetActive(false);
			SkeletonLoadingScreen.SetActive(true);
            slider.GetComponent<Slider>().value = 0;
            Debug.Log(slider.GetComponent<Slider>().value);
        }

	}
    
    
}
