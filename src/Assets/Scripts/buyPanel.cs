/*
 * Handles UI button presses that move between the main screen and seven per-system purchase views
 * under Canvas/Panel. Each buy method switches on a named buy panel together with its matching
 * system panel and hides MainScreenPanel. CloseButton undoes one such pair and restores the main
 * screen and the Bar3 buttons. No references are cached: every call walks the hierarchy by name
 * again, so the methods share state only through which scene objects are active. Renaming or
 * moving any of these objects makes the matching Find return null, and the following .gameObject
 * access then throws.
 */
using UnityEngine;

/// <summary>
/// Every handler is public, takes no arguments and returns void, which is the shape a Unity UI
/// event such as a Button's OnClick can call directly.
/// </summary>
public class buyPanel : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Opens the muscular purchase view. The strings are matched against object names exactly,
    /// spelling Mascular included, and CloseButton uses the same strings to recognise this pair.
    /// </summary>
    public void buyMuscularPanel()
    {
        // GameObject.Find only returns active objects, so Canvas must be active. Transform.Find
        // looks only at direct children but does return inactive ones, which is how a hidden panel
        // can be reached and switched on.
        GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Mascular_Buy_Panel").gameObject.SetActive(true);
        GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Mascular System Panel").gameObject.SetActive(true);
	    // MainScreenPanel is hidden after both purchase panels are shown, so the main view gives
	    // way to the pair within this one call.
	    GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").gameObject.SetActive(false);
    }

    /// <summary>
    /// Same three steps as buyMuscularPanel with the Cardio names; CloseButton tests this pair
    /// second.
    /// </summary>
    public void buyCardioPanel()
    {
        GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Cardio_Buy_Panel").gameObject.SetActive(true);
        GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Cardio System Panel").gameObject.SetActive(true);
        GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").gameObject.SetActive(false);
    }

    /// <summary>
    /// Respiratory version of the same pattern, tested third by CloseButton.
    /// </summary>
    public void buyRespiratoryPanel()
    {
        GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Respiratory_Buy_Panel").gameObject.SetActive(true);
        GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Respiratory System Panel").gameObject.SetActive(true);
        GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").gameObject.SetActive(false);
    }

    /// <summary>
    /// Digestive version, tested fourth.
    /// </summary>
    public void buyDigestivePanel()
    {
        GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Digestive_Buy_Panel").gameObject.SetActive(true);
        GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Digestive System Panel").gameObject.SetActive(true);
        GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").gameObject.SetActive(false);
    }

    /// <summary>
    /// Nervous version, tested fifth.
    /// </summary>
    public void buyNervousPanel()
    {
        GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Nervous_Buy_Panel").gameObject.SetActive(true);
        GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Nervous System Panel").gameObject.SetActive(true);
        GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").gameObject.SetActive(false);
    }

    /// <summary>
    /// Reproductive version, tested sixth.
    /// </summary>
    public void buyReproductivePanel()
    {
        GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Reproductive_Buy_Panel").gameObject.SetActive(true);
        GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Reproductive System Panel").gameObject.SetActive(true);
        GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").gameObject.SetActive(false);
    }

    /// <summary>
    /// Urinary version, tested last, so CloseButton closes it only when no earlier pair is open.
    /// </summary>
    public void buyUrinaryPanel()
    {
        GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Urinary_Buy_Panel").gameObject.SetActive(true);
        GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Urinary System Panel").gameObject.SetActive(true);
        GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").gameObject.SetActive(false);
    }

    /// <summary>
    /// Closes at most one open purchase view and returns to the main screen. A pair counts as open
    /// only when both its buy panel and its system panel have activeSelf set; a pair with only one
    /// side active matches no branch and stays as it is. If nothing matches, no panels change apart
    /// from whatever HomeButton does.
    /// </summary>
    public void CloseButton()
    {
        // When GameManager reports gameplay in progress, HomeButton runs before any panel is
        // tested, so the checks below see the hierarchy as HomeButton leaves it.
        if (GameManager.inst.currentlyOnGamePlay) GameManager.inst.HomeButton();
        // The else-if chain runs in the order Muscular, Cardio, Respiratory, Digestive, Nervous,
        // Reproductive, Urinary and stops at the first open pair. For example, with the Cardio and
        // Urinary pairs both open, one call closes Cardio only and a second call is needed for
        // Urinary. activeSelf reads each object's own flag, so a pair under an inactive parent
        // still counts as open.
        if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Mascular_Buy_Panel").gameObject.activeSelf 
            && GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Mascular System Panel").gameObject.activeSelf)
        {
            GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Mascular_Buy_Panel").gameObject.SetActive(false);
            GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Mascular System Panel").gameObject.SetActive(false);
	        // Showing MainScreenPanel again reverses the hide done in buyMuscularPanel.
	        GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").gameObject.SetActive(true);

            // Bar3 is left with Levels and Home hidden and BuyFull shown. Every branch sets these
            // same three states, so the bar looks the same whichever view was closed.
            GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Levels").gameObject.SetActive(false);
            GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Home").gameObject.SetActive(false);
            GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("BuyFull").gameObject.SetActive(true);

        }
        else if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Cardio_Buy_Panel").gameObject.activeSelf
            && GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Cardio System Panel").gameObject.activeSelf)
        {
            // Cardio branch: the same close, main-screen and Bar3 steps as the first branch.
            GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Cardio_Buy_Panel").gameObject.SetActive(false);
            GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Cardio System Panel").gameObject.SetActive(false);
	        GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").gameObject.SetActive(true);

            GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Levels").gameObject.SetActive(false);
            GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Home").gameObject.SetActive(false);
            GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("BuyFull").gameObject.SetActive(true);
        }
        else if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Respiratory_Buy_Panel").gameObject.activeSelf
            && GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Respiratory System Panel").gameObject.activeSelf)
        {
            // Respiratory branch, identical steps.
            GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Respiratory_Buy_Panel").gameObject.SetActive(false);
            GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Respiratory System Panel").gameObject.SetActive(false);
	        GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").gameObject.SetActive(true);

            GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Levels").gameObject.SetActive(false);
            GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Home").gameObject.SetActive(false);
            GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("BuyFull").gameObject.SetActive(true);
        }
        else if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Digestive_Buy_Panel").gameObject.activeSelf
            && GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Digestive System Panel").gameObject.activeSelf)
        {
            // Digestive branch, identical steps.
            GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Digestive_Buy_Panel").gameObject.SetActive(false);
            GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Digestive System Panel").gameObject.SetActive(false);
	        GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").gameObject.SetActive(true);

            GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Levels").gameObject.SetActive(false);
            GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Home").gameObject.SetActive(false);
            GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("BuyFull").gameObject.SetActive(true);
        }
        else if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Nervous_Buy_Panel").gameObject.activeSelf
            && GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Nervous System Panel").gameObject.activeSelf)
        {
            // Nervous branch, identical steps.
            GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Nervous_Buy_Panel").gameObject.SetActive(false);
            GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Nervous System Panel").gameObject.SetActive(false);
	        GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").gameObject.SetActive(true);

            GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Levels").gameObject.SetActive(false);
            GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Home").gameObject.SetActive(false);
            GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("BuyFull").gameObject.SetActive(true);
        }
        else if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Reproductive_Buy_Panel").gameObject.activeSelf
            && GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Reproductive System Panel").gameObject.activeSelf)
        {
            // Reproductive branch, identical steps.
            GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Reproductive_Buy_Panel").gameObject.SetActive(false);
            GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Reproductive System Panel").gameObject.SetActive(false);
	        GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").gameObject.SetActive(true);

            GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Levels").gameObject.SetActive(false);
            GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Home").gameObject.SetActive(false);
            GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("BuyFull").gameObject.SetActive(true);
        }
        else if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Urinary_Buy_Panel").gameObject.activeSelf
            && GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Urinary System Panel").gameObject.activeSelf)
        {
            // Urinary branch, the last test; no fallback follows it.
            GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Urinary_Buy_Panel").gameObject.SetActive(false);
            GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Urinary System Panel").gameObject.SetActive(false);
	        GameObject.Find("Canvas").transform.Find("Panel").transform.Find("MainScreenPanel").gameObject.SetActive(true);

            GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Levels").gameObject.SetActive(false);
            GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("Home").gameObject.SetActive(false);
            GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Bar3").transform.Find("BuyFull").gameObject.SetActive(true);
        }
    }
}
