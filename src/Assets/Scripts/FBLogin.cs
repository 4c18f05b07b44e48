/*
 * Connects the scene to the Facebook Unity SDK for start-up, login, logout and sharing a
 * level-completion link. Start initializes the SDK and sets the Login and Logout buttons under
 * Canvas/Panel/Bar3 to match the current session. LoginFB, LogoutFB and LoginCallback keep that
 * button pair in step with FB.IsLoggedIn. ShareOnFB finds the first level object under the
 * body-system panels whose own active flag is set and shares a link whose text names that system
 * and level. If no one is logged in, it starts a login instead of sharing.
 */
using Facebook.Unity;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every SDK call here goes through the static FB class, so login and init state live in the SDK
/// rather than in this component. The only per-instance state is the permission lists and the pause
/// behaviour set up through InitFB.
/// </summary>
public class FBLogin : MonoBehaviour
{
    /// <summary>
    /// Read-only scopes passed to LogInWithReadPermissions in LoginFB. The login dialog asks the
    /// user for exactly these entries, in this order.
    /// </summary>
    private List<string> readPermission = new List<string>() { "public_profile", "user_friends", "user_games_activity" };
    private List<string> publishPermission = new List<string>() { "publish_actions" };
    /// <summary>
    /// Used as the title argument of every ShareLink call in ShareOnFB, so all shares carry the
    /// same heading whatever level is active.
    /// </summary>
    public const string shareDialogTitle = "Anatomic.us Lite";
    public const string shareDialogMsg = " ";
    public const string inviteDialogTitle = "Anatomic.us Lite";
    public const string inviteDialogMsg = "Let's Play Anatomic.us Lite";
    /// <summary>
    /// Content link attached to every share. It is public static and not readonly, so any code that
    /// reassigns it changes the link for all later shares from every instance.
    /// </summary>
    public static Uri fbShareURI = new Uri("https://share.example/app-link");
    /// <summary>
    /// Preview image passed as the photo argument of every ShareLink call. It is static and
    /// writable like the content link.
    /// </summary>
    public static Uri fbSharePicURI = new Uri("http://images.example/iconpremium.png");

    /// <summary>
    /// Unity calls this once before the first frame. It starts SDK init and then sets the
    /// Login/Logout pair from the login state read right after InitFB returns.
    /// </summary>
    void Start()
    {
        // When the SDK is not yet initialized, FB.Init completes later through InitCallback, so
        // the IsLoggedIn check below runs without waiting for it.
        InitFB();

        // Login and Logout are always set as opposites, so only one of the two buttons is visible
        // at a time. The same pattern repeats in LoginCallback and LogoutFB.
        if (FB.IsLoggedIn)
        {
            // GameObject.Find only returns active objects, so "Canvas" must be active here, while
            // transform.Find also reaches inactive children such as a hidden button. If any name
            // on the path is missing, Find returns null and the next member access throws.
            GameObject.Find("Canvas").transform.Find("Panel")
            .transform.Find("Bar3").transform.Find("Login").gameObject.SetActive(false);
            GameObject.Find("Canvas").transform.Find("Panel")
           .transform.Find("Bar3").transform.Find("Logout").gameObject.SetActive(true);
        }
        else
        {
            // Not logged in, or no cached session was visible yet: show Login and hide Logout.
            GameObject.Find("Canvas").transform.Find("Panel")
            .transform.Find("Bar3").transform.Find("Login").gameObject.SetActive(true);
            GameObject.Find("Canvas").transform.Find("Panel")
           .transform.Find("Bar3").transform.Find("Logout").gameObject.SetActive(false);
        }
    }
    void Update()
    {

    }

    /// <summary>
    /// Public entry point that forwards to InitFB. Calling it again after init only reactivates the
    /// app and does not re-run FB.Init.
    /// </summary>
    public void FBInit()
    {
        InitFB();
    }

