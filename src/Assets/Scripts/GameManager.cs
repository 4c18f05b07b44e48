/*
 * Runs the top-level navigation for eight body-system sections, each a panel with numbered levels,
 * plus the main screen and a shared top bar. A system's click method sets the title sprites,
 * stores its panel in currentPanel and its Systems entry in currentPanel1, and repaints unlocked
 * level icons from PlayerPrefs. HomeButton, LevelButton and NextLevel later switch on
 * currentPanel1.name to reset that system's gameplay before changing panels. The LastNextLevel
 * methods chain one section's final level into the next section or its purchase panel. Update
 * re-reads the hierarchy by path every frame to fix bar buttons and route Escape.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Must sit on an active object for Start and Update to run. Most of its state is static and shared
/// with the per-system scripts, so the code assumes one instance in the scene.
/// </summary>
public class GameManager : MonoBehaviour
{
	/// <summary>
	/// Scene references set in the inspector. Bar1Title and titleUnderTheName must carry an Image
	/// component, because the click methods and HomeButton call GetComponent&lt;Image&gt;() on them
	/// and the following property access throws if it is missing. Many other screens are reached
	/// instead through GameObject.Find paths, so renaming a hierarchy object breaks those path
	/// lookups even when these references still point at it.
	/// </summary>
	public GameObject Bar1Title, titleUnderTheName, MainScreenPanel, SkeletonSystemPanel, MascularSystemPanel,CardioSystemPanel, RespiratorySystemPanel,DigestiveSystemPanel,ReproductiveSystemPanel,NervousSystemPanel,UrinarySystemPanel,Bar2,confirmationPanel,fbButton,fbButton1,buyFullButton, homeButton,levelLogo,info,anatomyText,scanLockImage,nextLevel,nextWindownToOpen;
	[HideInInspector]
	public GameObject currentPanel;
	[HideInInspector]
	public GameObject currentPanel1;
	/// <summary>
	/// Sprite selector: 0 for the home title, 1 to 8 for the sections in click order. Bar1Sprites
	/// is read at index and titleUnderTheNameSprites at index - 1; for example UrinaryClick reads
	/// Bar1Sprites[8] and titleUnderTheNameSprites[7], so the arrays need at least nine and eight
	/// entries.
	/// </summary>
	int index = 0;
	/// <summary>
	/// Needs eight objects in the order skeleton, muscular, cardio, respiratory, digestive,
	/// reproductive, nervous, urinary, since the click methods read Systems[0] to Systems[7]. Their
	/// names must equal the switch labels exactly as written, such as "Mascular System Panel"; a
	/// name that matches no label makes every switch skip its reset step without error.
	/// </summary>
	public GameObject[] Systems;
	/// <summary>
	/// Swapped onto a level's lock Image when that level's PlayerPrefs key is 1; nothing in this
	/// class swaps the old sprite back.
	/// </summary>
	public Sprite ScanUnlockedSprite;
	public UnlockLock inst1;
	/// <summary>
	/// Assigned in Start, so it is null before this component's first Start has run. The
	/// LastNextLevel methods call click methods through it. With two GameManager components,
	/// whichever Start ran last would own it.
	/// </summary>
	public static GameManager inst;
	/// <summary>
	/// Shared static state. Every click method sets flag to 10, and the reset blocks run only when
	/// flag equals 1, so they are skipped right after entering a section until flag becomes 1.
	/// checkForBack picks what to disable: 2 for the component on touchButton, 3 for the one on
	/// scanButton, any other value neither. LevelButton sets flagForReloadAfterLevelClick to 1 and
	/// this class never resets it.
	/// </summary>
	public static int flag, flagForReloadAfterLevelClick, checkForBack;
	/// <summary>
	/// While true, Escape during gameplay does nothing instead of calling HomeButton; this class
	/// only reads it.
	/// </summary>
	public static bool checkForLoading;
	/// <summary>
	/// Title sprite sets addressed through index; see index for the offset between the two arrays.
	/// </summary>
	public Sprite[] Bar1Sprites,titleUnderTheNameSprites;
	
	/// <summary>
	/// Screen state. currentlyOnHomeScreen starts true, so Escape on the first screen quits. Click
	/// methods set gameplay true and home false, and HomeButton reverses both.
	/// currentlyOnSystemScreen and currentlyOnLoadingScreen are only read in this class, so they
	/// keep their inspector or default false values, which decides the branches ToggleBar takes.
	/// </summary>
	public bool currentlyOnGamePlay,currentlyOnSystemScreen,currentlyOnHomeScreen =true,currentlyOnLoadingScreen;
	// Use this for initialization
	void Start () {
	// Registers this instance as the shared one; see inst for when it becomes usable.
	inst = this;
	}
	private void OnEnable()
	{
	}

	// Update is called once per frame
	void Update () {


		// Runs every frame and walks the hierarchy by name from an object called Canvas.
		// GameObject.Find returns only active objects, so Canvas must be active and Panel and Bar3
		// must exist, or the chained calls throw; transform.Find, by contrast, also returns
		// inactive children. When Home and Levels are both showing, the gameplay layout, Login and
		// BuyFull are hidden.
		if ((GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Home").gameObject.activeSelf == true )&& (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Levels").gameObject.activeSelf == true) ) 
		{
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Login").gameObject.SetActive(false);
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("BuyFull").gameObject.SetActive(false);
		} 
		else if(GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").gameObject.activeSelf == true)
		{
			// Otherwise, when the main screen is up, Home and Levels are hidden. Only one of the
			// two branches runs per frame, so a frame that starts with all of them active hides
			// Login and BuyFull first and leaves Home and Levels for a later check.
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Levels").gameObject.SetActive(false);
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Home").gameObject.SetActive(false);
		}

		// On the main screen only, Login and Logout are kept opposite to the Facebook SDK login
		// state, so they follow a login change on the next frame without any callback.
		if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").gameObject.activeSelf == true)
		{
			if (Facebook.Unity.FB.IsLoggedIn == true)
			{
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Login").gameObject.SetActive(false);
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Logout").gameObject.SetActive(true);
			} 
			else if(Facebook.Unity.FB.IsLoggedIn == false)
			{
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Login").gameObject.SetActive(true);
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Logout").gameObject.SetActive(false);
			}
		}
		// Escape is also what Unity reports for the Android back key. The branches are tried in
		// order: each section shown together with its purchase panel, then plain gameplay, then
		// the home screen; only the first match runs per press.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// Muscular purchase screen, the pairing LastNextLevel shows when the muscular section
			// is not bought. The purchase panel and its system panel must both be active for this
			// branch to match.
			if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Mascular_Buy_Panel").gameObject.activeSelf == true && GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Mascular System Panel").gameObject.activeSelf == true) 
			{
				// HomeButton first resets whatever section currentPanel1 still names and restores
				// the main screen; the lines below then close the purchase overlay, which
				// HomeButton does not touch.
				if (currentlyOnGamePlay) HomeButton();
				// The two branches differ only in the BuyFull bar button: hidden when the key
				// equals 1, shown otherwise, including when the key was never written and GetInt
				// returns 0.
				if (PlayerPrefs.GetInt ("BuyFull") == 1) 
				{
					GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Mascular_Buy_Panel").gameObject.SetActive(false);
					GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Mascular System Panel").gameObject.SetActive(false);
					GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").gameObject.SetActive(true);
					Debug.Log ("geriii");
					// Hidden at once here; left alone they would stay up until Update's
					// main-screen check on a later frame.
					GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Home").gameObject.SetActive(false);
					GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Levels").gameObject.SetActive(false);
					GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("BuyFull").gameObject.SetActive(false);
				}
				else 
				{
					GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Mascular_Buy_Panel").gameObject.SetActive(false);
					GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Mascular System Panel").gameObject.SetActive(false);
					GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").gameObject.SetActive(true);
					Debug.Log ("geriii");
					GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Home").gameObject.SetActive(false);
					GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Levels").gameObject.SetActive(false);
					GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("BuyFull").gameObject.SetActive(true);
				}
			}

			else if(GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Cardio_Buy_Panel").gameObject.activeSelf == true && GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Cardio System Panel").gameObject.activeSelf == true) 
			{
					// Cardio purchase screen, shown by LastNextLevel2. This branch and the five
					// after it close the same way but leave the Bar3 buttons to Update.
					if (currentlyOnGamePlay) HomeButton();
					GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Cardio_Buy_Panel").gameObject.SetActive(false);
					GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Cardio System Panel").gameObject.SetActive(false);
					GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").gameObject.SetActive(true);
			}

			else if(GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Respiratory_Buy_Panel").gameObject.activeSelf == true && GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Respiratory System Panel").gameObject.activeSelf == true) 
			{
				// Respiratory purchase screen, shown by LastNextLevel3.
				if (currentlyOnGamePlay) HomeButton();
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Respiratory_Buy_Panel").gameObject.SetActive(false);
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Respiratory System Panel").gameObject.SetActive(false);
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").gameObject.SetActive(true);
			}

			else if(GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Digestive_Buy_Panel").gameObject.activeSelf == true && GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Digestive System Panel").gameObject.activeSelf == true) 
			{
				// Digestive purchase screen, shown by LastNextLevel4.
				if (currentlyOnGamePlay) HomeButton();
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Digestive_Buy_Panel").gameObject.SetActive(false);
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Digestive System Panel").gameObject.SetActive(false);
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").gameObject.SetActive(true);
			}

			else if(GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Nervous_Buy_Panel").gameObject.activeSelf == true && GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Nervous System Panel").gameObject.activeSelf == true) 
			{
				// Nervous purchase screen, shown by LastNextLevel6.
				if (currentlyOnGamePlay) HomeButton();
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Nervous_Buy_Panel").gameObject.SetActive(false);
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Nervous System Panel").gameObject.SetActive(false);
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").gameObject.SetActive(true);
			}

			else if(GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Reproductive_Buy_Panel").gameObject.activeSelf == true && GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Reproductive System Panel").gameObject.activeSelf == true) 
			{
				// Reproductive purchase screen, shown by LastNextLevel5.
				if (currentlyOnGamePlay) HomeButton();
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Reproductive_Buy_Panel").gameObject.SetActive(false);
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Reproductive System Panel").gameObject.SetActive(false);
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").gameObject.SetActive(true);
			}

			else if(GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Urinary_Buy_Panel").gameObject.activeSelf == true && GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Urinary System Panel").gameObject.activeSelf == true) 
			{
				// Urinary purchase screen, shown by LastNextLevel8.
				if (currentlyOnGamePlay) HomeButton();
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Urinary_Buy_Panel").gameObject.SetActive(false);
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Urinary System Panel").gameObject.SetActive(false);
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").gameObject.SetActive(true);
			}

			else if(currentlyOnGamePlay)
			{
				// Plain gameplay: return home unless checkForLoading is set; the press is then
				// ignored and does not fall through to the quit branch.
				if (checkForLoading==false) {
					HomeButton ();
				}
			}

			else if(currentlyOnHomeScreen)
			{
				// Quits from the home screen; Application.Quit has no effect inside the Unity
				// editor.
				Application.Quit();
			}
		}
	}
	/// <summary>
	/// Asks UnlockLock to unlock with the value 100, then hides the lock overlay that ScanLock
	/// shows.
	/// </summary>
	public void ScanUnlock()
	{
		UnlockLock.inst.unlockNumber(100);
		scanLockImage.SetActive(false);
	}
	/// <summary>
	/// Shows the skeleton panel and hides the main screen by path only. currentPanel, currentPanel1
	/// and the screen flags are left as they were, so Escape still treats the app as on the home
	/// screen afterwards.
	/// </summary>
	public void deneme()
	{
		GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Skeleton System Panel").gameObject.SetActive(true) ; 
		GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").gameObject.SetActive(false) ; 
	}
		
	/// <summary>
	/// Enters the skeleton section. The screen flags are set before ToggleBar(currentlyOnGamePlay),
	/// which then compares true with true and shows the gameplay bar. It relies on the
	/// SkeletonSystemPanel reference alone, without the extra by-name activation the other click
	/// methods do.
	/// </summary>
	public void SkeletonClick()
	{
		// Re-enabled because HomeButton disables this Image on the way back to the main screen.
		titleUnderTheName.GetComponent<Image> ().enabled = true;
		index = 1;
		Bar1Title.GetComponent<Image>().sprite = Bar1Sprites [index];
		// With index 1 this reads Bar1Sprites[1] and titleUnderTheNameSprites[0].
		titleUnderTheName.GetComponent<Image>().sprite = titleUnderTheNameSprites [index-1];
		currentlyOnHomeScreen = false;
		currentlyOnGamePlay = true;
		currentPanel = SkeletonSystemPanel;
		MainScreenPanel.SetActive (false);
		SkeletonSystemPanel.SetActive (true);
		// Main-screen buttons are hidden inside a section. HomeButton later shows fbButton, and
		// buyFullButton when BuyFull is not 1, but it does not show fbButton1 again.
		fbButton.SetActive (false);
		fbButton1.SetActive (false);
		buyFullButton.SetActive (false);
		ToggleBar (currentlyOnGamePlay);
		// 10 keeps the reset blocks in HomeButton, LevelButton and NextLevel off until flag is set
		// to 1.
		flag = 10;
		// Systems[0] must be named "Skeleton System Panel" for the later switches to reset this
		// section.
		currentPanel1 = Systems [0];

		// Each lock is keyed by a literal string such as "System1Lock[0]"; the brackets are part
		// of the key, not indexing. A missing key reads as 0, so only keys stored as 1 get the
		// unlocked sprite. Five skeleton keys are checked, so UnlockLock.inst.System1Lock needs at
		// least five entries.
		if (PlayerPrefs.GetInt ("System1Lock[0]") == 1) 
		{
			UnlockLock.inst.System1Lock[0].GetComponent<Image> ().sprite = ScanUnlockedSprite;
		}
		if (PlayerPrefs.GetInt ("System1Lock[1]") == 1) 
		{
			UnlockLock.inst.System1Lock[1].GetComponent<Image> ().sprite = ScanUnlockedSprite;
		}
		if (PlayerPrefs.GetInt ("System1Lock[2]") == 1) 
		{
			UnlockLock.inst.System1Lock[2].GetComponent<Image> ().sprite = ScanUnlockedSprite;
		}
		if (PlayerPrefs.GetInt ("System1Lock[3]") == 1) 
		{
			UnlockLock.inst.System1Lock[3].GetComponent<Image> ().sprite = ScanUnlockedSprite;
		}
		if (PlayerPrefs.GetInt ("System1Lock[4]") == 1) 
		{
			UnlockLock.inst.System1Lock[4].GetComponent<Image> ().sprite = ScanUnlockedSprite;
		}
	}

	/// <summary>
	/// Same steps as SkeletonClick with index 2 and Systems[1]. It also activates "Mascular System
	/// Panel" by path and checks eight lock keys.
	/// </summary>
	public void MascularClick()
	{
		index = 2;
		titleUnderTheName.GetComponent<Image> ().enabled = true;
		Bar1Title.GetComponent<Image>().sprite = Bar1Sprites [index];
		// With index 2 this reads Bar1Sprites[2] and titleUnderTheNameSprites[1].
		titleUnderTheName.GetComponent<Image>().sprite = titleUnderTheNameSprites [index-1];
		currentlyOnGamePlay = true;
		currentlyOnHomeScreen = false;
		currentPanel = MascularSystemPanel;
		MainScreenPanel.SetActive (false);
		MascularSystemPanel.SetActive (true);
		fbButton.SetActive (false);
		fbButton1.SetActive (false);
		buyFullButton.SetActive (false);
		ToggleBar (currentlyOnGamePlay);
		// Systems[1] must be named "Mascular System Panel" to match the switch label and the
		// by-name lookups.
		currentPanel1 = Systems [1];
		flag = 10;
		// Activated by name as well, so the object that Escape and LastNextLevel address by this
		// name is active even if MascularSystemPanel points at another object.
		GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Mascular System Panel").gameObject.SetActive (true);

		// System2Lock[0] to [7]: eight keys, matching the eight muscular levels that NextLevel
		// handles, so System2Lock needs at least eight entries.
		if (PlayerPrefs.GetInt ("System2Lock[0]") == 1) 
		{
			UnlockLock.inst.System2Lock[0].GetComponent<Image> ().sprite = ScanUnlockedSprite;
		}
		if (PlayerPrefs.GetInt ("System2Lock[1]") == 1) 
		{
			UnlockLock.inst.System2Lock[1].GetComponent<Image> ().sprite = ScanUnlockedSprite;
		}
		if (PlayerPrefs.GetInt ("System2Lock[2]") == 1) 
		{
			UnlockLock.inst.System2Lock[2].GetComponent<Image> ().sprite = ScanUnlockedSprite;
		}
		if (PlayerPrefs.GetInt ("System2Lock[3]") == 1) 
		{
			UnlockLock.inst.System2Lock[3].GetComponent<Image> ().sprite = ScanUnlockedSprite;
		}
		if (PlayerPrefs.GetInt ("System2Lock[4]") == 1) 
		{
			UnlockLock.inst.System2Lock[4].GetComponent<Image> ().sprite = ScanUnlockedSprite;
		}
		if (PlayerPrefs.GetInt ("System2Lock[5]") == 1) 
		{
			UnlockLock.inst.System2Lock[5].GetComponent<Image> ().sprite = ScanUnlockedSprite;
		}


		if (PlayerPrefs.GetInt ("System2Lock[6]") == 1) 
		{
			UnlockLock.inst.System2Lock[6].GetComponent<Image> ().sprite = ScanUnlockedSprite;
		}
		if (PlayerPrefs.GetInt ("System2Lock[7]") == 1) 
		{
			UnlockLock.inst.System2Lock[7].GetComponent<Image> ().sprite = ScanUnlockedSprite;
		}
	}

	/// <summary>
	/// Enters the cardio section: index 3, Systems[2], three lock keys System3Lock[0] to [2],
	/// matching its three levels.
	/// </summary>
	public void CardioClick()
	{
		index = 3;
		titleUnderTheName.GetComponent<Image> ().enabled = true;
		Bar1Title.GetComponent<Image>().sprite = Bar1Sprites [index];
		// With index 3 this reads Bar1Sprites[3] and titleUnderTheNameSprites[2].
		titleUnderTheName.GetComponent<Image>().sprite = titleUnderTheNameSprites [index-1];

		currentlyOnGamePlay = true;
		currentlyOnHomeScreen = false;
		currentPanel = CardioSystemPanel;

		MainScreenPanel.SetActive (false);
		CardioSystemPanel.SetActive (true);
		fbButton.SetActive (false);
		fbButton1.SetActive (false);
		buyFullButton.SetActive (false);
		ToggleBar (currentlyOnGamePlay);
		currentPanel1 = Systems [2];
		flag = 10;
		// By-name activation, as in MascularClick, for the object Escape and LastNextLevel2 look
		// up.
		GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Cardio System Panel").gameObject.SetActive (true);

		// A key stored as 0, or never written, leaves whatever sprite the lock already shows.
		if (PlayerPrefs.GetInt ("System3Lock[0]") == 1) 
		{
			UnlockLock.inst.System3Lock[0].GetComponent<Image> ().sprite = ScanUnlockedSprite;
		}
		if (PlayerPrefs.GetInt ("System3Lock[1]") == 1) 
		{
			UnlockLock.inst.System3Lock[1].GetComponent<Image> ().sprite = ScanUnlockedSprite;
		}
		if (PlayerPrefs.GetInt ("System3Lock[2]") == 1) 
		{
			UnlockLock.inst.System3Lock[2].GetComponent<Image> ().sprite = ScanUnlockedSprite;
		}
	}

	/// <summary>
	/// Enters the respiratory section: index 4, Systems[3], five lock keys System4Lock[0] to [4].
	/// </summary>
	public void RespiratoryClick()
	{
		index = 4;
		titleUnderTheName.GetComponent<Image> ().enabled = true;
		Bar1Title.GetComponent<Image>().sprite = Bar1Sprites [index];
		// With index 4 this reads Bar1Sprites[4] and titleUnderTheNameSprites[3].
		titleUnderTheName.GetComponent<Image>().sprite = titleUnderTheNameSprites [index-1];

		currentlyOnGamePlay = true;
		currentlyOnHomeScreen = false;
		currentPanel = RespiratorySystemPanel;

		MainScreenPanel.SetActive (false);
		RespiratorySystemPanel.SetActive (true);
		fbButton.SetActive (false);
		fbButton1.SetActive (false);
		buyFullButton.SetActive (false);
		ToggleBar (currentlyOnGamePlay);
		currentPanel1 = Systems [3];
		flag = 10;
		// By-name activation of the object LastNextLevel3 and Escape address as "Respiratory
		// System Panel".
		GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Respiratory System Panel").gameObject.SetActive (true);

		if (PlayerPrefs.GetInt ("System4Lock[0]") == 1) 
		{
			UnlockLock.inst.System4Lock[0].GetComponent<Image> ().sprite = ScanUnlockedSprite;
		}
		if (PlayerPrefs.GetInt ("System4Lock[1]") == 1) 
		{
			UnlockLock.inst.System4Lock[1].GetComponent<Image> ().sprite = ScanUnlockedSprite;
		}
		if (PlayerPrefs.GetInt ("System4Lock[2]") == 1) 
		{
			UnlockLock.inst.System4Lock[2].GetComponent<Image> ().sprite = ScanUnlockedSprite;
		}
		if (PlayerPrefs.GetInt ("System4Lock[3]") == 1) 
		{
			UnlockLock.inst.System4Lock[3].GetComponent<Image> ().sprite = ScanUnlockedSprite;
		}
		if (PlayerPrefs.GetInt ("System4Lock[4]") == 1) 
		{
			UnlockLock.inst.System4Lock[4].GetComponent<Image> ().sprite = ScanUnlockedSprite;
		}
	}

	/// <summary>
	/// Enters the digestive section: index 5, Systems[4], four lock keys System5Lock[0] to [3].
	/// </summary>
	public void DigestiveClick()
	{
		index = 5;
		titleUnderTheName.GetComponent<Image> ().enabled = true;
		Bar1Title.GetComponent<Image>().sprite = Bar1Sprites [index];
		// With index 5 this reads Bar1Sprites[5] and titleUnderTheNameSprites[4].
		titleUnderTheName.GetComponent<Image>().sprite = titleUnderTheNameSprites [index-1];
		currentlyOnGamePlay = true;
		currentlyOnHomeScreen = false;
		currentPanel = DigestiveSystemPanel;
		MainScreenPanel.SetActive (false);
		DigestiveSystemPanel.SetActive (true);
		fbButton.SetActive (false);
		fbButton1.SetActive (false);
		buyFullButton.SetActive (false);
		ToggleBar (currentlyOnGamePlay);
		currentPanel1 = Systems [4];
		flag = 10;
		// By-name activation of the object LastNextLevel4 and Escape address as "Digestive System
		// Panel".
		GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Digestive System Panel").gameObject.SetActive (true);

		if (PlayerPrefs.GetInt ("System5Lock[0]") == 1) 
		{
			UnlockLock.inst.System5Lock[0].GetComponent<Image> ().sprite = ScanUnlockedSprite;
		}
		if (PlayerPrefs.GetInt ("System5Lock[1]") == 1) 
		{
			UnlockLock.inst.System5Lock[1].GetComponent<Image> ().sprite = ScanUnlockedSprite;
		}
		if (PlayerPrefs.GetInt ("System5Lock[2]") == 1) 
		{
			UnlockLock.inst.System5Lock[2].GetComponent<Image> ().sprite = ScanUnlockedSprite;
		}
		if (PlayerPrefs.GetInt ("System5Lock[3]") == 1) 
		{
			UnlockLock.inst.System5Lock[3].GetComponent<Image> ().sprite = ScanUnlockedSprite;
		}
	}

	/// <summary>
	/// Enters the reproductive section: index 6, Systems[5], six lock keys System6Lock[0] to [5].
	/// </summary>
	public void ReproductiveClick()
	{
		index = 6;
		titleUnderTheName.GetComponent<Image> ().enabled = true;
		Bar1Title.GetComponent<Image>().sprite = Bar1Sprites [index];
		// With index 6 this reads Bar1Sprites[6] and titleUnderTheNameSprites[5].
		titleUnderTheName.GetComponent<Image>().sprite = titleUnderTheNameSprites [index-1];

		currentlyOnGamePlay = true;
		currentlyOnHomeScreen = false;
		currentPanel = ReproductiveSystemPanel;

		MainScreenPanel.SetActive (false);
		ReproductiveSystemPanel.SetActive (true);
		fbButton.SetActive (false);
		fbButton1.SetActive (false);
		buyFullButton.SetActive (false);
		ToggleBar (currentlyOnGamePlay);
		currentPanel1 = Systems [5];
		flag = 10;
		// By-name activation of the object LastNextLevel5 and Escape address as "Reproductive
		// System Panel".
		GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Reproductive System Panel").gameObject.SetActive (true);

		if (PlayerPrefs.GetInt ("System6Lock[0]") == 1) 
		{
			UnlockLock.inst.System6Lock[0].GetComponent<Image> ().sprite = ScanUnlockedSprite;
		}
		if (PlayerPrefs.GetInt ("System6Lock[1]") == 1) 
		{
			UnlockLock.inst.System6Lock[1].GetComponent<Image> ().sprite = ScanUnlockedSprite;
		}
		if (PlayerPrefs.GetInt ("System6Lock[2]") == 1) 
		{
			UnlockLock.inst.System6Lock[2].GetComponent<Image> ().sprite = ScanUnlockedSprite;
		}
		if (PlayerPrefs.GetInt ("System6Lock[3]") == 1) 
		{
			UnlockLock.inst.System6Lock[3].GetComponent<Image> ().sprite = ScanUnlockedSprite;
		}
		if (PlayerPrefs.GetInt ("System6Lock[4]") == 1) 
		{
			UnlockLock.inst.System6Lock[4].GetComponent<Image> ().sprite = ScanUnlockedSprite;
		}
		if (PlayerPrefs.GetInt ("System6Lock[5]") == 1) 
		{
			UnlockLock.inst.System6Lock[5].GetComponent<Image> ().sprite = ScanUnlockedSprite;
		}
	}
	/// <summary>
	/// Shows the loading page inside skeleton Level 2 by path. Activating a child does not activate
	/// its parents, so it is only visible when the panels above it are already active.
	/// </summary>
	public void level2()
	{
		GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Skeleton System Panel").transform.Find("SkeletonGamePlay").transform.Find("Level 2").transform.Find("LoadingPage").gameObject.SetActive(true);
	}
	/// <summary>
	/// Enters the nervous section: index 7, Systems[6], four lock keys System7Lock[0] to [3].
	/// </summary>
	public void NervousClick()
	{
		index = 7;
		titleUnderTheName.GetComponent<Image> ().enabled = true;
		Bar1Title.GetComponent<Image>().sprite = Bar1Sprites [index];
		// With index 7 this reads Bar1Sprites[7] and titleUnderTheNameSprites[6].
		titleUnderTheName.GetComponent<Image>().sprite = titleUnderTheNameSprites [index-1];
		currentlyOnGamePlay = true;
		currentlyOnHomeScreen = false;
		currentPanel = NervousSystemPanel;

		MainScreenPanel.SetActive (false);
		NervousSystemPanel.SetActive (true);
		fbButton.SetActive (false);
		fbButton1.SetActive (false);
		buyFullButton.SetActive (false);
		ToggleBar (currentlyOnGamePlay);
		currentPanel1 = Systems [6];
		flag = 10;
		// By-name activation of the object LastNextLevel6 and Escape address as "Nervous System
		// Panel".
		GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Nervous System Panel").gameObject.SetActive (true);

		if (PlayerPrefs.GetInt ("System7Lock[0]") == 1) 
		{
			UnlockLock.inst.System7Lock[0].GetComponent<Image> ().sprite = ScanUnlockedSprite;
		}
		if (PlayerPrefs.GetInt ("System7Lock[1]") == 1) 
		{
			UnlockLock.inst.System7Lock[1].GetComponent<Image> ().sprite = ScanUnlockedSprite;
		}
		if (PlayerPrefs.GetInt ("System7Lock[2]") == 1) 
		{
			UnlockLock.inst.System7Lock[2].GetComponent<Image> ().sprite = ScanUnlockedSprite;
		}
		if (PlayerPrefs.GetInt ("System7Lock[3]") == 1) 
		{
			UnlockLock.inst.System7Lock[3].GetComponent<Image> ().sprite = ScanUnlockedSprite;
		}
	}

	/// <summary>
	/// Enters the urinary section: index 8, Systems[7], three lock keys System8Lock[0] to [2]. Its
	/// index is the highest, which sets the nine and eight entry minimums for the sprite arrays.
	/// </summary>
	public void UrinaryClick()
	{
		index = 8;
		titleUnderTheName.GetComponent<Image> ().enabled = true;
		Bar1Title.GetComponent<Image>().sprite = Bar1Sprites [index];
		titleUnderTheName.GetComponent<Image>().sprite = titleUnderTheNameSprites [index-1];
		currentlyOnGamePlay = true;
		currentlyOnHomeScreen = false;
		currentPanel = UrinarySystemPanel;

		MainScreenPanel.SetActive (false);
		UrinarySystemPanel.SetActive (true);
		fbButton.SetActive (false);
		fbButton1.SetActive (false);
		buyFullButton.SetActive (false);
		ToggleBar (currentlyOnGamePlay);
		currentPanel1 = Systems [7];
		flag = 10;
		// By-name activation of the object LastNextLevel8 and Escape address as "Urinary System
		// Panel".
		GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Urinary System Panel").gameObject.SetActive (true);

		if (PlayerPrefs.GetInt ("System8Lock[0]") == 1) 
		{
			UnlockLock.inst.System8Lock[0].GetComponent<Image> ().sprite = ScanUnlockedSprite;
		}
		if (PlayerPrefs.GetInt ("System8Lock[1]") == 1) 
		{
			UnlockLock.inst.System8Lock[1].GetComponent<Image> ().sprite = ScanUnlockedSprite;
		}
		if (PlayerPrefs.GetInt ("System8Lock[2]") == 1) 
		{
			UnlockLock.inst.System8Lock[2].GetComponent<Image> ().sprite = ScanUnlockedSprite;
		}
	}

	/// <summary>
	/// Leaves the current section for the main screen: first resets the open section's gameplay
	/// through the switch, then restores the main-screen layout. Both closing branches hide
	/// currentPanel and currentPanel1, show Bar2 and fbButton, and flip the flags; they differ only
	/// in the BuyFull button handling.
	/// </summary>
	public void HomeButton()
	{
		// 0 selects the home title sprite in Bar1Sprites further down.
		index = 0;
		// Logged with error severity, so it shows as an error entry in the console on each call.
		Debug.LogError ("Home");
		// Dispatches on the object's name. Each case acts only when flag is 1: it disables that
		// section's component on touchButton (checkForBack 2) or scanButton (checkForBack 3), then
		// calls Reload with the section's current level field. A name matching no label skips the
		// reset.
		switch (currentPanel1.name) {

		case "Skeleton System Panel":
			if (flag==1) 
			{
				if (checkForBack == 2) 
				{
					// Example: flag 1 and checkForBack 2 disable the SkeletonSystem component on
					// touchButton, then Reload(SkeletonLevel) runs.
					SkeletonSystem.inst.touchButton.GetComponent<SkeletonSystem> ().enabled = false;
				}
				else if (checkForBack == 3) 
				{
					SkeletonSystem.inst.scanButton.GetComponent<SkeletonSystem> ().enabled = false;
				}
				// Reload runs for any checkForBack value once flag is 1; only the disabling step
				// depends on checkForBack.
				SkeletonSystem.inst.Reload (SkeletonSystem.inst.SkeletonLevel);
			}
			break;

		case "Mascular System Panel":
			// Muscular reset: same pattern through MuscularSystem.inst and MuscularLevel.
			if (flag==1) 
			{
				if (checkForBack == 2) 
				{
					MuscularSystem.inst.touchButton.GetComponent<MuscularSystem> ().enabled = false;
				}
				else if (checkForBack == 3) 
				{
					MuscularSystem.inst.scanButton.GetComponent<MuscularSystem> ().enabled = false;
				}
				MuscularSystem.inst.Reload (MuscularSystem.inst.MuscularLevel);
			}
			break;

		case "Cardio System Panel":
			// Cardio reset through CardioSystem.inst and CardioLevel.
			if (flag==1) 
			{
				if (checkForBack == 2) 
				{
					CardioSystem.inst.touchButton.GetComponent<CardioSystem> ().enabled = false;
				}
				else if (checkForBack == 3) 
				{
					CardioSystem.inst.scanButton.GetComponent<CardioSystem> ().enabled = false;
				}
				CardioSystem.inst.Reload (CardioSystem.inst.CardioLevel);
			}
			break;

		case "Respiratory System Panel":
			// Respiratory reset through RespiratorySystem.inst and RespiratoryLevel.
			if (flag==1) 
			{
				if (checkForBack == 2) 
				{
					RespiratorySystem.inst.touchButton.GetComponent<RespiratorySystem> ().enabled = false;
				}
				else if (checkForBack == 3) 
				{
					RespiratorySystem.inst.scanButton.GetComponent<RespiratorySystem> ().enabled = false;
				}
				RespiratorySystem.inst.Reload (RespiratorySystem.inst.RespiratoryLevel);
			}
			break;

		case "Digestive System Panel":
			// Digestive reset through DigestiveSystem.inst and DigestiveLevel.
			if (flag==1) 
			{
				if (checkForBack == 2) 
				{
					DigestiveSystem.inst.touchButton.GetComponent<DigestiveSystem> ().enabled = false;
				}
				else if (checkForBack == 3) 
				{
					DigestiveSystem.inst.scanButton.GetComponent<DigestiveSystem> ().enabled = false;
				}
				DigestiveSystem.inst.Reload (DigestiveSystem.inst.DigestiveLevel);
			}
			break;

		case "Reproductive System Panel":
			// Reproductive reset through ReproductiveSystem.inst and ReproductiveLevel.
			if (flag==1) 
			{
				if (checkForBack == 2) 
				{
					ReproductiveSystem.inst.touchButton.GetComponent<ReproductiveSystem> ().enabled = false;
				}
				else if (checkForBack == 3) 
				{
					ReproductiveSystem.inst.scanButton.GetComponent<ReproductiveSystem> ().enabled = false;
				}
				ReproductiveSystem.inst.Reload (ReproductiveSystem.inst.ReproductiveLevel);
			}
			break;

		case "Nervous System Panel":
			// Nervous reset through NervousSystem.inst and NervousLevel.
			if (flag==1) 
			{
				if (checkForBack == 2) 
				{
					NervousSystem.inst.touchButton.GetComponent<NervousSystem> ().enabled = false;
				}
				else if (checkForBack == 3) 
				{
					NervousSystem.inst.scanButton.GetComponent<NervousSystem> ().enabled = false;
				}
				NervousSystem.inst.Reload (NervousSystem.inst.NervousLevel);
			}
			break;

		case "Urinary System Panel":
			// Urinary reset through UrinarySystem.inst and UrinaryLevel.
			if (flag==1) 
			{
				if (checkForBack == 2) 
				{
					UrinarySystem.inst.touchButton.GetComponent<UrinarySystem> ().enabled = false;
				}
				else if (checkForBack == 3) 
				{
					UrinarySystem.inst.scanButton.GetComponent<UrinarySystem> ().enabled = false;
				}
				UrinarySystem.inst.Reload (UrinarySystem.inst.UrinaryLevel);
			}
			break;
		}

		// Full version owned (key equals 1): the BuyFull bar button is hidden if showing and
		// buyFullButton stays hidden.
		if (PlayerPrefs.GetInt ("BuyFull") == 1) 
		{
			if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("BuyFull").gameObject.activeSelf == true) 
			{
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("BuyFull").gameObject.SetActive(false);
			}
			// Hidden because the home title has no subtitle; the click methods re-enable it.
			titleUnderTheName.GetComponent <Image> ().enabled = false;
			Bar1Title.GetComponent<Image>().sprite = Bar1Sprites [index];
			MainScreenPanel.SetActive(true);
			Bar2.SetActive(true);
			// Both are hidden so that a Systems entry shown separately from its panel, as
			// LevelButton does, is closed as well.
			currentPanel.SetActive(false);
			currentPanel1.SetActive(false);
			fbButton.SetActive (true);

			// With currentlyOnGamePlay still true and currentlyOnSystemScreen false, ToggleBar
			// compares false with true (no match), then false with false (match) and shows the
			// anatomy text layout. The flags flip only afterwards; flipping them first would make
			// the gameplay branch match instead.
			ToggleBar (currentlyOnSystemScreen);
			currentlyOnHomeScreen = true;
			currentlyOnGamePlay = false;
		}

		else 
		{
			// Not owned: same steps as above but buyFullButton is shown again.
			titleUnderTheName.GetComponent <Image> ().enabled = false;
			Bar1Title.GetComponent<Image>().sprite = Bar1Sprites [index];
			MainScreenPanel.SetActive(true);
			Bar2.SetActive(true);
			currentPanel.SetActive(false);
			currentPanel1.SetActive(false);
			fbButton.SetActive (true);
			buyFullButton.SetActive (true);

			ToggleBar (currentlyOnSystemScreen);
			currentlyOnHomeScreen = true;
			currentlyOnGamePlay = false;
		}
	}

	/// <summary>
	/// Returns from a level to the section's own screen: resets gameplay like HomeButton, then
	/// hides currentPanel and shows currentPanel1 with Bar2. flagForReloadAfterLevelClick is set to
	/// 1 before the switch, so it is already 1 while any Reload call runs.
	/// </summary>
	public void LevelButton()
	{
		index = 0;
		flagForReloadAfterLevelClick = 1;

		// Same name dispatch and reset pattern as HomeButton, with the same dependence on flag and
		// checkForBack.
		switch (currentPanel1.name) 
		{
		case "Skeleton System Panel":
			if (flag==1) 
			{
				if (checkForBack == 2) 
				{
					SkeletonSystem.inst.touchButton.GetComponent<SkeletonSystem> ().enabled = false;
				}
				else if (checkForBack == 3) 
				{
					SkeletonSystem.inst.scanButton.GetComponent<SkeletonSystem> ().enabled = false;
				}
				// Example: flag 1 with checkForBack 3 disables the SkeletonSystem component on
				// scanButton, then reloads SkeletonLevel.
				SkeletonSystem.inst.Reload (SkeletonSystem.inst.SkeletonLevel);
			}
			break;

		case "Mascular System Panel":
			if (flag==1) 
			{
				if (checkForBack == 2) 
				{
					MuscularSystem.inst.touchButton.GetComponent<MuscularSystem> ().enabled = false;
				}
				else if (checkForBack == 3) 
				{
					MuscularSystem.inst.scanButton.GetComponent<MuscularSystem> ().enabled = false;
				}
				// Muscular reset through MuscularSystem.inst and MuscularLevel.
				MuscularSystem.inst.Reload (MuscularSystem.inst.MuscularLevel);
			}
			break;

		case "Cardio System Panel":
			if (flag==1) 
			{
				if (checkForBack == 2) 
				{
					CardioSystem.inst.touchButton.GetComponent<CardioSystem> ().enabled = false;
				}
				else if (checkForBack == 3) 
				{
					CardioSystem.inst.scanButton.GetComponent<CardioSystem> ().enabled = false;
				}
				// Cardio reset through CardioSystem.inst and CardioLevel.
				CardioSystem.inst.Reload (CardioSystem.inst.CardioLevel);
			}
			break;

		case "Respiratory System Panel":
			if (flag==1) 
			{
				if (checkForBack == 2) 
				{
					RespiratorySystem.inst.touchButton.GetComponent<RespiratorySystem> ().enabled = false;
				}
				else if (checkForBack == 3) 
				{
					RespiratorySystem.inst.scanButton.GetComponent<RespiratorySystem> ().enabled = false;
				}
				// Respiratory reset through RespiratorySystem.inst and RespiratoryLevel.
				RespiratorySystem.inst.Reload (RespiratorySystem.inst.RespiratoryLevel);
			}
			break;

		case "Digestive System Panel":
			if (flag==1) 
			{
				if (checkForBack == 2) 
				{
					DigestiveSystem.inst.touchButton.GetComponent<DigestiveSystem> ().enabled = false;
				}
				else if (checkForBack == 3) 
				{
					DigestiveSystem.inst.scanButton.GetComponent<DigestiveSystem> ().enabled = false;
				}
				// Digestive reset through DigestiveSystem.inst and DigestiveLevel.
				DigestiveSystem.inst.Reload (DigestiveSystem.inst.DigestiveLevel);
			}
			break;

		case "Reproductive System Panel":
			if (flag==1) 
			{
				if (checkForBack == 2) 
				{
					ReproductiveSystem.inst.touchButton.GetComponent<ReproductiveSystem> ().enabled = false;
				}
				else if (checkForBack == 3) 
				{
					ReproductiveSystem.inst.scanButton.GetComponent<ReproductiveSystem> ().enabled = false;
				}
				// Reproductive reset through ReproductiveSystem.inst and ReproductiveLevel.
				ReproductiveSystem.inst.Reload (ReproductiveSystem.inst.ReproductiveLevel);
			}
			break;

		case "Nervous System Panel":
			if (flag==1) 
			{
				if (checkForBack == 2) 
				{
					NervousSystem.inst.touchButton.GetComponent<NervousSystem> ().enabled = false;
				}
				else if (checkForBack == 3) 
				{
					NervousSystem.inst.scanButton.GetComponent<NervousSystem> ().enabled = false;
				}
				// Nervous reset through NervousSystem.inst and NervousLevel.
				NervousSystem.inst.Reload (NervousSystem.inst.NervousLevel);
			}
			break;

		case "Urinary System Panel":
			if (flag==1) 
			{
				if (checkForBack == 2) 
				{
					UrinarySystem.inst.touchButton.GetComponent<UrinarySystem> ().enabled = false;
				}
				else if (checkForBack == 3) 
				{
					UrinarySystem.inst.scanButton.GetComponent<UrinarySystem> ().enabled = false;
				}
				// Urinary reset through UrinarySystem.inst and UrinaryLevel.
				UrinarySystem.inst.Reload (UrinarySystem.inst.UrinaryLevel);
			}
			break;
		}

		Debug.Log (currentPanel1.name);
		// ToggleBar receives currentlyOnGamePlay and compares it with itself, so its first branch
		// always matches and the gameplay bar is shown.
		ToggleBar (currentlyOnGamePlay);
		// currentPanel is hidden before currentPanel1 is shown, so if both are the same object it
		// ends up active.
		currentPanel.SetActive(false);
		Bar2.SetActive(true);
		currentPanel1.SetActive(true);
		// Set after ToggleBar, so it does not change the branch chosen above.
		currentlyOnGamePlay = true;
	}

	/// <summary>
	/// Picks one of three top-bar layouts by comparing the argument with the screen flags in order;
	/// the first equal flag wins. Gameplay shows info, home and level logo and hides the anatomy
	/// text; system screen shows only the anatomy text; loading hides the three without touching
	/// the anatomy text. Since all are bools, with gameplay and system-screen both false, passing
	/// false picks the gameplay layout.
	/// </summary>
	public void ToggleBar(bool currentWindow)
	{
		if (currentWindow == currentlyOnGamePlay) 
		{
			info.SetActive (true);
			homeButton.SetActive (true);
			levelLogo.SetActive (true);
			anatomyText.SetActive (false);
		} 
		else if (currentWindow == currentlyOnSystemScreen) 
		{
			// Reached when the argument differs from currentlyOnGamePlay but equals
			// currentlyOnSystemScreen, as in HomeButton's call.
			homeButton.SetActive (false);
			levelLogo.SetActive (false);
			info.SetActive (false);
			anatomyText.SetActive (true);
		}
		else if (currentWindow == currentlyOnLoadingScreen) 
		{
			// Reached only when the argument differs from both earlier flags and equals
			// currentlyOnLoadingScreen; anatomyText keeps its previous state.
			info.SetActive (false);
			homeButton.SetActive (false);
			levelLogo.SetActive (false);
		}
	}
	/// <summary>
	/// Leaves a finished level: resets gameplay for the open section like HomeButton, hides
	/// currentPanel, shows Bar2, then hides bar2BelowInHierarchy for each of that section's level
	/// scripts whose a field is 1. currentPanel1, the screen flags and index are left unchanged.
	/// Each LastNextLevel method calls it first, while currentPanel1 still names the section being
	/// left.
	/// </summary>
	public void NextLevel()
	{
		switch (currentPanel1.name) 
		{
		case "Skeleton System Panel":
			if (flag==1) 
			{
				if (checkForBack == 2) 
				{
					SkeletonSystem.inst.touchButton.GetComponent<SkeletonSystem> ().enabled = false;
				}
				else if (checkForBack == 3) 
				{
					SkeletonSystem.inst.scanButton.GetComponent<SkeletonSystem> ().enabled = false;
				}
				SkeletonSystem.inst.Reload (SkeletonSystem.inst.SkeletonLevel);
			}
			// Hidden whatever flag is, unlike the reset step above it.
			currentPanel.SetActive(false);

			Bar2.SetActive(true);
			// The outer test only gates the inner ones; each inner check runs on its own, so
			// several levels can be handled in one call. Skeleton covers L1 to L5, matching its
			// five lock keys.
			if (SkeletonGenerateQuestionL1.a == 1 || SkeletonGenerateQuestionL2.a == 1 || SkeletonGenerateQuestionL3.a == 1 || SkeletonGenerateQuestionL4.a == 1 || SkeletonGenerateQuestionL5.a == 1) 
			{
				// Each level script's inst must be set whenever its a equals 1, or reading
				// bar2BelowInHierarchy throws.
				if (SkeletonGenerateQuestionL1.a == 1) 
				{
					SkeletonGenerateQuestionL1.inst.bar2BelowInHierarchy.SetActive (false);
				}
				if (SkeletonGenerateQuestionL2.a == 1) 
				{
					SkeletonGenerateQuestionL2.inst.bar2BelowInHierarchy.SetActive (false);
				}
				if (SkeletonGenerateQuestionL3.a == 1) 
				{
					SkeletonGenerateQuestionL3.inst.bar2BelowInHierarchy.SetActive (false);
				}
				if (SkeletonGenerateQuestionL4.a == 1) 
				{
					SkeletonGenerateQuestionL4.inst.bar2BelowInHierarchy.SetActive (false);
				}
				if (SkeletonGenerateQuestionL5.a == 1) 
				{
					SkeletonGenerateQuestionL5.inst.bar2BelowInHierarchy.SetActive (false);
				}
			}
			break;

		case "Mascular System Panel":
			if (flag==1) 
			{
				if (checkForBack == 2) 
				{
					MuscularSystem.inst.touchButton.GetComponent<MuscularSystem> ().enabled = false;
				}
				else if (checkForBack == 3) 
				{
					MuscularSystem.inst.scanButton.GetComponent<MuscularSystem> ().enabled = false;
				}
				MuscularSystem.inst.Reload (MuscularSystem.inst.MuscularLevel);
			}
			// Hidden whatever flag is, as in the skeleton case.
			currentPanel.SetActive(false);

			Bar2.SetActive(true);
			// Muscular covers L1 to L8, matching its eight lock keys.
			if (MuscularGenerateQuestionL1.a == 1 || MuscularGenerateQuestionL2.a == 1 || MuscularGenerateQuestionL3.a == 1 || MuscularGenerateQuestionL4.a == 1 || MuscularGenerateQuestionL5.a == 1  || MuscularGenerateQuestionL6.a == 1 || MuscularGenerateQuestionL7.a == 1 || MuscularGenerateQuestionL8.a == 1) 
			{
				if (MuscularGenerateQuestionL1.a == 1) 
				{
					MuscularGenerateQuestionL1.inst.bar2BelowInHierarchy.SetActive (false);
				}
				if (MuscularGenerateQuestionL2.a == 1) 
				{
					MuscularGenerateQuestionL2.inst.bar2BelowInHierarchy.SetActive (false);
				}
				if (MuscularGenerateQuestionL3.a == 1) 
				{
					MuscularGenerateQuestionL3.inst.bar2BelowInHierarchy.SetActive (false);
				}
				if (MuscularGenerateQuestionL4.a == 1) 
				{
					MuscularGenerateQuestionL4.inst.bar2BelowInHierarchy.SetActive (false);
				}
				if (MuscularGenerateQuestionL5.a == 1) 
				{
					MuscularGenerateQuestionL5.inst.bar2BelowInHierarchy.SetActive (false);
				}
				if (MuscularGenerateQuestionL6.a == 1)
				{
					MuscularGenerateQuestionL6.inst.bar2BelowInHierarchy.SetActive (false);
				}
				if (MuscularGenerateQuestionL7.a == 1) 
				{
					MuscularGenerateQuestionL7.inst.bar2BelowInHierarchy.SetActive (false);
				}
				if (MuscularGenerateQuestionL8.a == 1) 
				{
					MuscularGenerateQuestionL8.inst.bar2BelowInHierarchy.SetActive (false);
				}
			}
			break;

		case "Cardio System Panel":
			if (flag==1) 
			{
				if (checkForBack == 2) 
				{
					CardioSystem.inst.touchButton.GetComponent<CardioSystem> ().enabled = false;
				}
				else if (checkForBack == 3) 
				{
					CardioSystem.inst.scanButton.GetComponent<CardioSystem> ().enabled = false;
				}
				CardioSystem.inst.Reload (CardioSystem.inst.CardioLevel);
			}
			// Hidden whatever flag is, as in the skeleton case.
			currentPanel.SetActive(false);

			Bar2.SetActive(true);
			// Cardio covers L1 to L3.
			if (CardioGenerateQuestionL1.a == 1 || CardioGenerateQuestionL2.a == 1 || CardioGenerateQuestionL3.a == 1)
			{
				if (CardioGenerateQuestionL1.a == 1) 
				{
					CardioGenerateQuestionL1.inst.bar2BelowInHierarchy.SetActive (false);
				}
				if (CardioGenerateQuestionL2.a == 1) 
				{
					CardioGenerateQuestionL2.inst.bar2BelowInHierarchy.SetActive (false);
				}
				if (CardioGenerateQuestionL3.a == 1) 
				{
					CardioGenerateQuestionL3.inst.bar2BelowInHierarchy.SetActive (false);
				}
			}
			break;

		case "Respiratory System Panel":
			if (flag==1) 
			{
				if (checkForBack == 2) 
				{
					RespiratorySystem.inst.touchButton.GetComponent<RespiratorySystem> ().enabled = false;
				}
				else if (checkForBack == 3) 
				{
					RespiratorySystem.inst.scanButton.GetComponent<RespiratorySystem> ().enabled = false;
				}
				RespiratorySystem.inst.Reload (RespiratorySystem.inst.RespiratoryLevel);
			}
			currentPanel.SetActive(false);

			Bar2.SetActive(true);
			// Respiratory covers L1 to L5.
			if (RespiratoryGenerateQuestionL1.a == 1 || RespiratoryGenerateQuestionL2.a == 1 || RespiratoryGenerateQuestionL3.a == 1 || RespiratoryGenerateQuestionL4.a == 1 || RespiratoryGenerateQuestionL5.a == 1) 
			{
				if (RespiratoryGenerateQuestionL1.a == 1) 
				{
					RespiratoryGenerateQuestionL1.inst.bar2BelowInHierarchy.SetActive (false);
				}
				if (RespiratoryGenerateQuestionL2.a == 1) 
				{
					RespiratoryGenerateQuestionL2.inst.bar2BelowInHierarchy.SetActive (false);
				}
				if (RespiratoryGenerateQuestionL3.a == 1) 
				{
					RespiratoryGenerateQuestionL3.inst.bar2BelowInHierarchy.SetActive (false);
				}
				if (RespiratoryGenerateQuestionL4.a == 1) 
				{
					RespiratoryGenerateQuestionL4.inst.bar2BelowInHierarchy.SetActive (false);
				}
				if (RespiratoryGenerateQuestionL5.a == 1) 
				{
					RespiratoryGenerateQuestionL5.inst.bar2BelowInHierarchy.SetActive (false);
				}
			}
			break;

		case "Digestive System Panel":
			if (flag==1) 
			{
				if (checkForBack == 2) 
				{
					DigestiveSystem.inst.touchButton.GetComponent<DigestiveSystem> ().enabled = false;
				}
				else if (checkForBack == 3) 
				{
					DigestiveSystem.inst.scanButton.GetComponent<DigestiveSystem> ().enabled = false;
				}
				DigestiveSystem.inst.Reload (DigestiveSystem.inst.DigestiveLevel);
			}
			currentPanel.SetActive(false);

			Bar2.SetActive(true);
			// Digestive covers L1 to L4.
			if (DigestiveGenerateQuestionL1.a == 1 || DigestiveGenerateQuestionL2.a == 1 || DigestiveGenerateQuestionL3.a == 1 || DigestiveGenerateQuestionL4.a == 1) 
			{
				if (DigestiveGenerateQuestionL1.a == 1) 
				{
					DigestiveGenerateQuestionL1.inst.bar2BelowInHierarchy.SetActive (false);
				}
				if (DigestiveGenerateQuestionL2.a == 1) 
				{
					DigestiveGenerateQuestionL2.inst.bar2BelowInHierarchy.SetActive (false);
				}
				if (DigestiveGenerateQuestionL3.a == 1) 
				{
					DigestiveGenerateQuestionL3.inst.bar2BelowInHierarchy.SetActive (false);
				}
				if (DigestiveGenerateQuestionL4.a == 1) 
				{
					DigestiveGenerateQuestionL4.inst.bar2BelowInHierarchy.SetActive (false);
				}
			}
			break;

		case "Reproductive System Panel":
			if (flag==1) 
			{
				if (checkForBack == 2) 
				{
					ReproductiveSystem.inst.touchButton.GetComponent<ReproductiveSystem> ().enabled = false;
				}
				else if (checkForBack == 3) 
				{
					ReproductiveSystem.inst.scanButton.GetComponent<ReproductiveSystem> ().enabled = false;
				}
				ReproductiveSystem.inst.Reload (ReproductiveSystem.inst.ReproductiveLevel);
			}
			currentPanel.SetActive(false);

			Bar2.SetActive(true);

			// Reproductive covers L1 to L6.
			if (ReproductiveGenerateQuestionL1.a == 1 || ReproductiveGenerateQuestionL2.a == 1 || ReproductiveGenerateQuestionL3.a == 1 || ReproductiveGenerateQuestionL4.a == 1 || ReproductiveGenerateQuestionL5.a == 1 || ReproductiveGenerateQuestionL6.a == 1) 
			{
				if (ReproductiveGenerateQuestionL1.a == 1) 
				{
					ReproductiveGenerateQuestionL1.inst.bar2BelowInHierarchy.SetActive (false);
				}
				if (ReproductiveGenerateQuestionL2.a == 1) 
				{
					ReproductiveGenerateQuestionL2.inst.bar2BelowInHierarchy.SetActive (false);
				}
				if (ReproductiveGenerateQuestionL3.a == 1) 
				{
					ReproductiveGenerateQuestionL3.inst.bar2BelowInHierarchy.SetActive (false);
				}
				if (ReproductiveGenerateQuestionL4.a == 1) 
				{
					ReproductiveGenerateQuestionL4.inst.bar2BelowInHierarchy.SetActive (false);
				}
				if (ReproductiveGenerateQuestionL5.a == 1) 
				{
					ReproductiveGenerateQuestionL5.inst.bar2BelowInHierarchy.SetActive (false);
				}
				if (ReproductiveGenerateQuestionL6.a == 1) 
				{
					ReproductiveGenerateQuestionL6.inst.bar2BelowInHierarchy.SetActive (false);
				}
			}
			break;

		case "Nervous System Panel":
			if (flag==1) 
			{
				if (checkForBack == 2) 
				{
					NervousSystem.inst.touchButton.GetComponent<NervousSystem> ().enabled = false;
				}
				else if (checkForBack == 3) 
				{
					NervousSystem.inst.scanButton.GetComponent<NervousSystem> ().enabled = false;
				}
				NervousSystem.inst.Reload (NervousSystem.inst.NervousLevel);
			}
			currentPanel.SetActive(false);

			Bar2.SetActive(true);

			// Nervous covers L1 to L4.
			if (NervousGenerateQuestionL1.a == 1 || NervousGenerateQuestionL2.a == 1 || NervousGenerateQuestionL3.a == 1 || NervousGenerateQuestionL4.a == 1) 
			{
				if (NervousGenerateQuestionL1.a == 1) 
				{
					NervousGenerateQuestionL1.inst.bar2BelowInHierarchy.SetActive (false);
				}
				if (NervousGenerateQuestionL2.a == 1) 
				{
					NervousGenerateQuestionL2.inst.bar2BelowInHierarchy.SetActive (false);
				}
				if (NervousGenerateQuestionL3.a == 1) 
				{
					NervousGenerateQuestionL3.inst.bar2BelowInHierarchy.SetActive (false);
				}
				if (NervousGenerateQuestionL4.a == 1) 
				{
					NervousGenerateQuestionL4.inst.bar2BelowInHierarchy.SetActive (false);
				}
			}
			break;

		case "Urinary System Panel":
			if (flag==1) 
			{
				if (checkForBack == 2) 
				{
					UrinarySystem.inst.touchButton.GetComponent<UrinarySystem> ().enabled = false;
				}
				else if (checkForBack == 3) 
				{
					UrinarySystem.inst.scanButton.GetComponent<UrinarySystem> ().enabled = false;
				}
				UrinarySystem.inst.Reload (UrinarySystem.inst.UrinaryLevel);
			}
			currentPanel.SetActive(false);

			Bar2.SetActive(true);
			// Urinary covers L1 to L3.
			if (UrinaryGenerateQuestionL1.a == 1 || UrinaryGenerateQuestionL2.a == 1 || UrinaryGenerateQuestionL3.a == 1) 
			{
				if (UrinaryGenerateQuestionL1.a == 1) 
				{
					UrinaryGenerateQuestionL1.inst.bar2BelowInHierarchy.SetActive (false);
				}
				if (UrinaryGenerateQuestionL2.a == 1) 
				{
					UrinaryGenerateQuestionL2.inst.bar2BelowInHierarchy.SetActive (false);
				}
				if (UrinaryGenerateQuestionL3.a == 1) 
				{
					UrinaryGenerateQuestionL3.inst.bar2BelowInHierarchy.SetActive (false);
				}
			}
			break;
		}
	}

	/// <summary>
	/// Ends the skeleton section and moves on to the muscular one. If BuyFull or BuyLevelmasc is 1,
	/// MascularClick sets the section up normally; otherwise the muscular panel is shown beneath
	/// Mascular_Buy_Panel, the pairing Escape looks for. In every branch the skeleton Level 5
	/// screens are closed afterwards.
	/// </summary>
	public void LastNextLevel()
	{
		// Runs first so its reset and bar2BelowInHierarchy handling apply to the skeleton section
		// still named by currentPanel1.
		NextLevel();
		if (PlayerPrefs.GetInt ("BuyFull") == 1) 
		{
			// Called through inst, which is this object once Start has run. MascularClick replaces
			// currentPanel and currentPanel1, so the lines after it address the skeleton objects
			// by path.
			inst.MascularClick ();

			// Hidden explicitly because MascularClick hides only the main screen, not the previous
			// section's panel.
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Skeleton System Panel").gameObject.SetActive(false);
			// Level Complete panel and ScanGameScreen are cleared only if active, so a later visit
			// to skeleton Level 5 does not open on them. transform.Find still reaches them
			// although their panel was just deactivated.
			if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Skeleton System Panel").transform.Find("SkeletonGamePlay").transform.Find("Level 5").transform.Find("ScanGameScreen").transform.Find("Level Complete panel").gameObject.activeSelf == true) 
			{
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Skeleton System Panel").transform.Find("SkeletonGamePlay").transform.Find("Level 5").transform.Find("ScanGameScreen").transform.Find("Level Complete panel").gameObject.SetActive(false);
			}
			if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Skeleton System Panel").transform.Find("SkeletonGamePlay").transform.Find("Level 5").transform.Find("ScanGameScreen").gameObject.activeSelf == true) 
			{
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Skeleton System Panel").transform.Find("SkeletonGamePlay").transform.Find("Level 5").transform.Find("ScanGameScreen").gameObject.SetActive(false);
			}

		}
		else if (PlayerPrefs.GetInt ("BuyLevelmasc") == 1) 
		{
			// Bought per section (BuyLevelmasc is 1): same steps as the full-version branch.
			inst.MascularClick ();
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Skeleton System Panel").gameObject.SetActive(false);
			if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Skeleton System Panel").transform.Find("SkeletonGamePlay").transform.Find("Level 5").transform.Find("ScanGameScreen").transform.Find("Level Complete panel").gameObject.activeSelf == true) 
			{
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Skeleton System Panel").transform.Find("SkeletonGamePlay").transform.Find("Level 5").transform.Find("ScanGameScreen").transform.Find("Level Complete panel").gameObject.SetActive(false);
			}
			if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Skeleton System Panel").transform.Find("SkeletonGamePlay").transform.Find("Level 5").transform.Find("ScanGameScreen").gameObject.activeSelf == true) 
			{
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Skeleton System Panel").transform.Find("SkeletonGamePlay").transform.Find("Level 5").transform.Find("ScanGameScreen").gameObject.SetActive(false);
			}
		} 
		else if (PlayerPrefs.GetInt ("BuyLevelmasc") != 1) 
		{
			// Not bought: the muscular panel opens beneath its purchase panel and the main screen
			// is hidden, while currentPanel, currentPanel1 and the screen flags still refer to the
			// skeleton section, so leaving goes through Escape's purchase-panel branch.
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Mascular_Buy_Panel").gameObject.SetActive(true);
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Mascular System Panel").gameObject.SetActive(true);
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Skeleton System Panel").gameObject.SetActive(false);
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").gameObject.SetActive(false);
			if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Skeleton System Panel").transform.Find("SkeletonGamePlay").transform.Find("Level 5").transform.Find("ScanGameScreen").transform.Find("Level Complete panel").gameObject.activeSelf == true) 
			{
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Skeleton System Panel").transform.Find("SkeletonGamePlay").transform.Find("Level 5").transform.Find("ScanGameScreen").transform.Find("Level Complete panel").gameObject.SetActive(false);
			}
			if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Skeleton System Panel").transform.Find("SkeletonGamePlay").transform.Find("Level 5").transform.Find("ScanGameScreen").gameObject.activeSelf == true) 
			{
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Skeleton System Panel").transform.Find("SkeletonGamePlay").transform.Find("Level 5").transform.Find("ScanGameScreen").gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Same pattern from muscular Level 8 to cardio, gated by BuyFull or BuyLevelcardio; the
	/// fallback shows Cardio_Buy_Panel over the cardio panel.
	/// </summary>
	public void LastNextLevel2()
	{
		NextLevel();
		if (PlayerPrefs.GetInt ("BuyFull") == 1) 
		{
			inst.CardioClick ();
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Mascular System Panel").gameObject.SetActive(false);
			// The gameplay child is named "Muscular GamePlay" while its panel is "Mascular System
			// Panel"; both strings must match the hierarchy as they stand.
			if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Mascular System Panel").transform.Find("Muscular GamePlay").transform.Find("Level 8").transform.Find("ScanGameScreen").transform.Find("Level Complete panel").gameObject.activeSelf == true) 
			{
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Mascular System Panel").transform.Find("Muscular GamePlay").transform.Find("Level 8").transform.Find("ScanGameScreen").transform.Find("Level Complete panel").gameObject.SetActive(false);
			}
			if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Mascular System Panel").transform.Find("Muscular GamePlay").transform.Find("Level 8").transform.Find("ScanGameScreen").gameObject.activeSelf == true) 
			{
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Mascular System Panel").transform.Find("Muscular GamePlay").transform.Find("Level 8").transform.Find("ScanGameScreen").gameObject.SetActive(false);
			}

		}
		else if (PlayerPrefs.GetInt ("BuyLevelcardio") == 1) 
		{
			// Bought per section (BuyLevelcardio is 1): same steps as the full-version branch.
			inst.CardioClick ();
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Mascular System Panel").gameObject.SetActive(false);
			if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Mascular System Panel").transform.Find("Muscular GamePlay").transform.Find("Level 8").transform.Find("ScanGameScreen").transform.Find("Level Complete panel").gameObject.activeSelf == true) 
			{
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Mascular System Panel").transform.Find("Muscular GamePlay").transform.Find("Level 8").transform.Find("ScanGameScreen").transform.Find("Level Complete panel").gameObject.SetActive(false);
			}
			if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Mascular System Panel").transform.Find("Muscular GamePlay").transform.Find("Level 8").transform.Find("ScanGameScreen").gameObject.activeSelf == true) 
			{
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Mascular System Panel").transform.Find("Muscular GamePlay").transform.Find("Level 8").transform.Find("ScanGameScreen").gameObject.SetActive(false);
			}
		} 
		else if (PlayerPrefs.GetInt ("BuyLevelcardio") != 1) 
		{
			// Not bought: the muscular panel is hidden and the cardio panel opens under its
			// purchase panel, leaving the flags and current panels on the muscular section.
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Mascular System Panel").gameObject.SetActive(false);
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Cardio_Buy_Panel").gameObject.SetActive(true);
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Cardio System Panel").gameObject.SetActive(true);
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").gameObject.SetActive(false);
			if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Mascular System Panel").transform.Find("Muscular GamePlay").transform.Find("Level 8").transform.Find("ScanGameScreen").transform.Find("Level Complete panel").gameObject.activeSelf == true) 
			{
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Mascular System Panel").transform.Find("Muscular GamePlay").transform.Find("Level 8").transform.Find("ScanGameScreen").transform.Find("Level Complete panel").gameObject.SetActive(false);
			}
			if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Mascular System Panel").transform.Find("Muscular GamePlay").transform.Find("Level 8").transform.Find("ScanGameScreen").gameObject.activeSelf == true) 
			{
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Mascular System Panel").transform.Find("Muscular GamePlay").transform.Find("Level 8").transform.Find("ScanGameScreen").gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Same pattern from cardio Level 3 to respiratory, gated by BuyFull or BuyLevelresp; the
	/// fallback shows Respiratory_Buy_Panel.
	/// </summary>
	public void LastNextLevel3()
	{
		NextLevel();
		if (PlayerPrefs.GetInt ("BuyFull") == 1) 
		{
			inst.RespiratoryClick ();
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Cardio System Panel").gameObject.SetActive(false);
			if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Cardio System Panel").transform.Find("CardioGamePlay").transform.Find("Level 3").transform.Find("ScanGameScreen").transform.Find("Level Complete panel").gameObject.activeSelf == true) 
			{
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Cardio System Panel").transform.Find("CardioGamePlay").transform.Find("Level 3").transform.Find("ScanGameScreen").transform.Find("Level Complete panel").gameObject.SetActive(false);
			}
			if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Cardio System Panel").transform.Find("CardioGamePlay").transform.Find("Level 3").transform.Find("ScanGameScreen").gameObject.activeSelf == true) 
			{
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Cardio System Panel").transform.Find("CardioGamePlay").transform.Find("Level 3").transform.Find("ScanGameScreen").gameObject.SetActive(false);
			}

		}
		else if (PlayerPrefs.GetInt ("BuyLevelresp") == 1) 
		{
			// Bought per section (BuyLevelresp is 1): same steps as the full-version branch.
			inst.RespiratoryClick ();
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Cardio System Panel").gameObject.SetActive(false);
			if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Cardio System Panel").transform.Find("CardioGamePlay").transform.Find("Level 3").transform.Find("ScanGameScreen").transform.Find("Level Complete panel").gameObject.activeSelf == true) 
			{
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Cardio System Panel").transform.Find("CardioGamePlay").transform.Find("Level 3").transform.Find("ScanGameScreen").transform.Find("Level Complete panel").gameObject.SetActive(false);
			}
			if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Cardio System Panel").transform.Find("CardioGamePlay").transform.Find("Level 3").transform.Find("ScanGameScreen").gameObject.activeSelf == true) 
			{
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Cardio System Panel").transform.Find("CardioGamePlay").transform.Find("Level 3").transform.Find("ScanGameScreen").gameObject.SetActive(false);
			}
		} 
		else if (PlayerPrefs.GetInt ("BuyLevelresp") != 1) 
		{
			// Not bought: the respiratory panel opens under its purchase panel while the current
			// panels still name cardio.
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Cardio System Panel").gameObject.SetActive(false);
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Respiratory_Buy_Panel").gameObject.SetActive(true);
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Respiratory System Panel").gameObject.SetActive(true);
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").gameObject.SetActive(false);
			if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Cardio System Panel").transform.Find("CardioGamePlay").transform.Find("Level 3").transform.Find("ScanGameScreen").transform.Find("Level Complete panel").gameObject.activeSelf == true) 
			{
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Cardio System Panel").transform.Find("CardioGamePlay").transform.Find("Level 3").transform.Find("ScanGameScreen").transform.Find("Level Complete panel").gameObject.SetActive(false);
			}
			if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Cardio System Panel").transform.Find("CardioGamePlay").transform.Find("Level 3").transform.Find("ScanGameScreen").gameObject.activeSelf == true) 
			{
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Cardio System Panel").transform.Find("CardioGamePlay").transform.Find("Level 3").transform.Find("ScanGameScreen").gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Same pattern from respiratory Level 5 to digestive, gated by BuyFull or BuyLeveldig; the
	/// fallback shows Digestive_Buy_Panel.
	/// </summary>
	public void LastNextLevel4()
	{
		NextLevel();
		if (PlayerPrefs.GetInt ("BuyFull") == 1) 
		{
			inst.DigestiveClick ();
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Respiratory System Panel").gameObject.SetActive(false);
			if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Respiratory System Panel").transform.Find("RespiratoryGamePlay").transform.Find("Level 5").transform.Find("ScanGameScreen").transform.Find("Level Complete panel").gameObject.activeSelf == true) 
			{
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Respiratory System Panel").transform.Find("RespiratoryGamePlay").transform.Find("Level 5").transform.Find("ScanGameScreen").transform.Find("Level Complete panel").gameObject.SetActive(false);
			}
			if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Respiratory System Panel").transform.Find("RespiratoryGamePlay").transform.Find("Level 5").transform.Find("ScanGameScreen").gameObject.activeSelf == true) 
			{
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Respiratory System Panel").transform.Find("RespiratoryGamePlay").transform.Find("Level 5").transform.Find("ScanGameScreen").gameObject.SetActive(false);
			}

		}
		else if (PlayerPrefs.GetInt ("BuyLeveldig") == 1) 
		{
			// Bought per section (BuyLeveldig is 1): same steps as the full-version branch.
			inst.DigestiveClick ();
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Respiratory System Panel").gameObject.SetActive(false);
			if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Respiratory System Panel").transform.Find("RespiratoryGamePlay").transform.Find("Level 5").transform.Find("ScanGameScreen").transform.Find("Level Complete panel").gameObject.activeSelf == true) 
			{
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Respiratory System Panel").transform.Find("RespiratoryGamePlay").transform.Find("Level 5").transform.Find("ScanGameScreen").transform.Find("Level Complete panel").gameObject.SetActive(false);
			}
			if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Respiratory System Panel").transform.Find("RespiratoryGamePlay").transform.Find("Level 5").transform.Find("ScanGameScreen").gameObject.activeSelf == true) 
			{
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Respiratory System Panel").transform.Find("RespiratoryGamePlay").transform.Find("Level 5").transform.Find("ScanGameScreen").gameObject.SetActive(false);
			}
		} 
		else if (PlayerPrefs.GetInt ("BuyLeveldig") != 1) 
		{
			// Not bought: the digestive panel opens under its purchase panel while the current
			// panels still name respiratory.
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Respiratory System Panel").gameObject.SetActive(false);
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Digestive_Buy_Panel").gameObject.SetActive(true);
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Digestive System Panel").gameObject.SetActive(true);
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").gameObject.SetActive(false);
			if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Respiratory System Panel").transform.Find("RespiratoryGamePlay").transform.Find("Level 5").transform.Find("ScanGameScreen").transform.Find("Level Complete panel").gameObject.activeSelf == true) 
			{
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Respiratory System Panel").transform.Find("RespiratoryGamePlay").transform.Find("Level 5").transform.Find("ScanGameScreen").transform.Find("Level Complete panel").gameObject.SetActive(false);
			}
			if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Respiratory System Panel").transform.Find("RespiratoryGamePlay").transform.Find("Level 5").transform.Find("ScanGameScreen").gameObject.activeSelf == true) 
			{
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Respiratory System Panel").transform.Find("RespiratoryGamePlay").transform.Find("Level 5").transform.Find("ScanGameScreen").gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Same pattern from digestive Level 4 to reproductive, gated by BuyFull or BuyLevelrep; the
	/// fallback shows Reproductive_Buy_Panel.
	/// </summary>
	public void LastNextLevel5()
	{
		NextLevel();
		if (PlayerPrefs.GetInt ("BuyFull") == 1) 
		{
			inst.ReproductiveClick ();
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Digestive System Panel").gameObject.SetActive(false);
			if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Digestive System Panel").transform.Find("DigestiveGamePlay").transform.Find("Level 4").transform.Find("ScanGameScreen").transform.Find("Level Complete panel").gameObject.activeSelf == true) 
			{
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Digestive System Panel").transform.Find("DigestiveGamePlay").transform.Find("Level 4").transform.Find("ScanGameScreen").transform.Find("Level Complete panel").gameObject.SetActive(false);
			}
			if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Digestive System Panel").transform.Find("DigestiveGamePlay").transform.Find("Level 4").transform.Find("ScanGameScreen").gameObject.activeSelf == true) 
			{
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Digestive System Panel").transform.Find("DigestiveGamePlay").transform.Find("Level 4").transform.Find("ScanGameScreen").gameObject.SetActive(false);
			}

		}
		else if (PlayerPrefs.GetInt ("BuyLevelrep") == 1) 
		{
			// Bought per section (BuyLevelrep is 1): same steps as the full-version branch.
			inst.ReproductiveClick ();
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Digestive System Panel").gameObject.SetActive(false);
			if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Digestive System Panel").transform.Find("DigestiveGamePlay").transform.Find("Level 4").transform.Find("ScanGameScreen").transform.Find("Level Complete panel").gameObject.activeSelf == true) 
			{
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Digestive System Panel").transform.Find("DigestiveGamePlay").transform.Find("Level 4").transform.Find("ScanGameScreen").transform.Find("Level Complete panel").gameObject.SetActive(false);
			}
			if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Digestive System Panel").transform.Find("DigestiveGamePlay").transform.Find("Level 4").transform.Find("ScanGameScreen").gameObject.activeSelf == true) 
			{
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Digestive System Panel").transform.Find("DigestiveGamePlay").transform.Find("Level 4").transform.Find("ScanGameScreen").gameObject.SetActive(false);
			}
		} 
		else if (PlayerPrefs.GetInt ("BuyLevelrep") != 1) 
		{
			// Not bought: the reproductive panel opens under its purchase panel while the current
			// panels still name digestive.
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Digestive System Panel").gameObject.SetActive(false);
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Reproductive_Buy_Panel").gameObject.SetActive(true);
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Reproductive System Panel").gameObject.SetActive(true);
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").gameObject.SetActive(false);
			if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Digestive System Panel").transform.Find("DigestiveGamePlay").transform.Find("Level 4").transform.Find("ScanGameScreen").transform.Find("Level Complete panel").gameObject.activeSelf == true) 
			{
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Digestive System Panel").transform.Find("DigestiveGamePlay").transform.Find("Level 4").transform.Find("ScanGameScreen").transform.Find("Level Complete panel").gameObject.SetActive(false);
			}
			if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Digestive System Panel").transform.Find("DigestiveGamePlay").transform.Find("Level 4").transform.Find("ScanGameScreen").gameObject.activeSelf == true) 
			{
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Digestive System Panel").transform.Find("DigestiveGamePlay").transform.Find("Level 4").transform.Find("ScanGameScreen").gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Same pattern from reproductive Level 6 to nervous, gated by BuyFull or BuyLevelner; the
	/// fallback shows Nervous_Buy_Panel.
	/// </summary>
	public void LastNextLevel6()
	{
		NextLevel();
		if (PlayerPrefs.GetInt ("BuyFull") == 1) 
		{
			inst.NervousClick ();
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Reproductive System Panel").gameObject.SetActive(false);
			if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Reproductive System Panel").transform.Find("ReproductiveGamePlay").transform.Find("Level 6").transform.Find("ScanGameScreen").transform.Find("Level Complete panel").gameObject.activeSelf == true) 
			{
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Reproductive System Panel").transform.Find("ReproductiveGamePlay").transform.Find("Level 6").transform.Find("ScanGameScreen").transform.Find("Level Complete panel").gameObject.SetActive(false);
			}
			if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Reproductive System Panel").transform.Find("ReproductiveGamePlay").transform.Find("Level 6").transform.Find("ScanGameScreen").gameObject.activeSelf == true) 
			{
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Reproductive System Panel").transform.Find("ReproductiveGamePlay").transform.Find("Level 6").transform.Find("ScanGameScreen").gameObject.SetActive(false);
			}

		}
		else if (PlayerPrefs.GetInt ("BuyLevelner") == 1) 
		{
			// Bought per section (BuyLevelner is 1): same steps as the full-version branch.
			inst.NervousClick ();
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Reproductive System Panel").gameObject.SetActive(false);
			if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Reproductive System Panel").transform.Find("ReproductiveGamePlay").transform.Find("Level 6").transform.Find("ScanGameScreen").transform.Find("Level Complete panel").gameObject.activeSelf == true) 
			{
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Reproductive System Panel").transform.Find("ReproductiveGamePlay").transform.Find("Level 6").transform.Find("ScanGameScreen").transform.Find("Level Complete panel").gameObject.SetActive(false);
			}
			if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Reproductive System Panel").transform.Find("ReproductiveGamePlay").transform.Find("Level 6").transform.Find("ScanGameScreen").gameObject.activeSelf == true) 
			{
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Reproductive System Panel").transform.Find("ReproductiveGamePlay").transform.Find("Level 6").transform.Find("ScanGameScreen").gameObject.SetActive(false);
			}
		} 
		else if (PlayerPrefs.GetInt ("BuyLevelner") != 1) 
		{
			// Not bought: the nervous panel opens under its purchase panel while the current
			// panels still name reproductive.
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Reproductive System Panel").gameObject.SetActive(false);
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Nervous_Buy_Panel").gameObject.SetActive(true);
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Nervous System Panel").gameObject.SetActive(true);
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").gameObject.SetActive(false);
			if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Reproductive System Panel").transform.Find("ReproductiveGamePlay").transform.Find("Level 6").transform.Find("ScanGameScreen").transform.Find("Level Complete panel").gameObject.activeSelf == true) 
			{
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Reproductive System Panel").transform.Find("ReproductiveGamePlay").transform.Find("Level 6").transform.Find("ScanGameScreen").transform.Find("Level Complete panel").gameObject.SetActive(false);
			}
			if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Reproductive System Panel").transform.Find("ReproductiveGamePlay").transform.Find("Level 6").transform.Find("ScanGameScreen").gameObject.activeSelf == true) 
			{
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Reproductive System Panel").transform.Find("ReproductiveGamePlay").transform.Find("Level 6").transform.Find("ScanGameScreen").gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Same pattern from nervous Level 4 to urinary, gated by BuyFull or BuyLeveluri. The number in
	/// the name does not follow the chain order; LastNextLevel7 ends the chain.
	/// </summary>
	public void LastNextLevel8()
	{
		NextLevel();
		if (PlayerPrefs.GetInt ("BuyFull") == 1) 
		{
			inst.UrinaryClick ();
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Nervous System Panel").gameObject.SetActive(false);
			if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Nervous System Panel").transform.Find("NervousGamePlay").transform.Find("Level 4").transform.Find("ScanGameScreen").transform.Find("Level Complete panel").gameObject.activeSelf == true) 
			{
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Nervous System Panel").transform.Find("NervousGamePlay").transform.Find("Level 4").transform.Find("ScanGameScreen").transform.Find("Level Complete panel").gameObject.SetActive(false);
			}
			if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Nervous System Panel").transform.Find("NervousGamePlay").transform.Find("Level 4").transform.Find("ScanGameScreen").gameObject.activeSelf == true) 
			{
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Nervous System Panel").transform.Find("NervousGamePlay").transform.Find("Level 4").transform.Find("ScanGameScreen").gameObject.SetActive(false);
			}

		}
		else if (PlayerPrefs.GetInt ("BuyLeveluri") == 1) 
		{
			// Bought per section (BuyLeveluri is 1): same steps as the full-version branch.
			inst.UrinaryClick ();
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Nervous System Panel").gameObject.SetActive(false);
			if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Nervous System Panel").transform.Find("NervousGamePlay").transform.Find("Level 4").transform.Find("ScanGameScreen").transform.Find("Level Complete panel").gameObject.activeSelf == true) 
			{
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Nervous System Panel").transform.Find("NervousGamePlay").transform.Find("Level 4").transform.Find("ScanGameScreen").transform.Find("Level Complete panel").gameObject.SetActive(false);
			}
			if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Nervous System Panel").transform.Find("NervousGamePlay").transform.Find("Level 4").transform.Find("ScanGameScreen").gameObject.activeSelf == true) 
			{
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Nervous System Panel").transform.Find("NervousGamePlay").transform.Find("Level 4").transform.Find("ScanGameScreen").gameObject.SetActive(false);
			}
		} 
		else if (PlayerPrefs.GetInt ("BuyLeveluri") != 1) 
		{
			// Not bought: the urinary panel opens under its purchase panel while the current
			// panels still name nervous.
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Nervous System Panel").gameObject.SetActive(false);
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Urinary_Buy_Panel").gameObject.SetActive(true);
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Urinary System Panel").gameObject.SetActive(true);
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").gameObject.SetActive(false);
			if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Nervous System Panel").transform.Find("NervousGamePlay").transform.Find("Level 4").transform.Find("ScanGameScreen").transform.Find("Level Complete panel").gameObject.activeSelf == true) 
			{
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Nervous System Panel").transform.Find("NervousGamePlay").transform.Find("Level 4").transform.Find("ScanGameScreen").transform.Find("Level Complete panel").gameObject.SetActive(false);
			}
			if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Nervous System Panel").transform.Find("NervousGamePlay").transform.Find("Level 4").transform.Find("ScanGameScreen").gameObject.activeSelf == true) 
			{
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Nervous System Panel").transform.Find("NervousGamePlay").transform.Find("Level 4").transform.Find("ScanGameScreen").gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Ends the chain after urinary Level 3 by returning to the main screen directly. No click
	/// method or HomeButton runs, so currentPanel, currentPanel1 and currentlyOnGamePlay stay on
	/// the urinary section, and Escape on this main screen then runs HomeButton instead of
	/// quitting.
	/// </summary>
	public void LastNextLevel7()
	{
		NextLevel();
		GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Urinary System Panel").gameObject.SetActive(false);
		GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").gameObject.SetActive(true);

		// Only ScanGameScreen is closed here; its Level Complete panel is left in whatever state
		// it had.
		if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Urinary System Panel").transform.Find("UrinaryGamePlay").transform.Find("Level 3").transform.Find("ScanGameScreen").gameObject.activeSelf == true) 
		{
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Urinary System Panel").transform.Find("UrinaryGamePlay").transform.Find("Level 3").transform.Find("ScanGameScreen").gameObject.SetActive(false);
		}

		// Main-screen bar set directly: Levels, Home and Info hidden; Restore and BuyFull shown
		// only when BuyFull is not 1, including when the key was never written.
		if (PlayerPrefs.GetInt ("BuyFull") == 1) 
		{
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Levels").gameObject.SetActive(false);
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Home").gameObject.SetActive(false);
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Info").gameObject.SetActive(false);
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Restore").gameObject.SetActive(false);
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("BuyFull").gameObject.SetActive(false);
		} 
		else 
		{
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Levels").gameObject.SetActive(false);
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Home").gameObject.SetActive(false);
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Info").gameObject.SetActive(false);
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Restore").gameObject.SetActive(true);
			GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("BuyFull").gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Shows the lock overlay that ScanUnlock hides.
	/// </summary>
	public void ScanLock()
	{
		scanLockImage.SetActive (true);
	}

	/// <summary>
	/// Opens a fixed external page through Application.OpenURL; no screen state changes.
	/// </summary>
	public void FBLike()
	{
		Application.OpenURL ("https://www.facebook.com/exampleapppage/?fref=ts");
	}

	/// <summary>
	/// Opens a fixed store page with referral parameters through Application.OpenURL; no screen
	/// state changes.
	/// </summary>
	public void CrossPromotion()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.studycards&referrer=utm_source%3Dflashcardcross%26utm_medium%3Dflashcardcross%26utm_term%3Dflashcardcross%26utm_content%3Dflashcardcross%26utm_campaign%3Dflashcardcross");
	}

	/// <summary>
	/// Opens a fixed external web page through Application.OpenURL, separate from the info object
	/// that ToggleBar shows and hides.
	/// </summary>
	public void Info()
	{
		Application.OpenURL ("http://www.app-studio.example/");
	}
}
