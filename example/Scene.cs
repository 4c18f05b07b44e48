// The host's part of the scene: the objects that the scripts look up, under the names they use,
// wired as the Unity scene would wire them. No scene file exists; this builds it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Example
{
    /// <summary>One body system: its panel, its buttons and the part names each level passes to GameObject.Find.</summary>
    public record SystemRow(string Prefix, string Panel, string GamePlay, string Button, string LockedButton,
        string Click, string BuyPanel, string LastNext, string[][] Levels);

    public partial class Game
    {
        /// <summary>
        /// Every part is put on this layer, and each ScanL component gets a mask holding only this
        /// layer's bit: 1 &lt;&lt; 8 = 256.
        /// </summary>
        public const int PartsLayer = 8;

        /// <summary>
        /// Row order matters: row s fills UnlockLock's field System(s+1)Lock, so Skeleton gets
        /// System1Lock and Urinary gets System8Lock, and levels are numbered across rows in this
        /// order. The rows hold 5, 8, 3, 5, 4, 6, 4 and 3 levels, 38 in all, so the running level
        /// number goes from 0 to 37. Skeleton is the only row without a locked button and a buy
        /// panel. Inside a level, the name at index i becomes a part placed at x = 10 * i.
        /// </summary>
        public static readonly SystemRow[] Systems =
        {
            new("Skeleton", "Skeleton System Panel", "SkeletonGamePlay", "skeleton", null, "SkeletonClick", null, "LastNextLevel", new[]
            {
                new[] { "ribs", "pelvis", "ulna-1-2", "sternum 2", "tibia-1-2", "humerus-1-2", "femur-1-2", "lumbarvertebrae 2" },
                new[] { "ribs", "scapula", "thoracicvertebrae", "femur", "humerus", "lumbarvertebrae", "pelvis", "tibia", "cervicalvertebrae" },
                new[] { "frontal_bone", "zygomatic", "temporal", "parietal_bone", "mandible", "nasal_bone", "sphenoid_bone", "maxilla", "cervicalvertebrae" },
                new[] { "tibia", "phalangesfoot", "ulna", "fibula", "pelvis", "radius", "humerus", "phalangeshand", "scapula", "metarcarpals", "femur", "clavicle" },
                new[] { "pelvis", "ribs", "lumbarvertebrae", "manubrium", "sternum", "cervicalvertebrae" },
            }),
            new("Muscular", "Mascular System Panel", "Muscular GamePlay", "masc1", "masc", "MascularClick", "Mascular_Buy_Panel", "LastNextLevel2", new[]
            {
                new[] { "deltoid", "pectoralis-major", "biceps-brachii", "rectus-abdominus", "external-oblique", "sternicleidomastoid", "adductor-longus", "satorius", "rectus-femoris", "tibialis-anterior" },
                new[] { "adductor", "biceps-femoris", "deltoid", "gastrocnemius", "infraspinatus-fascia", "latissimus-dorsi", "semitendinosus", "gluteus-maximus", "triceps-brachii", "trapezius" },
                new[] { "buccinator", "depressor-anguli-oris", "frontalis", "masseter", "occipitalis", "orbiculus-oculi", "orbiculus-oris", "risorious", "sternicleidomastoid", "temporal-muscle", "thyrohyoid", "trapezius", "zygomaticus-major" },
                new[] { "biceps-brachii", "brachialis", "deltoid", "dorsal-interossei", "extensor-carpi-radialis-longus", "extensor-digitorum-communis", "extensor-carpi-ulnaris", "extensor-carpi-radialis-brevis", "extensor-digiti-minimi", "triceps-brachii" },
                new[] { "deltoid", "external-oblique", "pectoralis-major", "rectus-abdominus", "serratus-anterior" },
                new[] { "deltoid", "external-oblique", "fascia-thoracolumbalis", "infraspinatus", "internal-oblique", "latissimus-dorsi", "teres-major", "trapezius" },
                new[] { "adductor-longus", "extensor-digitorum", "gastrocnemius", "gracilis", "peroneus-longus", "rectus-femoris", "satorius", "tibialis-anterior", "vastus-medialis", "vastus-lateralis" },
                new[] { "adductor", "biceps-femoris", "gastrocnemius", "gluteus-maximus", "gluteus-medius", "semimembranosus", "semitendinosus" },
            }),
            new("Cardio", "Cardio System Panel", "CardioGamePlay", "card1", "card", "CardioClick", "Cardio_Buy_Panel", "LastNextLevel3", new[]
            {
                new[] { "heart", "right-atrium", "left-atrium", "right-ventricle", "left-ventricle", "aorta", "pulmonary-artery", "superior-vena-cava", "inferior-vena-cava" },
                new[] { "common-carotid-arteries", "external-carotid-artery", "internal-carotid-artery", "superficial-temporal-artery" },
                new[] { "aorta", "common-carotid-arteries", "common-iliac-artery", "descending-aorta", "external-iliac-artery", "external-iliac-vein", "heart", "inferior-vena-cava", "left-brachiocephalic", "pulmonary-artery", "right-brachiocephalic", "subclavian", "subclavian-vein" },
            }),
            new("Respiratory", "Respiratory System Panel", "RespiratoryGamePlay", "resp1", "resp", "RespiratoryClick", "Respiratory_Buy_Panel", "LastNextLevel4", new[]
            {
                new[] { "bronchioles", "bronchus", "diaphragm", "sinus-sphenodalis", "larynx", "sinus-frontalis", "vertebrate-trachea", "inferior-lobe", "middle-lobe", "superior-lobe" },
                new[] { "bronchioles", "bronchus", "larynx", "vertebrate-trachea" },
                new[] { "inferior-nasal-concha", "laryngopharynx", "middle-nasal-concha", "nasal-cavity", "nasopharynx", "oropharynx", "sinus-frontalis", "sinus-sphenodalis", "superior-nasal-concha", "tongue" },
                new[] { "ethmoid-sinus", "frontal-sinus", "maxillary-sinus", "sphenoid-sinus" },
                new[] { "alveolar-sacs", "alveoli", "capillary-beds", "pulmonary-artery", "pulmonary-vein", "bronchioles" },
            }),
            new("Digestive", "Digestive System Panel", "DigestiveGamePlay", "dig1", "dig", "DigestiveClick", "Digestive_Buy_Panel", "LastNextLevel5", new[]
            {
                new[] { "ascending-colon", "cecum", "descending-colon", "esophagus", "gall-bladder", "ileum", "jejunum", "liver", "rectum", "sigmond-colon", "spleen", "stomach", "transverse-colon" },
                new[] { "common-bile-duct", "cystic-duct", "duodenum", "falciform-ligament", "gall-bladder", "hepatic-duct", "left-liver-lobe", "pancreas", "pancreatic-duct", "right-liver-lobe" },
                new[] { "pyloric-spinchter", "pylorus", "rugae", "duodenum", "cardiac-spinchter", "body", "esophagus" },
                new[] { "common-bile-duct", "common-hepatic-duct", "cystic-duct", "gall-bladder", "left-hepatic-duct", "right-hepatic-duct" },
            }),
            new("Reproductive", "Reproductive System Panel", "ReproductiveGamePlay", "rep1", "rep", "ReproductiveClick", "Reproductive_Buy_Panel", "LastNextLevel6", new[]
            {
                new[] { "bladder", "epididymis", "prostate-gland", "seminal-vesicles", "testis", "vas-deferens" },
                new[] { "corpus-cavernosum", "glans-penis", "scrotum" },
                new[] { "fallopian-tube", "ovary", "pubic-bone", "rectum", "ureter", "urinary-bladder", "uterus" },
                new[] { "cervix", "fallopian-tube", "ovarian-ligament", "ovary", "uterus", "vagina" },
                new[] { "acrosome", "axonome", "mitochondria", "nucleus" },
                new[] { "corona-radiata", "egg-cytoplasm", "zona-pellucida" },
            }),
            new("Nervous", "Nervous System Panel", "NervousGamePlay", "ner1", "ner", "NervousClick", "Nervous_Buy_Panel", "LastNextLevel8", new[]
            {
                new[] { "cerebellum", "corpus-callosum", "frontal-lobe", "hypothalamus", "medulla-oblongata", "occipital-lobe", "pareital-lobe", "pons", "spinal-cord", "temporal-lobe", "thalamus" },
                new[] { "cerebrum", "cerebellum", "cervical", "lumbar", "sacral", "thoracic" },
                new[] { "disc-annulus", "gray-matter", "spinal-nerve" },
                new[] { "axon", "axon-terminals", "dendrite", "myelin-sheath", "nucleus" },
            }),
            new("Urinary", "Urinary System Panel", "UrinaryGamePlay", "uri1", "uri", "UrinaryClick", "Urinary_Buy_Panel", "LastNextLevel7", new[]
            {
                new[] { "kidney", "renal-pelvis", "ureter", "urethra", "urinary-bladder" },
                new[] { "kidney", "renal-pelvis", "ureter", "urethra", "urinary-bladder" },
                new[] { "calyx", "cortex", "medulla", "renal-pelvis", "ureter" },
            }),
        };

        /// <summary>
        /// Every object made through Panel, in creation order; Show filters this list by active
        /// state and by the "Popup" name suffix.
        /// </summary>
        readonly List<GameObject> panels = new List<GameObject>();
        /// <summary>
        /// One Sprite per name, so every component asking for the same name shares one instance.
        /// </summary>
        readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();

        /// <summary>Builds the scene as Unity would find it before it loads: nothing has run yet.</summary>
        void Build()
        {
            // The camera sits at z -10, in front of the parts at z 0 and the scopes at z -1.
            var camera = new GameObject("Main Camera") { tag = "MainCamera" };
            camera.AddComponent<Camera>();
            camera.transform.position = new Vector3(0, 0, -10);

            // All manager components share one object; only those that later receive listeners or
            // fields are kept in variables.
            var gameManagerObject = new GameObject("GameManager");
            var gm = gameManagerObject.AddComponent<GameManager>();
            var unlock = gameManagerObject.AddComponent<UnlockLock>();
            var fb = gameManagerObject.AddComponent<FBLogin>();
            var buy = gameManagerObject.AddComponent<buyPanel>();
            gameManagerObject.AddComponent<DecisionName.DecisionMaking>();
            gameManagerObject.AddComponent<Startup>();
            gameManagerObject.AddComponent<controlLocalize>();
            var inapp = gameManagerObject.AddComponent<inapp.inappsystem>();

            // Canvas/Panel is the Root that Game's commands walk, so every player-visible object
            // is built under it.
            var canvas = new GameObject("Canvas");
            var panel = Child(canvas, "Panel");
            var bar3 = Panel(panel, "Bar3");
            // Of the seven bar buttons, only Restore starts inactive.
            var buttons = new[] { "Home", "Levels", "Info", "Login", "Logout", "BuyFull", "Restore" }
                .ToDictionary(n => n, n => Button(bar3, n, active: n == "Restore"));
            var title = Child(bar3, "Title2", typeof(Image));
            var anatomyText = Child(bar3, "AnatomyText");
            var underTitle = Child(panel, "TitleUnderTheName", typeof(Image));
            var bar2 = Panel(panel, "Bar2 (1)");
            var main = Panel(panel, "MainScreenPanel");
            // The lock popup starts hidden; it is handed to GameManager as scanLockImage, to
            // UnlockLock as scanlockPopUp, and gets its own Close button below.
            var lockPopup = Panel(panel, "ScanLockPopup", active: false);
            // Method groups convert to UnityAction only for parameterless void methods, which
            // binds each target's signature here.
            Wire(buttons["Home"], gm.HomeButton);
            Wire(buttons["Levels"], gm.LevelButton);
            Wire(buttons["Info"], gm.Info);
            Wire(buttons["Login"], fb.FBLogins);
            Wire(buttons["Logout"], fb.FBLogout);
            Wire(Button(main, "deneme"), gm.deneme);
            Wire(Button(main, "Like"), gm.FBLike);
            Wire(Button(main, "CrossPromotion"), gm.CrossPromotion);
            Wire(Button(main, "NewLevelLink"), fb.FBnewLevelLink);

            // systemPanels and locks gain one entry per row in Systems order; levelNumber is
            // shared by reference so numbering continues across rows.
            var systemPanels = new List<GameObject>();
            var locks = new List<Button[]>();
            int levelNumber = 0;
            foreach (var row in Systems)
            {
                var systemPanel = Panel(panel, row.Panel, active: false);
                systemPanels.Add(systemPanel);
                // An open row wires its button straight to GameManager's click method. A locked
                // row shows a locked button that opens its buy panel and keeps the real button
                // hidden.
                if (row.LockedButton == null)
                    Wire(Button(main, row.Button), Method(gm, row.Click));
                else
                {
                    var buyPanelObject = Panel(panel, row.BuyPanel, active: false);
                    Wire(Button(buyPanelObject, "Close"), buy.CloseButton);
                    // The buy method name is derived from the panel name: "Mascular_Buy_Panel"
                    // splits to "Mascular", is renamed to "Muscular" and gives "buyMuscularPanel";
                    // "Cardio_Buy_Panel" gives "buyCardioPanel".
                    Wire(Button(main, row.LockedButton), Method(buy, "buy" + row.BuyPanel.Split('_')[0].Replace("Mascular", "Muscular") + "Panel"));
                    Wire(Button(main, row.Button, active: false), Method(gm, row.Click));
                }
                // BuildLevels advances levelNumber by the row's level count, so the next row's
                // first level continues the count.
                locks.Add(BuildLevels(row, systemPanel, bar2, gm, unlock, fb, ref levelNumber));
            }
            // An extra hidden button, outside the row table, also opens the respiratory buy panel.
            var respCopy = Button(main, "resp (1)", active: false);
            Wire(respCopy, buy.buyRespiratoryPanel);
            // Transform.Find gets the Respiratory row's locked "resp" button made above, which
            // already opens its buy panel; inapp.resp is added as its second listener and runs
            // after it.
            Wire(main.transform.Find("resp").GetComponent<Button>(), inapp.resp);
            // This looks up the Skeleton panel by its name in the row table, so that name and this
            // lookup must match.
            Wire(Button(panel.transform.Find("Skeleton System Panel").gameObject, "level2"), gm.level2);

            // The ScanLock gets the system panels in Systems order.
            var scanLock = lockPopup.AddComponent<ScanLock>();
            scanLock.subCardsCategory = systemPanels.ToArray();
            var close = Button(lockPopup, "Close");
            // Close hides the popup first and then calls TurnOffLock(0); listeners run in the
            // order they were added.
            Wire(close, () => lockPopup.SetActive(false));
            Wire(close, () => scanLock.TurnOffLock(0));

            // Values are matched to GameManager's public fields by name, and GameObjects are
            // turned into components where a field wants one. Bar1Sprites holds nine sprites,
            // Bar1Title0 to Bar1Title8, while titleUnderTheNameSprites holds eight, numbered 1 to
            // 8. Each system panel is also offered under its name without spaces, such as
            // "SkeletonSystemPanel". ToDictionary throws on a duplicate key, so no panel name may
            // collide with the fixed keys.
            Assign(gm, new Dictionary<string, object>
            {
                ["Bar1Title"] = title, ["titleUnderTheName"] = underTitle, ["MainScreenPanel"] = main, ["Bar2"] = bar2,
                ["fbButton"] = buttons["Login"].gameObject, ["fbButton1"] = buttons["Logout"].gameObject,
                ["buyFullButton"] = buttons["BuyFull"].gameObject, ["homeButton"] = buttons["Home"].gameObject,
                ["levelLogo"] = buttons["Levels"].gameObject, ["info"] = buttons["Info"].gameObject,
                ["anatomyText"] = anatomyText, ["scanLockImage"] = lockPopup, ["Systems"] = systemPanels.ToArray(),
                ["ScanUnlockedSprite"] = Sprite("ScanUnlocked"), ["inst1"] = unlock,
                ["Bar1Sprites"] = Enumerable.Range(0, 9).Select(i => Sprite("Bar1Title" + i)).ToArray(),
                ["titleUnderTheNameSprites"] = Enumerable.Range(1, 8).Select(i => Sprite("TitleUnderTheName" + i)).ToArray(),
            }.Concat(systemPanels.Select(p => new KeyValuePair<string, object>(p.name.Replace(" ", ""), p)))
             .ToDictionary(p => p.Key, p => p.Value));
            unlock.scanlockPopUp = lockPopup;
            // UnlockLock must declare public fields System1Lock up to System(N)Lock for N rows;
            // locks[0] goes to System1Lock.
            for (int s = 0; s < locks.Count; s++)
                typeof(UnlockLock).GetField("System" + (s + 1) + "Lock").SetValue(unlock, locks[s]);
        }

        /// <summary>The system's levels under its gameplay child, and their buttons in a level list; returns the scan buttons.</summary>
        Button[] BuildLevels(SystemRow row, GameObject systemPanel, GameObject bar2, GameManager gm, UnlockLock unlock, FBLogin fb, ref int levelNumber)
        {
            // The component type comes from the row prefix, such as "SkeletonSystem", found by its
            // assembly-qualified name.
            var list = Child(systemPanel, "LevelList");
            var gamePlay = Child(systemPanel, row.GamePlay);
            var systemType = Type.GetType(row.Prefix + "System, Assembly-CSharp");
            var scanButtons = new List<Button>();
            // n counts levels from 1 inside the row, while k is the 0-based level number across
            // all rows; Muscular level 1 gets k = 5 because Skeleton holds levels 0 to 4.
            for (int n = 1; n <= row.Levels.Length; n++)
            {
                // k is declared inside the loop, so the Scan button's lambda below captures this
                // level's number and not the final count.
                int k = levelNumber++;
                // Each level and its loading page start hidden; Show reads the loading page's
                // "Slider" child to print progress.
                var level = Panel(gamePlay, "Level " + n, active: false);
                var loading = Panel(level, "LoadingPage", active: false);
                var slider = Child(loading, "Slider", typeof(Slider)).GetComponent<Slider>();
                var touchButton = Button(list, "Touch " + n);
                var scanButton = Button(list, "Scan " + n);
                // Each scan button starts with the ScanLocked sprite and is collected for this
                // row's UnlockLock field.
                scanButton.gameObject.AddComponent<Image>().sprite = Sprite("ScanLocked");
                scanButtons.Add(scanButton);
                var touchScreen = Panel(level, "TouchGameScreen", active: false);
                var scanScreen = Panel(level, "ScanGameScreen", active: false);
                var scanImage = Child(scanScreen, "ScanImage");
                var scope = Child(scanScreen, "Scope", typeof(BoxCollider));
                // The scope starts at x -50, left of the first part at x 0, and at z -1.
                scope.transform.position = new Vector3(-50, 0, -1);
                // Parts from both screens go into one list, touch parts first, so it holds twice
                // the level's name count.
                var parts = new List<GameObject>();

                // Two instances of the row's system component, one on each level button,
                // configured alike except for their GamePlay screen.
                var touchSystem = (MonoBehaviour)Add(touchButton.gameObject, systemType);
                var scanSystem = (MonoBehaviour)Add(scanButton.gameObject, systemType);
                // A question generator type for each row and level, such as
                // "SkeletonGenerateQuestionL1".
                var genType = Type.GetType(row.Prefix + "GenerateQuestionL" + n + ", Assembly-CSharp");
                // The same layout is built twice, for the touch screen and the scan screen; only
                // the body parts child name and the scan flag differ.
                foreach (var (screen, system, body, scan) in new[] { (touchScreen, touchSystem, "Body Parts", false), (scanScreen, scanSystem, "Body Parts_Scan", true) })
                {
                    var bodyParts = Child(screen, body);
                    for (int i = 0; i < row.Levels[n - 1].Length; i++)
                        parts.Add(Part(bodyParts, row.Levels[n - 1][i], i));
                    // Children made with a Slider or Text component are converted by Assign to
                    // that component when the generator's field asks for one.
                    var complete = Panel(screen, "Level Complete panel", active: false);
                    var named = new Dictionary<string, object>
                    {
                        ["sliderQuestion"] = Child(screen, "QuestionSlider", typeof(Slider)), ["question"] = Child(screen, "Question", typeof(Text)),
                        ["correctText"] = Child(screen, "CorrectCount", typeof(Text)), ["incorrectText"] = Child(screen, "IncorrectCount", typeof(Text)),
                        ["correctPopup"] = Panel(screen, "CorrectPopup", active: false), ["incorrectPopup"] = Panel(screen, "IncorrectPopup", active: false),
                        ["timeupPopup"] = Panel(screen, "TimeUpPopup", active: false), ["levelCompletePanel"] = complete,
                        ["yourScore"] = Child(complete, "Score", typeof(Text)), ["correctScore"] = Child(complete, "Correct", typeof(Text)),
                        ["incorrectScore"] = Child(complete, "Incorrect", typeof(Text)), ["performanceScore"] = Child(complete, "Performance", typeof(Text)),
                        ["touchButton"] = touchButton.gameObject, ["scanButton"] = scanButton.gameObject, ["bodyParts"] = bodyParts,
                        ["bar2BelowInHierarchy"] = Panel(screen, "Bar2", active: false), ["bar1underGameScene"] = Child(screen, "Bar1"),
                        ["scanImage"] = scanImage, ["scope"] = scope, ["ScanUnlockedSprite"] = Sprite("ScanUnlocked"),
                    };
                    // The generator sits on the screen itself and receives every named object that
                    // matches one of its public fields.
                    Assign(Add(screen, genType), named);
                    bool last = n == row.Levels.Length;
                    // Only a row's last level calls the row's own method, such as "LastNextLevel8"
                    // for Nervous; the others call NextLevel.
                    Wire(Button(complete, "Next"), Method(gm, last ? row.LastNext : "NextLevel"));
                    var replay = Button(complete, "Replay");
                    // Replay first calls Reload with the level object on the screen's own system
                    // instance, then restarts that screen's mode through TouchButton or
                    // ScanButton.
                    Wire(replay, () => systemType.GetMethod("Reload").Invoke(system, new object[] { level }));
                    Wire(replay, Method(system, scan ? "ScanButton" : "TouchButton"));
                    Wire(Button(complete, "Share"), fb.ShareOnFB);
                    if (scan)
                    {
                        // The scanner goes on the scope with the screen's counters and correct
                        // popup, and a mask that sees only the parts layer.
                        var scanner = Add(scope, Type.GetType(row.Prefix + "ScanL" + n + ", Assembly-CSharp"));
                        Assign(scanner, new Dictionary<string, object> { ["correctText"] = named["correctText"], ["incorrectText"] = named["incorrectText"], ["correctPopup"] = named["correctPopup"], ["scope"] = (LayerMask)(1 << PartsLayer) });
                    }
                    else
                    {
                        // The touch screen's completion panel gets a Scan button that unlocks
                        // level k first and then starts the scan mode.
                        var scanFromPanel = Button(complete, "Scan");
                        Wire(scanFromPanel, () => unlock.unlockNumber(k));
                        Wire(scanFromPanel, Method(scanSystem, "ScanButton"));
                    }
                }
                Wire(touchButton, Method(touchSystem, "TouchButton"));
                foreach (var system in new[] { touchSystem, scanSystem })
                {
                    // With the row prefix, a field such as "SkeletonLevel" takes the value under
                    // "Level"; fields without the prefix match directly.
                    Assign(system, new Dictionary<string, object>
                    {
                        ["slider"] = slider, ["Level"] = level, ["LoadingScreen"] = loading, ["bar2"] = bar2, ["LevelInfo"] = systemPanel,
                        ["GamePlay"] = system == touchSystem ? touchScreen : scanScreen, ["scanImage"] = scanImage, ["ScanHandle"] = scope,
                        ["touchgameScene"] = touchScreen, ["scanGameScene"] = scanScreen, ["scanButton"] = scanButton.gameObject,
                        ["touchButton"] = touchButton.gameObject, ["Parts"] = parts.ToArray(),
                    }, row.Prefix);
                    // Both system components end up disabled once every field is set.
                    system.enabled = false;
                }
            }
            return scanButtons.ToArray();
        }

        GameObject Part(GameObject parent, string name, int index)
        {
            // Components are added in the listed order; every part has a sprite renderer,
            // animator, audio source and collider.
            var part = Child(parent, name, typeof(SpriteRenderer), typeof(Animator), typeof(AudioSource), typeof(BoxCollider));
            // Every part starts tagged "Incorrect"; Show reports parts whose tag later reads
            // "Correct".
            part.tag = "Incorrect";
            part.layer = PartsLayer;
            // With x = 10 * index and an 8-wide collider centred on it, part 0 spans -4..4 and
            // part 1 spans 6..14, leaving a 2-unit gap.
            part.transform.position = new Vector3(10 * index, 0, 0);
            part.GetComponent<BoxCollider>().size = new Vector3(8, 8, 1);
            return part;
        }

        static GameObject Child(GameObject parent, string name, params Type[] components)
        {
            var child = new GameObject(name);
            // Parented first, so components are added to an object already inside its hierarchy.
            child.transform.SetParent(parent.transform);
            foreach (var type in components) Add(child, type);
            return child;
        }

        /// <summary>
        /// Reflection calls the generic AddComponent&lt;T&gt; with a type known only at run time.
        /// </summary>
        static Component Add(GameObject target, Type type) =>
            (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(target, null);

        GameObject Panel(GameObject parent, string name, bool active = true)
        {
            var panel = Child(parent, name);
            // Records every panel so that Show can list panels and popups without searching the
            // scene.
            panel.SetActive(active);
            panels.Add(panel);
            return panel;
        }

        static Button Button(GameObject parent, string name, bool active = true)
        {
            var button = Child(parent, name, typeof(Button));
            button.SetActive(active);
            return button.GetComponent<Button>();
        }

        /// <summary>
        /// Creates and caches a Sprite on first request; later calls return the same one.
        /// </summary>
        Sprite Sprite(string name) => sprites.TryGetValue(name, out var s) ? s : sprites[name] = new Sprite { name = name };

        /// <summary>
        /// Listeners accumulate, so a button wired twice runs both actions in the order they were
        /// added.
        /// </summary>
        static void Wire(Button button, UnityAction action) => button.onClick.AddListener(action);

        /// <summary>
        /// Binds an instance method by name to a UnityAction; the named method must be
        /// parameterless and return void.
        /// </summary>
        static UnityAction Method(object target, string name) => (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), target, name);

        /// <summary>Sets the component's public fields from the values named after them, as the scene's inspector did;
        /// a field named after the system ("SkeletonLevel") takes the value of the rest of its name ("Level").</summary>
        static void Assign(object component, IDictionary<string, object> values, string prefix = "")
        {
            foreach (var field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                // The prefix is stripped, ignoring case, only when it is non-empty and shorter
                // than the field name; with "Skeleton", "SkeletonLevel" becomes "Level", while
                // "slider" and "skeleton" stay as they are.
                var key = field.Name.Length > prefix.Length && field.Name.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) && prefix != ""
                    ? field.Name.Substring(prefix.Length) : field.Name;
                // Fields with no matching key keep their current value.
                if (!values.TryGetValue(key, out var value)) continue;
                // A GameObject given to a component-typed field is replaced by that object's
                // component of the field's type, found through generic GetComponent.
                if (value is GameObject g && typeof(Component).IsAssignableFrom(field.FieldType))
                    value = typeof(GameObject).GetMethod("GetComponent").MakeGenericMethod(field.FieldType).Invoke(g, null);
                field.SetValue(component, value);
            }
        }
    }
}