    /// <summary>
    /// Public entry point that forwards to LoginFB, which does nothing when a session already
    /// exists.
    /// </summary>
    public void FBLogins()
    {
        LoginFB();
    }
    /// <summary>
    /// Public entry point that forwards to LogoutFB, which resets the buttons to the logged-out
    /// state.
    /// </summary>
    public void FBLogout()
    {
        LogoutFB();
    }

    /// <summary>
    /// Safe to call repeatedly. The first call registers the init and visibility callbacks, and
    /// every later call only reports app activation.
    /// </summary>
    public void InitFB()
    {
        // FB.Init must finish before other SDK calls are made. This check keeps a second call from
        // starting init again.
        if (!FB.IsInitialized)
        {
            // InitCallback runs once init finishes. onHideUnity is called whenever the SDK shows
            // or hides its own UI over the game.
            FB.Init(InitCallback, onHideUnity);
        }
        else
        {
            // Already initialized, so app activation can be reported right away instead of waiting
            // for InitCallback.
            FB.ActivateApp();
        }
    }
    /// <summary>
    /// Pauses or resumes game time while SDK UI covers the game. It only changes Time.timeScale, so
    /// scripts that use unscaled time keep running.
    /// </summary>
    private void onHideUnity(bool isGameShown)
    {
        if (!isGameShown)
        {
            // A scale of 0 stops physics and scaled-time updates while the game is hidden.
            Time.timeScale = 0;
        }
        else
        {
            // Resumes at normal speed. Any scale other than 1 that was set before the game was
            // hidden is overwritten here.
            Time.timeScale = 1;
        }
    }
    /// <summary>
    /// Runs after FB.Init completes. Activation is reported here so it happens only once the SDK is
    /// ready.
    /// </summary>
    private void InitCallback()
    {
        FB.ActivateApp();
    }

