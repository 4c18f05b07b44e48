/*
 * Decides, for each of 38 lock buttons spread over eight Button arrays, whether a click runs the
 * scan on that button's own system component or goes to GameManager.inst.ScanLock. Each unlock is
 * recorded in PlayerPrefs so it survives restarts. unlockNumber takes a flat index from 0 to 37
 * that maps onto the arrays in order, System1Lock first through System8Lock last. The matching
 * button, and every button whose key already holds 1, gets its listeners reset to the scan call.
 * Start runs it once with 100, which matches no button, so only unlocks saved earlier are applied;
 * other scripts reach the live instance through the static inst set in Awake and call unlockNumber
 * again to unlock one more button.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// The Button arrays are filled in the Inspector and must each be at least as long as the highest
/// slot unlockNumber touches: 5, 8, 3, 5, 4, 6, 4 and 3 entries for System1Lock through
/// System8Lock. A shorter array makes the matching access throw IndexOutOfRangeException partway
/// through the pass, leaving later buttons unwired.
/// </summary>
public class UnlockLock : MonoBehaviour
{
    /// <summary>
    /// Last flat index passed to unlockNumber; it is -1 until the first call, and after Start it
    /// holds 100. Being static, it is shared by every instance and keeps its value across scene
    /// loads.
    /// </summary>
    public static int CheckUnlock = -1;

    /// <summary>
    /// Set in Awake, so callers can use it only after this object has awoken; if a second
    /// UnlockLock awakes, it becomes the target instead.
    /// </summary>
    public static UnlockLock inst;
    private void Awake()
    {
        // Starts Unity's unload of assets no longer referenced; the returned AsyncOperation is not
        // awaited, so the unload runs alongside the rest of startup.
        Resources.UnloadUnusedAssets();
        inst = this;
    }
    private void Start()
    {
        // 100 lies past the last flat index 37, so no CheckUnlock comparison matches and each
        // button is wired only from its saved value: a key holding 1 gives the scan call, and a
        // missing key reads as 0 and gives ScanLock.
        unlockNumber(100);
    }
    /// <summary>
    /// Takes a flat index a and rewires all 38 buttons in one pass. A button counts as unlocked
    /// when a equals its index or its PlayerPrefs key already holds 1; it then loses its
    /// script-added listeners, gets one that calls ScanButton on its own system component, and its
    /// key is set to 1 so later calls and later runs keep it unlocked. A key reading 0, which
    /// GetInt also returns for a missing key, gives a ScanLock listener instead. Any other stored
    /// value leaves that button's listeners as they are, and an a outside 0 to 37 unlocks nothing
    /// new.
    /// </summary>
    public void unlockNumber(int a)
    {
        // Stored before the checks so every comparison below reads the same value, and so other
        // scripts can see which index was requested last.
        CheckUnlock = a;

        // Indices 0 to 4 map to System1Lock slots 0 to 4 in order, so unlockNumber(3) unlocks
        // System1Lock[3] and writes 1 under the key System1Lock[3].
        if (CheckUnlock == 0 || PlayerPrefs.GetInt("System1Lock[0]") == 1)
        {
            // RemoveAllListeners clears only listeners added from script, dropping a ScanLock
            // listener left by an earlier locked pass; persistent listeners set in the Inspector
            // stay. Clearing before adding also means an already-unlocked button, rewired on every
            // call, ends with one scan listener rather than a growing stack.
            System1Lock[0].onClick.RemoveAllListeners();
            // The lambda looks up SkeletonSystem when the button is clicked, not when it is
            // registered, so that component must be on the button's GameObject by the time of the
            // click.
            System1Lock[0].onClick.AddListener(delegate { System1Lock[0].GetComponent<SkeletonSystem>().ScanButton(); });
            // This key string is the saved identity of the button; renaming it would make existing
            // saves read as 0 and show the button as locked again.
            PlayerPrefs.SetInt("System1Lock[0]", 1);
        }
        else if (PlayerPrefs.GetInt("System1Lock[0]") == 0)
        {
            // Locked path: GameManager.inst is read at click time, not now, so it only has to be
            // set before the first click.
            System1Lock[0].onClick.AddListener(delegate { GameManager.inst.ScanLock(); });
        }

        if (CheckUnlock == 1 || PlayerPrefs.GetInt("System1Lock[1]") == 1)
        {
            System1Lock[1].onClick.RemoveAllListeners();
            System1Lock[1].onClick.AddListener(delegate { System1Lock[1].GetComponent<SkeletonSystem>().ScanButton(); });
            PlayerPrefs.SetInt("System1Lock[1]", 1);
        }
        else if (PlayerPrefs.GetInt("System1Lock[1]") == 0)
        {
            System1Lock[1].onClick.AddListener(delegate { GameManager.inst.ScanLock(); });
        }

        if (CheckUnlock == 2 || PlayerPrefs.GetInt("System1Lock[2]") == 1)
        {
            System1Lock[2].onClick.RemoveAllListeners();
            System1Lock[2].onClick.AddListener(delegate { System1Lock[2].GetComponent<SkeletonSystem>().ScanButton(); });
            PlayerPrefs.SetInt("System1Lock[2]", 1);
        }
        else if (PlayerPrefs.GetInt("System1Lock[2]") == 0)
        {
            System1Lock[2].onClick.AddListener(delegate { GameManager.inst.ScanLock(); });
        }

        if (CheckUnlock == 3 || PlayerPrefs.GetInt("System1Lock[3]") == 1)
        {
            System1Lock[3].onClick.RemoveAllListeners();
            System1Lock[3].onClick.AddListener(delegate { System1Lock[3].GetComponent<SkeletonSystem>().ScanButton(); });
            PlayerPrefs.SetInt("System1Lock[3]", 1);
        }
        else if (PlayerPrefs.GetInt("System1Lock[3]") == 0)
        {
            System1Lock[3].onClick.AddListener(delegate { GameManager.inst.ScanLock(); });
        }
        // Index 4 is the last System1Lock slot; the next group starts at index 5.
        if (CheckUnlock == 4 || PlayerPrefs.GetInt("System1Lock[4]") == 1)
        {
            System1Lock[4].onClick.RemoveAllListeners();
            System1Lock[4].onClick.AddListener(delegate { System1Lock[4].GetComponent<SkeletonSystem>().ScanButton(); });
            PlayerPrefs.SetInt("System1Lock[4]", 1);
        }
        else if (PlayerPrefs.GetInt("System1Lock[4]") == 0)
        {
            System1Lock[4].onClick.AddListener(delegate { GameManager.inst.ScanLock(); });
        }

        // Indices 5 to 12 map to System2Lock slots 0 to 7 by slot = index - 5, so unlockNumber(7)
        // unlocks System2Lock[2] and writes 1 under the key System2Lock[2].
        if (CheckUnlock == 5 || PlayerPrefs.GetInt("System2Lock[0]") == 1)
        {
            System2Lock[0].onClick.RemoveAllListeners();
            // System2Lock buttons call ScanButton on a MuscularSystem component; each group looks
            // up its own component type, so a button placed in the wrong array finds no component
            // of that type.
            System2Lock[0].onClick.AddListener(delegate { System2Lock[0].GetComponent<MuscularSystem>().ScanButton(); });
            PlayerPrefs.SetInt("System2Lock[0]", 1);
        }
        else if (PlayerPrefs.GetInt("System2Lock[0]") == 0)
        {
            System2Lock[0].onClick.AddListener(delegate { GameManager.inst.ScanLock(); });
        }
        if (CheckUnlock == 6 || PlayerPrefs.GetInt("System2Lock[1]") == 1)
        {
            System2Lock[1].onClick.RemoveAllListeners();
            System2Lock[1].onClick.AddListener(delegate { System2Lock[1].GetComponent<MuscularSystem>().ScanButton(); });
            PlayerPrefs.SetInt("System2Lock[1]", 1);
        }
        else if (PlayerPrefs.GetInt("System2Lock[1]") == 0)
        {
            System2Lock[1].onClick.AddListener(delegate { GameManager.inst.ScanLock(); });
        }
        if (CheckUnlock == 7 || PlayerPrefs.GetInt("System2Lock[2]") == 1)
        {
            System2Lock[2].onClick.RemoveAllListeners();
            System2Lock[2].onClick.AddListener(delegate { System2Lock[2].GetComponent<MuscularSystem>().ScanButton(); });
            PlayerPrefs.SetInt("System2Lock[2]", 1);
        }
        else if (PlayerPrefs.GetInt("System2Lock[2]") == 0)
        {
            System2Lock[2].onClick.AddListener(delegate { GameManager.inst.ScanLock(); });
        }
        if (CheckUnlock == 8 || PlayerPrefs.GetInt("System2Lock[3]") == 1)
        {
            System2Lock[3].onClick.RemoveAllListeners();
            System2Lock[3].onClick.AddListener(delegate { System2Lock[3].GetComponent<MuscularSystem>().ScanButton(); });
            PlayerPrefs.SetInt("System2Lock[3]", 1);
        }
        else if (PlayerPrefs.GetInt("System2Lock[3]") == 0)
        {
            System2Lock[3].onClick.AddListener(delegate { GameManager.inst.ScanLock(); });
        }
        if (CheckUnlock == 9 || PlayerPrefs.GetInt("System2Lock[4]") == 1)
        {
            System2Lock[4].onClick.RemoveAllListeners();
            System2Lock[4].onClick.AddListener(delegate { System2Lock[4].GetComponent<MuscularSystem>().ScanButton(); });
            PlayerPrefs.SetInt("System2Lock[4]", 1);
        }
        else if (PlayerPrefs.GetInt("System2Lock[4]") == 0)
        {
            System2Lock[4].onClick.AddListener(delegate { GameManager.inst.ScanLock(); });
        }
        if (CheckUnlock == 10 || PlayerPrefs.GetInt("System2Lock[5]") == 1)
        {
            System2Lock[5].onClick.RemoveAllListeners();
            System2Lock[5].onClick.AddListener(delegate { System2Lock[5].GetComponent<MuscularSystem>().ScanButton(); });
            PlayerPrefs.SetInt("System2Lock[5]", 1);
        }
        else if (PlayerPrefs.GetInt("System2Lock[5]") == 0)
        {
            System2Lock[5].onClick.AddListener(delegate { GameManager.inst.ScanLock(); });
        }
        if (CheckUnlock == 11 || PlayerPrefs.GetInt("System2Lock[6]") == 1)
        {
            System2Lock[6].onClick.RemoveAllListeners();
            System2Lock[6].onClick.AddListener(delegate { System2Lock[6].GetComponent<MuscularSystem>().ScanButton(); });
            PlayerPrefs.SetInt("System2Lock[6]", 1);
        }
        else if (PlayerPrefs.GetInt("System2Lock[6]") == 0)
        {
            System2Lock[6].onClick.AddListener(delegate { GameManager.inst.ScanLock(); });
        }
        if (CheckUnlock == 12 || PlayerPrefs.GetInt("System2Lock[7]") == 1)
        {
            System2Lock[7].onClick.RemoveAllListeners();
            System2Lock[7].onClick.AddListener(delegate { System2Lock[7].GetComponent<MuscularSystem>().ScanButton(); });
            PlayerPrefs.SetInt("System2Lock[7]", 1);
        }
        else if (PlayerPrefs.GetInt("System2Lock[7]") == 0)
        {
            // Index 12 is the last System2Lock slot, so System2Lock needs at least eight buttons.
            System2Lock[7].onClick.AddListener(delegate { GameManager.inst.ScanLock(); });
        }

        // Indices 13 to 15 map to System3Lock slots 0 to 2, scanned through CardioSystem; for
        // example, 14 - 13 = 1 selects System3Lock[1].
        if (CheckUnlock == 13 || PlayerPrefs.GetInt("System3Lock[0]") == 1)
        {
            System3Lock[0].onClick.RemoveAllListeners();
            System3Lock[0].onClick.AddListener(delegate { System3Lock[0].GetComponent<CardioSystem>().ScanButton(); });
            PlayerPrefs.SetInt("System3Lock[0]", 1);
        }
        else if (PlayerPrefs.GetInt("System3Lock[0]") == 0)
        {
            System3Lock[0].onClick.AddListener(delegate { GameManager.inst.ScanLock(); });
        }
        if (CheckUnlock == 14 || PlayerPrefs.GetInt("System3Lock[1]") == 1)
        {
            System3Lock[1].onClick.RemoveAllListeners();
            System3Lock[1].onClick.AddListener(delegate { System3Lock[1].GetComponent<CardioSystem>().ScanButton(); });
            PlayerPrefs.SetInt("System3Lock[1]", 1);
        }
        else if (PlayerPrefs.GetInt("System3Lock[1]") == 0)
        {
            System3Lock[1].onClick.AddListener(delegate { GameManager.inst.ScanLock(); });
        }
        if (CheckUnlock == 15 || PlayerPrefs.GetInt("System3Lock[2]") == 1)
        {
            System3Lock[2].onClick.RemoveAllListeners();
            System3Lock[2].onClick.AddListener(delegate { System3Lock[2].GetComponent<CardioSystem>().ScanButton(); });
            PlayerPrefs.SetInt("System3Lock[2]", 1);
        }
        else if (PlayerPrefs.GetInt("System3Lock[2]") == 0)
        {
            System3Lock[2].onClick.AddListener(delegate { GameManager.inst.ScanLock(); });
        }

        // Indices 16 to 20 map to System4Lock slots 0 to 4, scanned through RespiratorySystem; 20
        // - 16 = 4 is the last slot, so System4Lock needs at least five buttons.
        if (CheckUnlock == 16 || PlayerPrefs.GetInt("System4Lock[0]") == 1)
        {
            System4Lock[0].onClick.RemoveAllListeners();
            System4Lock[0].onClick.AddListener(delegate { System4Lock[0].GetComponent<RespiratorySystem>().ScanButton(); });
            PlayerPrefs.SetInt("System4Lock[0]", 1);
        }
        else if (PlayerPrefs.GetInt("System4Lock[0]") == 0)
        {
            System4Lock[0].onClick.AddListener(delegate { GameManager.inst.ScanLock(); });
        }
        if (CheckUnlock == 17 || PlayerPrefs.GetInt("System4Lock[1]") == 1)
        {
            System4Lock[1].onClick.RemoveAllListeners();
            System4Lock[1].onClick.AddListener(delegate { System4Lock[1].GetComponent<RespiratorySystem>().ScanButton(); });
            PlayerPrefs.SetInt("System4Lock[1]", 1);
        }
        else if (PlayerPrefs.GetInt("System4Lock[1]") == 0)
        {
            System4Lock[1].onClick.AddListener(delegate { GameManager.inst.ScanLock(); });
        }
        if (CheckUnlock == 18 || PlayerPrefs.GetInt("System4Lock[2]") == 1)
        {
            System4Lock[2].onClick.RemoveAllListeners();
            System4Lock[2].onClick.AddListener(delegate { System4Lock[2].GetComponent<RespiratorySystem>().ScanButton(); });
            PlayerPrefs.SetInt("System4Lock[2]", 1);
        }
        else if (PlayerPrefs.GetInt("System4Lock[2]") == 0)
        {
            System4Lock[2].onClick.AddListener(delegate { GameManager.inst.ScanLock(); });
        }
        if (CheckUnlock == 19 || PlayerPrefs.GetInt("System4Lock[3]") == 1)
        {
            System4Lock[3].onClick.RemoveAllListeners();
            System4Lock[3].onClick.AddListener(delegate { System4Lock[3].GetComponent<RespiratorySystem>().ScanButton(); });
            PlayerPrefs.SetInt("System4Lock[3]", 1);
        }
        else if (PlayerPrefs.GetInt("System4Lock[3]") == 0)
        {
            System4Lock[3].onClick.AddListener(delegate { GameManager.inst.ScanLock(); });
        }
        if (CheckUnlock == 20 || PlayerPrefs.GetInt("System4Lock[4]") == 1)
        {
            System4Lock[4].onClick.RemoveAllListeners();
            System4Lock[4].onClick.AddListener(delegate { System4Lock[4].GetComponent<RespiratorySystem>().ScanButton(); });
            PlayerPrefs.SetInt("System4Lock[4]", 1);
        }
        else if (PlayerPrefs.GetInt("System4Lock[4]") == 0)
        {
            System4Lock[4].onClick.AddListener(delegate { GameManager.inst.ScanLock(); });
        }

        // Indices 21 to 24 map to System5Lock slots 0 to 3, scanned through DigestiveSystem.
        if (CheckUnlock == 21 || PlayerPrefs.GetInt("System5Lock[0]") == 1)
        {
            System5Lock[0].onClick.RemoveAllListeners();
            System5Lock[0].onClick.AddListener(delegate { System5Lock[0].GetComponent<DigestiveSystem>().ScanButton(); });
            PlayerPrefs.SetInt("System5Lock[0]", 1);
        }
        else if (PlayerPrefs.GetInt("System5Lock[0]") == 0)
        {
            System5Lock[0].onClick.AddListener(delegate { GameManager.inst.ScanLock(); });
        }
        if (CheckUnlock == 22 || PlayerPrefs.GetInt("System5Lock[1]") == 1)
        {
            System5Lock[1].onClick.RemoveAllListeners();
            System5Lock[1].onClick.AddListener(delegate { System5Lock[1].GetComponent<DigestiveSystem>().ScanButton(); });
            PlayerPrefs.SetInt("System5Lock[1]", 1);
        }
        else if (PlayerPrefs.GetInt("System5Lock[1]") == 0)
        {
            System5Lock[1].onClick.AddListener(delegate { GameManager.inst.ScanLock(); });
        }
        if (CheckUnlock == 23 || PlayerPrefs.GetInt("System5Lock[2]") == 1)
        {
            System5Lock[2].onClick.RemoveAllListeners();
            System5Lock[2].onClick.AddListener(delegate { System5Lock[2].GetComponent<DigestiveSystem>().ScanButton(); });
            PlayerPrefs.SetInt("System5Lock[2]", 1);
        }
        else if (PlayerPrefs.GetInt("System5Lock[2]") == 0)
        {
            System5Lock[2].onClick.AddListener(delegate { GameManager.inst.ScanLock(); });
        }
        if (CheckUnlock == 24 || PlayerPrefs.GetInt("System5Lock[3]") == 1)
        {
            System5Lock[3].onClick.RemoveAllListeners();
            System5Lock[3].onClick.AddListener(delegate { System5Lock[3].GetComponent<DigestiveSystem>().ScanButton(); });
            PlayerPrefs.SetInt("System5Lock[3]", 1);
        }
        else if (PlayerPrefs.GetInt("System5Lock[3]") == 0)
        {
            System5Lock[3].onClick.AddListener(delegate { GameManager.inst.ScanLock(); });
        }

        // Indices 25 to 30 map to System6Lock slots 0 to 5, scanned through ReproductiveSystem;
        // unlockNumber(27) gives 27 - 25 = 2 and unlocks System6Lock[2].
        if (CheckUnlock == 25 || PlayerPrefs.GetInt("System6Lock[0]") == 1)
        {
            System6Lock[0].onClick.RemoveAllListeners();
            System6Lock[0].onClick.AddListener(delegate { System6Lock[0].GetComponent<ReproductiveSystem>().ScanButton(); });
            PlayerPrefs.SetInt("System6Lock[0]", 1);
        }
        else if (PlayerPrefs.GetInt("System6Lock[0]") == 0)
        {
            System6Lock[0].onClick.AddListener(delegate { GameManager.inst.ScanLock(); });
        }
        if (CheckUnlock == 26 || PlayerPrefs.GetInt("System6Lock[1]") == 1)
        {
            System6Lock[1].onClick.RemoveAllListeners();
            System6Lock[1].onClick.AddListener(delegate { System6Lock[1].GetComponent<ReproductiveSystem>().ScanButton(); });
            PlayerPrefs.SetInt("System6Lock[1]", 1);
        }
        else if (PlayerPrefs.GetInt("System6Lock[1]") == 0)
        {
            System6Lock[1].onClick.AddListener(delegate { GameManager.inst.ScanLock(); });
        }
        if (CheckUnlock == 27 || PlayerPrefs.GetInt("System6Lock[2]") == 1)
        {
            System6Lock[2].onClick.RemoveAllListeners();
            System6Lock[2].onClick.AddListener(delegate { System6Lock[2].GetComponent<ReproductiveSystem>().ScanButton(); });
            PlayerPrefs.SetInt("System6Lock[2]", 1);
        }
        else if (PlayerPrefs.GetInt("System6Lock[2]") == 0)
        {
            System6Lock[2].onClick.AddListener(delegate { GameManager.inst.ScanLock(); });
        }
        if (CheckUnlock == 28 || PlayerPrefs.GetInt("System6Lock[3]") == 1)
        {
            System6Lock[3].onClick.RemoveAllListeners();
            System6Lock[3].onClick.AddListener(delegate { System6Lock[3].GetComponent<ReproductiveSystem>().ScanButton(); });
            PlayerPrefs.SetInt("System6Lock[3]", 1);
        }
        else if (PlayerPrefs.GetInt("System6Lock[3]") == 0)
        {
            System6Lock[3].onClick.AddListener(delegate { GameManager.inst.ScanLock(); });
        }
        if (CheckUnlock == 29 || PlayerPrefs.GetInt("System6Lock[4]") == 1)
        {
            System6Lock[4].onClick.RemoveAllListeners();
            System6Lock[4].onClick.AddListener(delegate { System6Lock[4].GetComponent<ReproductiveSystem>().ScanButton(); });
            PlayerPrefs.SetInt("System6Lock[4]", 1);
        }
        else if (PlayerPrefs.GetInt("System6Lock[4]") == 0)
        {
            System6Lock[4].onClick.AddListener(delegate { GameManager.inst.ScanLock(); });
        }
        if (CheckUnlock == 30 || PlayerPrefs.GetInt("System6Lock[5]") == 1)
        {
            System6Lock[5].onClick.RemoveAllListeners();
            System6Lock[5].onClick.AddListener(delegate { System6Lock[5].GetComponent<ReproductiveSystem>().ScanButton(); });
            PlayerPrefs.SetInt("System6Lock[5]", 1);
        }
        else if (PlayerPrefs.GetInt("System6Lock[5]") == 0)
        {
            System6Lock[5].onClick.AddListener(delegate { GameManager.inst.ScanLock(); });
        }

        // Indices 31 to 34 map to System7Lock slots 0 to 3, scanned through NervousSystem.
        if (CheckUnlock == 31 || PlayerPrefs.GetInt("System7Lock[0]") == 1)
        {
            System7Lock[0].onClick.RemoveAllListeners();
            System7Lock[0].onClick.AddListener(delegate { System7Lock[0].GetComponent<NervousSystem>().ScanButton(); });
            PlayerPrefs.SetInt("System7Lock[0]", 1);
        }
        else if (PlayerPrefs.GetInt("System7Lock[0]") == 0)
        {
            System7Lock[0].onClick.AddListener(delegate { GameManager.inst.ScanLock(); });
        }
        if (CheckUnlock == 32 || PlayerPrefs.GetInt("System7Lock[1]") == 1)
        {
            System7Lock[1].onClick.RemoveAllListeners();
            System7Lock[1].onClick.AddListener(delegate { System7Lock[1].GetComponent<NervousSystem>().ScanButton(); });
            PlayerPrefs.SetInt("System7Lock[1]", 1);
        }
        else if (PlayerPrefs.GetInt("System7Lock[1]") == 0)
        {
            System7Lock[1].onClick.AddListener(delegate { GameManager.inst.ScanLock(); });
        }
        if (CheckUnlock == 33 || PlayerPrefs.GetInt("System7Lock[2]") == 1)
        {
            System7Lock[2].onClick.RemoveAllListeners();
            System7Lock[2].onClick.AddListener(delegate { System7Lock[2].GetComponent<NervousSystem>().ScanButton(); });
            PlayerPrefs.SetInt("System7Lock[2]", 1);
        }
        else if (PlayerPrefs.GetInt("System7Lock[2]") == 0)
        {
            System7Lock[2].onClick.AddListener(delegate { GameManager.inst.ScanLock(); });
        }
        if (CheckUnlock == 34 || PlayerPrefs.GetInt("System7Lock[3]") == 1)
        {
            System7Lock[3].onClick.RemoveAllListeners();
            System7Lock[3].onClick.AddListener(delegate { System7Lock[3].GetComponent<NervousSystem>().ScanButton(); });
            PlayerPrefs.SetInt("System7Lock[3]", 1);
        }
        else if (PlayerPrefs.GetInt("System7Lock[3]") == 0)
        {
            System7Lock[3].onClick.AddListener(delegate { GameManager.inst.ScanLock(); });
        }

        // Indices 35 to 37 map to System8Lock slots 0 to 2, scanned through UrinarySystem; 37 is
        // the highest index any call can unlock.
        if (CheckUnlock == 35 || PlayerPrefs.GetInt("System8Lock[0]") == 1)
        {
            System8Lock[0].onClick.RemoveAllListeners();
            System8Lock[0].onClick.AddListener(delegate { System8Lock[0].GetComponent<UrinarySystem>().ScanButton(); });
            PlayerPrefs.SetInt("System8Lock[0]", 1);
        }
        else if (PlayerPrefs.GetInt("System8Lock[0]") == 0)
        {
            System8Lock[0].onClick.AddListener(delegate { GameManager.inst.ScanLock(); });
        }
        if (CheckUnlock == 36 || PlayerPrefs.GetInt("System8Lock[1]") == 1)
        {
            System8Lock[1].onClick.RemoveAllListeners();
            System8Lock[1].onClick.AddListener(delegate { System8Lock[1].GetComponent<UrinarySystem>().ScanButton(); });
            PlayerPrefs.SetInt("System8Lock[1]", 1);
        }
        else if (PlayerPrefs.GetInt("System8Lock[1]") == 0)
        {
            System8Lock[1].onClick.AddListener(delegate { GameManager.inst.ScanLock(); });
        }
        if (CheckUnlock == 37 || PlayerPrefs.GetInt("System8Lock[2]") == 1)
        {
            System8Lock[2].onClick.RemoveAllListeners();
            System8Lock[2].onClick.AddListener(delegate { System8Lock[2].GetComponent<UrinarySystem>().ScanButton(); });
            PlayerPrefs.SetInt("System8Lock[2]", 1);
        }
        else if (PlayerPrefs.GetInt("System8Lock[2]") == 0)
        {
            // Final locked fallback; once this block has run, every one of the 38 buttons has been
            // considered, in the fixed order of the arrays.
            System8Lock[2].onClick.AddListener(delegate { GameManager.inst.ScanLock(); });
        }

    }
    public GameObject scanlockPopUp;

    /// <summary>
    /// Buttons for flat indices 0 to 4; slot i pairs with the PlayerPrefs key System1Lock[i] and
    /// needs a SkeletonSystem component.
    /// </summary>
    public Button[] System1Lock;
    /// <summary>
    /// Buttons for flat indices 5 to 12, each needing a MuscularSystem component.
    /// </summary>
    public Button[] System2Lock;
    /// <summary>
    /// Buttons for flat indices 13 to 15, each needing a CardioSystem component.
    /// </summary>
    public Button[] System3Lock;
    /// <summary>
    /// Buttons for flat indices 16 to 20, each needing a RespiratorySystem component.
    /// </summary>
    public Button[] System4Lock;
    /// <summary>
    /// Buttons for flat indices 21 to 24, each needing a DigestiveSystem component.
    /// </summary>
    public Button[] System5Lock;
    /// <summary>
    /// Buttons for flat indices 25 to 30, each needing a ReproductiveSystem component.
    /// </summary>
    public Button[] System6Lock;
    /// <summary>
    /// Buttons for flat indices 31 to 34, each needing a NervousSystem component.
    /// </summary>
    public Button[] System7Lock;
    /// <summary>
    /// Buttons for flat indices 35 to 37, each needing a UrinarySystem component; slot i pairs with
    /// the key System8Lock[i].
    /// </summary>
    public Button[] System8Lock;
}