    /// <summary>
    /// Opens the login flow only when there is no session. The result comes back through
    /// LoginCallback, not from this method.
    /// </summary>
    public void LoginFB()
    {
        // An existing session returns early, so the dialog never opens twice and the buttons stay
        // as they are.
        if (FB.IsLoggedIn)
        {
            return;
        }

        // Reports activation again before the dialog. On a cold start this can run before
        // InitCallback if called before init completes.
        FB.ActivateApp();
        // Asks only for the read scopes in readPermission. LoginCallback runs when the user
        // finishes, cancels or the request fails.
        FB.LogInWithReadPermissions(readPermission, LoginCallback);
    }
    /// <summary>
    /// The result object is not inspected. Success is judged only by FB.IsLoggedIn after the dialog
    /// closes.
    /// </summary>
    private void LoginCallback(ILoginResult result)
    {
        // On cancel or error, IsLoggedIn stays false and nothing changes, so Login stays visible
        // for another try.
        if (FB.IsLoggedIn)
        {
            GameObject.Find("Canvas").transform.Find("Panel")
            .transform.Find("Bar3").transform.Find("Login").gameObject.SetActive(false);
            GameObject.Find("Canvas").transform.Find("Panel")
           .transform.Find("Bar3").transform.Find("Logout").gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Ends the SDK session and then shows Login and hides Logout whatever the session state was
    /// before.
    /// </summary>
    public void LogoutFB()
    {
        // FB.LogOut has no callback, so the button swap below follows immediately after the call.
        FB.LogOut();
        // Same button paths as in Start. A missing object on either path throws before the second
        // button is updated.
        GameObject.Find("Canvas").transform.Find("Panel")
            .transform.Find("Bar3").transform.Find("Login").gameObject.SetActive(true);
        GameObject.Find("Canvas").transform.Find("Panel")
           .transform.Find("Bar3").transform.Find("Logout").gameObject.SetActive(false);
    }

    /// <summary>
    /// Shares a link for the current level, or starts a login when there is no session. Only one
    /// branch runs per call.
    /// </summary>
    public void ShareOnFB()
    {
        // With no session, control goes to the final else branch, and no share is attempted during
        // this call.
        if (FB.IsLoggedIn)
        {
            // Each else-if rebuilds the full path from Canvas and tests activeSelf, which reads
            // only the object's own flag and ignores hidden parents. The 38 branches are tested in
            // a fixed order: Skeleton 1–5, Muscular 1–8, Cardio 1–3, Respiratory 1–5, Digestive
            // 1–4, Nervous 1–4, Reproductive 1–6, Urinary 1–3. The first match wins. For example,
            // if Skeleton Level 1 still has its own flag set while Cardio Level 2 is being played,
            // the Skeleton message is shared. Every object tested before a match must exist, or
            // the lookup throws.
            if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Skeleton System Panel").transform.Find("SkeletonGamePlay").transform.Find("Level 1").gameObject.activeSelf)
            {
                // The callback is empty, so success, cancel and error from the share dialog are
                // all ignored, and the caller gets no feedback.
                FB.ShareLink(
                   fbShareURI,
                   shareDialogTitle,
                   "I have completed the 1st part of  Skeletal System",
                   fbSharePicURI,
                   delegate (IShareResult result)
                   {
                   });

            }
            else if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Skeleton System Panel").transform.Find("SkeletonGamePlay").transform.Find("Level 2").gameObject.activeSelf)
            {
                // Same call shape as above. Only the message text differs between branches, naming
                // the level's ordinal and system.
                FB.ShareLink(
                   fbShareURI,
                   shareDialogTitle,
                   "I have completed the 2nd part of  Skeletal System",
                   fbSharePicURI,
                   delegate (IShareResult result)
                   {
                   });
            }
            else if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Skeleton System Panel").transform.Find("SkeletonGamePlay").transform.Find("Level 3").gameObject.activeSelf)
            {
                FB.ShareLink(
                   fbShareURI,
                   shareDialogTitle,
                   "I have completed the 3rd part of  Skeletal System",
                   fbSharePicURI,
                   delegate (IShareResult result)
                   {
                   });
            }
            else if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Skeleton System Panel").transform.Find("SkeletonGamePlay").transform.Find("Level 4").gameObject.activeSelf)
            {
                FB.ShareLink(
                   fbShareURI,
                   shareDialogTitle,
                   "I have completed the 4th part of  Skeletal System",
                   fbSharePicURI,
                   delegate (IShareResult result)
                   {
                   });
            }
            else if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Skeleton System Panel").transform.Find("SkeletonGamePlay").transform.Find("Level 5").gameObject.activeSelf)
            {
                FB.ShareLink(
                   fbShareURI,
                   shareDialogTitle,
                   "I have completed the 5th part of  Skeletal System",
                   fbSharePicURI,
                   delegate (IShareResult result)
                   {
                   });
            }
            else if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Mascular System Panel").transform.Find("Muscular GamePlay").transform.Find("Level 1").gameObject.activeSelf)
            {
                // Muscular levels are looked up under the "Mascular System Panel" and "Muscular
                // GamePlay" names as written. Those names must match the scene hierarchy exactly,
                // because transform.Find compares names literally.
                FB.ShareLink(
                   fbShareURI,
                   shareDialogTitle,
                   "I have completed the 1st part of  Mascular System",
                   fbSharePicURI,
                   delegate (IShareResult result)
                   {
                   });
            }
            else if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Mascular System Panel").transform.Find("Muscular GamePlay").transform.Find("Level 2").gameObject.activeSelf)
            {
                FB.ShareLink(
                   fbShareURI,
                   shareDialogTitle,
                   "I have completed the 2nd part of  Mascular System",
                   fbSharePicURI,
                   delegate (IShareResult result)
                   {
                   });
            }
            else if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Mascular System Panel").transform.Find("Muscular GamePlay").transform.Find("Level 3").gameObject.activeSelf)
            {
                FB.ShareLink(
                   fbShareURI,
                   shareDialogTitle,
                   "I have completed the 3rd part of  Mascular System",
                   fbSharePicURI,
                   delegate (IShareResult result)
                   {
                   });
            }
            else if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Mascular System Panel").transform.Find("Muscular GamePlay").transform.Find("Level 4").gameObject.activeSelf)
            {
                FB.ShareLink(
                   fbShareURI,
                   shareDialogTitle,
                   "I have completed the 4th part of  Mascular System",
                   fbSharePicURI,
                   delegate (IShareResult result)
                   {
                   });
            }
            else if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Mascular System Panel").transform.Find("Muscular GamePlay").transform.Find("Level 5").gameObject.activeSelf)
            {
                FB.ShareLink(
                   fbShareURI,
                   shareDialogTitle,
                   "I have completed the 5th part of  Mascular System",
                   fbSharePicURI,
                   delegate (IShareResult result)
                   {
                   });
            }
            else if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Mascular System Panel").transform.Find("Muscular GamePlay").transform.Find("Level 6").gameObject.activeSelf)
            {
                FB.ShareLink(
                   fbShareURI,
                   shareDialogTitle,
                   "I have completed the 6th part of  Mascular System",
                   fbSharePicURI,
                   delegate (IShareResult result)
                   {
                   });
            }
            else if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Mascular System Panel").transform.Find("Muscular GamePlay").transform.Find("Level 7").gameObject.activeSelf)
            {
                FB.ShareLink(
                   fbShareURI,
                   shareDialogTitle,
                   "I have completed the 7th part of  Mascular System",
                   fbSharePicURI,
                   delegate (IShareResult result)
                   {
                   });
            }
            else if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Mascular System Panel").transform.Find("Muscular GamePlay").transform.Find("Level 8").gameObject.activeSelf)
            {
                FB.ShareLink(
                   fbShareURI,
                   shareDialogTitle,
                   "I have completed the 8th part of  Mascular System",
                   fbSharePicURI,
                   delegate (IShareResult result)
                   {
                   });
            }
            else if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Cardio System Panel").transform.Find("CardioGamePlay").transform.Find("Level 1").gameObject.activeSelf)
            {
                // Cardio levels are tested only after all eight Muscular levels, so a leftover
                // active Muscular level takes precedence.
                FB.ShareLink(
                   fbShareURI,
                   shareDialogTitle,
                   "I have completed the 1st part of  Cardio System",
                   fbSharePicURI,
                   delegate (IShareResult result)
                   {
                   });
            }
            else if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Cardio System Panel").transform.Find("CardioGamePlay").transform.Find("Level 2").gameObject.activeSelf)
            {
                FB.ShareLink(
                   fbShareURI,
                   shareDialogTitle,
                   "I have completed the 2nd part of  Cardio System",
                   fbSharePicURI,
                   delegate (IShareResult result)
                   {
                   });
            }
            else if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Cardio System Panel").transform.Find("CardioGamePlay").transform.Find("Level 3").gameObject.activeSelf)
            {
                FB.ShareLink(
                   fbShareURI,
                   shareDialogTitle,
                   "I have completed the 3rd part of  Cardio System",
                   fbSharePicURI,
                   delegate (IShareResult result)
                   {
                   });
            }
            else if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Respiratory System Panel").transform.Find("RespiratoryGamePlay").transform.Find("Level 1").gameObject.activeSelf)
            {
                // Respiratory levels 1–5 follow Cardio. The same full-path lookup repeats for each
                // level.
                FB.ShareLink(
                   fbShareURI,
                   shareDialogTitle,
                   "I have completed the 1st part of  Respiratory System",
                   fbSharePicURI,
                   delegate (IShareResult result)
                   {
                   });
            }
            else if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Respiratory System Panel").transform.Find("RespiratoryGamePlay").transform.Find("Level 2").gameObject.activeSelf)
            {
                FB.ShareLink(
                   fbShareURI,
                   shareDialogTitle,
                   "I have completed the 2nd part of  Respiratory System",
                   fbSharePicURI,
                   delegate (IShareResult result)
                   {
                   });
            }
            else if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Respiratory System Panel").transform.Find("RespiratoryGamePlay").transform.Find("Level 3").gameObject.activeSelf)
            {
                FB.ShareLink(
                   fbShareURI,
                   shareDialogTitle,
                   "I have completed the 3rd part of  Respiratory System",
                   fbSharePicURI,
                   delegate (IShareResult result)
                   {
                   });
            }
            else if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Respiratory System Panel").transform.Find("RespiratoryGamePlay").transform.Find("Level 4").gameObject.activeSelf)
            {
                FB.ShareLink(
                   fbShareURI,
                   shareDialogTitle,
                   "I have completed the 4th part of  Respiratory System",
                   fbSharePicURI,
                   delegate (IShareResult result)
                   {
                   });
            }
            else if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Respiratory System Panel").transform.Find("RespiratoryGamePlay").transform.Find("Level 5").gameObject.activeSelf)
            {
                FB.ShareLink(
                   fbShareURI,
                   shareDialogTitle,
                   "I have completed the 5th part of  Respiratory System",
                   fbSharePicURI,
                   delegate (IShareResult result)
                   {
                   });
            }
            else if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Digestive System Panel").transform.Find("DigestiveGamePlay").transform.Find("Level 1").gameObject.activeSelf)
            {
                // Digestive has four levels. Level objects beyond those listed here are never
                // checked.
                FB.ShareLink(
                   fbShareURI,
                   shareDialogTitle,
                   "I have completed the 1st part of  Digestive System",
                   fbSharePicURI,
                   delegate (IShareResult result)
                   {
                   });
            }
            else if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Digestive System Panel").transform.Find("DigestiveGamePlay").transform.Find("Level 2").gameObject.activeSelf)
            {
                FB.ShareLink(
                   fbShareURI,
                   shareDialogTitle,
                   "I have completed the 2nd part of  Digestive System",
                   fbSharePicURI,
                   delegate (IShareResult result)
                   {
                   });
            }
            else if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Digestive System Panel").transform.Find("DigestiveGamePlay").transform.Find("Level 3").gameObject.activeSelf)
            {
                FB.ShareLink(
                   fbShareURI,
                   shareDialogTitle,
                   "I have completed the 3rd part of  Digestive System",
                   fbSharePicURI,
                   delegate (IShareResult result)
                   {
                   });
            }
            else if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Digestive System Panel").transform.Find("DigestiveGamePlay").transform.Find("Level 4").gameObject.activeSelf)
            {
                FB.ShareLink(
                   fbShareURI,
                   shareDialogTitle,
                   "I have completed the 4th part of  Digestive System",
                   fbSharePicURI,
                   delegate (IShareResult result)
                   {
                   });
            }
            else if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Nervous System Panel").transform.Find("NervousGamePlay").transform.Find("Level 1").gameObject.activeSelf)
            {
                // Nervous levels 1–4 are tested after Digestive, in the same first-match order.
                FB.ShareLink(
                   fbShareURI,
                   shareDialogTitle,
                   "I have completed the 1st part of  Nervous System",
                   fbSharePicURI,
                   delegate (IShareResult result)
                   {
                   });
            }
            else if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Nervous System Panel").transform.Find("NervousGamePlay").transform.Find("Level 2").gameObject.activeSelf)
            {
                FB.ShareLink(
                   fbShareURI,
                   shareDialogTitle,
                   "I have completed the 2nd part of  Nervous System",
                   fbSharePicURI,
                   delegate (IShareResult result)
                   {
                   });
            }
            else if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Nervous System Panel").transform.Find("NervousGamePlay").transform.Find("Level 3").gameObject.activeSelf)
            {
                FB.ShareLink(
                   fbShareURI,
                   shareDialogTitle,
                   "I have completed the 3rd part of  Nervous System",
                   fbSharePicURI,
                   delegate (IShareResult result)
                   {
                   });
            }
            else if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Nervous System Panel").transform.Find("NervousGamePlay").transform.Find("Level 4").gameObject.activeSelf)
            {
                FB.ShareLink(
                   fbShareURI,
                   shareDialogTitle,
                   "I have completed the 4th part of  Nervous System",
                   fbSharePicURI,
                   delegate (IShareResult result)
                   {
                   });
            }
            else if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Reproductive System Panel").transform.Find("ReproductiveGamePlay").transform.Find("Level 1").gameObject.activeSelf)
            {
                // Reproductive has six levels, the largest group after Muscular.
                FB.ShareLink(
                   fbShareURI,
                   shareDialogTitle,
                   "I have completed the 1st part of  Reproductive System",
                   fbSharePicURI,
                   delegate (IShareResult result)
                   {
                   });
            }
            else if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Reproductive System Panel").transform.Find("ReproductiveGamePlay").transform.Find("Level 2").gameObject.activeSelf)
            {
                FB.ShareLink(
                   fbShareURI,
                   shareDialogTitle,
                   "I have completed the 2nd part of  Reproductive System",
                   fbSharePicURI,
                   delegate (IShareResult result)
                   {
                   });
            }
            else if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Reproductive System Panel").transform.Find("ReproductiveGamePlay").transform.Find("Level 3").gameObject.activeSelf)
            {
                FB.ShareLink(
                   fbShareURI,
                   shareDialogTitle,
                   "I have completed the 3rd part of  Reproductive System",
                   fbSharePicURI,
                   delegate (IShareResult result)
                   {
                   });
            }
            else if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Reproductive System Panel").transform.Find("ReproductiveGamePlay").transform.Find("Level 4").gameObject.activeSelf)
            {
                FB.ShareLink(
                   fbShareURI,
                   shareDialogTitle,
                   "I have completed the 4th part of  Reproductive System",
                   fbSharePicURI,
                   delegate (IShareResult result)
                   {
                   });
            }
            else if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Reproductive System Panel").transform.Find("ReproductiveGamePlay").transform.Find("Level 5").gameObject.activeSelf)
            {
                FB.ShareLink(
                   fbShareURI,
                   shareDialogTitle,
                   "I have completed the 5th part of  Reproductive System",
                   fbSharePicURI,
                   delegate (IShareResult result)
                   {
                   });
            }
            else if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Reproductive System Panel").transform.Find("ReproductiveGamePlay").transform.Find("Level 6").gameObject.activeSelf)
            {
                FB.ShareLink(
                   fbShareURI,
                   shareDialogTitle,
                   "I have completed the 6th part of  Reproductive System",
                   fbSharePicURI,
                   delegate (IShareResult result)
                   {
                   });
            }
            else if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Urinary System Panel").transform.Find("UrinaryGamePlay").transform.Find("Level 1").gameObject.activeSelf)
            {
                // Urinary is the last group in the chain. It is reached only if every earlier
                // level object exists and is inactive.
                FB.ShareLink(
                   fbShareURI,
                   shareDialogTitle,
                   "I have completed the 1st part of  Urinary System",
                   fbSharePicURI,
                   delegate (IShareResult result)
                   {
                   });
            }
            else if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Urinary System Panel").transform.Find("UrinaryGamePlay").transform.Find("Level 2").gameObject.activeSelf)
            {
                FB.ShareLink(
                   fbShareURI,
                   shareDialogTitle,
                   "I have completed the 2nd part of  Urinary System",
                   fbSharePicURI,
                   delegate (IShareResult result)
                   {
                   });
            }
            else if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Urinary System Panel").transform.Find("UrinaryGamePlay").transform.Find("Level 3").gameObject.activeSelf)
            {
                // Final branch. If Urinary Level 3 is also inactive, the method ends without
                // sharing anything and without any message to the user.
                FB.ShareLink(
                   fbShareURI,
                   shareDialogTitle,
                   "I have completed the 3rd part of  Urinary System",
                   fbSharePicURI,
                   delegate (IShareResult result)
                   {
                   });
            }
        }
        else
        {
            // Only starts the login dialog. LoginCallback updates the buttons but does not call
            // ShareOnFB again, so the user has to trigger sharing again after logging in.
            LoginFB();
        }

    }

    /// <summary>
    /// Opens a fixed web page through the platform's URL handler, without any SDK call or login
    /// check.
    /// </summary>
    public void FBnewLevelLink()
    {
        // Application.OpenURL hands the address to the OS or browser. This component gets no
        // result and no callback.
        Application.OpenURL("https://www.facebook.com/examplegamepage");
    }
}
