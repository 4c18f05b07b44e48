// The player's side of the host: reads one command a line, hands it to the scene as input and runs frames.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public partial class Game
    {
        /// <summary>
        /// Printed once when Run starts and added to every unknown-command reply, so any verb added
        /// to Execute's switch should also be listed here.
        /// </summary>
        public const string Help = "commands: show | press <button path> | tap <part> | drag <part> | wait <seconds> | escape | quit";

        /// <summary>Builds a new scene, loads it and runs its first frame, as the player would see the game start.</summary>
        public static Game Start()
        {
            // The order follows the summary: the new scene exists before Build creates objects,
            // the scene loads only once every object and listener is in place, and one frame runs
            // before the first command is read.
            EngineHost.NewScene();
            Facebook.Unity.FB.ResetStandIn();
            var game = new Game();
            game.Build();
            EngineHost.LoadScene();
            EngineHost.Frame();
            return game;
        }

        /// <summary>
        /// Looked up by name on every read rather than kept, so it needs Build's Canvas with its
        /// Panel child; Path, Buttons and Show all measure from this object.
        /// </summary>
        GameObject Root => GameObject.Find("Canvas").transform.Find("Panel").gameObject;

        /// <summary>Runs the player's commands until quit, the end of input or Application.Quit.</summary>
        public void Run(TextReader input, TextWriter output)
        {
            output.WriteLine("Anatomic.us Lite. " + Help);
            string line;
            // QuitRequested is tested before the next read, so a quit raised by the previous
            // command ends the loop without taking another line.
            while (!EngineHost.QuitRequested && (line = input.ReadLine()) != null)
            {
                // After trimming, only an exact "quit" stops the loop, and blank lines are skipped
                // with no reply.
                line = line.Trim();
                if (line == "quit") break;
                if (line.Length > 0) output.WriteLine(Execute(line));
            }
            // Printed only when the game itself asked to quit, not after the "quit" command alone
            // or the end of input.
            if (EngineHost.QuitRequested) output.WriteLine("the game quit");
        }

        public string Execute(string line)
        {
            // Only the first space splits the verb from the argument; "press Bar3/Home" gives verb
            // "press" and argument "Bar3/Home", and a verb alone gets an empty argument.
            int space = line.IndexOf(' ');
            string verb = space < 0 ? line : line.Substring(0, space), arg = space < 0 ? "" : line.Substring(space + 1).Trim();
            // Snapshots taken before the command so that only what this command changed is
            // reported at the end.
            string url = EngineHost.LastOpenedUrl, share = Facebook.Unity.FB.LastShare.description, result;
            int errors = EngineHost.Exceptions.Count;
            switch (verb)
            {
                // Show returns directly, so it never reports opened addresses, shares or script
                // errors.
                case "show": return Show();
                case "press": result = Press(arg); break;
                case "tap": result = Tap(arg); break;
                case "drag": result = Drag(arg); break;
                case "escape": EngineHost.KeyDown(KeyCode.Escape); EngineHost.Frame(); result = "escape"; break;
                case "wait":
                    // The invariant culture makes "wait 2.5" parse the same everywhere; text that
                    // is not a number and negative values are refused before any frame runs.
                    if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds) || seconds < 0) return "wait takes seconds, such as: wait 5";
                    // The frame count is seconds divided by FrameSeconds, rounded with
                    // Math.Round's default half-to-even rule; a ratio of 2.5 runs 2 frames, and
                    // "wait 0" runs none.
                    for (int i = 0; i < Math.Round(seconds / EngineHost.FrameSeconds); i++) EngineHost.Frame();
                    result = "waited " + arg + " s";
                    break;
                default: return "unknown command. " + Help;
            }
            // Strings compare by value, so opening the same address again is not reported a second
            // time.
            if (EngineHost.LastOpenedUrl != url) result += "\nopened " + EngineHost.LastOpenedUrl;
            if (Facebook.Unity.FB.LastShare.description != share) result += "\nshared: " + Facebook.Unity.FB.LastShare.description;
            // Skip(errors) keeps only exceptions recorded after the snapshot, each on its own
            // line.
            foreach (var e in EngineHost.Exceptions.Skip(errors)) result += "\nscript error: " + e.GetType().Name + ": " + e.Message;
            return result;
        }

        string Press(string path)
        {
            // A path matches exactly or as a suffix after a slash, so "Home" finds "Bar3/Home";
            // paths are relative to Root.
            var matches = Buttons().Where(b => Path(b.gameObject) == path || Path(b.gameObject).EndsWith("/" + path)).ToList();
            var active = matches.Where(b => b.gameObject.activeInHierarchy).ToList();
            // Checks go from no match, to no match on screen, to more than one on screen; only a
            // single active match is clicked.
            if (matches.Count == 0) return "no button " + path;
            if (active.Count == 0) return "button " + path + " is not on the screen";
            if (active.Count > 1) return "which one? " + string.Join(", ", active.Select(b => Path(b.gameObject)));
            // Invoking onClick runs every listener Build wired to the button, in the order they
            // were added, before one frame runs.
            active[0].onClick.Invoke();
            EngineHost.Frame();
            return "pressed " + Path(active[0].gameObject);
        }

        string Tap(string name)
        {
            var part = GameObject.Find(name);
            // Only objects with a BoxCollider count as parts, which holds for every part Build
            // makes and for the scope.
            if (part == null || part.GetComponent<BoxCollider>() == null) return "no part " + name + " on the screen";
            var at = part.transform.position;
            // Press and release come on separate frames at the part's world x and y, so scripts
            // see them as two steps.
            EngineHost.PointerDown(at.x, at.y); EngineHost.Frame();
            EngineHost.PointerUp(at.x, at.y); EngineHost.Frame();
            return "tapped " + name;
        }

        string Drag(string name)
        {
            var scope = GameObject.Find("Scope");
            var part = GameObject.Find(name);
            // The scope is looked for first, so with neither present the reply names the scope.
            if (scope == null) return "no scope on the screen";
            if (part == null || part.GetComponent<BoxCollider>() == null) return "no part " + name + " on the screen";
            // Down on the scope, move to the part, up on the part: three frames, one for each step
            // of the drag.
            EngineHost.PointerDown(scope.transform.position.x, scope.transform.position.y); EngineHost.Frame();
            EngineHost.PointerMove(part.transform.position.x, part.transform.position.y); EngineHost.Frame();
            EngineHost.PointerUp(part.transform.position.x, part.transform.position.y); EngineHost.Frame();
            return "dragged the scope onto " + name;
        }

        string Show()
        {
            // Every active object under Root, the root included, in depth-first order.
            var active = Objects(Root).Where(g => g.activeInHierarchy).ToList();
            // Panels whose names end in "Popup" are left out here and listed under popups below;
            // each button shows its sprite name in brackets when its Image has one.
            var lines = new List<string>
            {
                "panels: " + string.Join(", ", panels.Where(p => p.activeInHierarchy && !p.name.EndsWith("Popup")).Select(Path)),
                "buttons: " + string.Join(", ", active.Where(g => g.GetComponent<Button>() != null)
                    .Select(g => Path(g) + (g.GetComponent<Image>()?.sprite is Sprite s ? " [" + s.name + "]" : ""))),
            };
            // Every active Text is listed with its current content, indented under the buttons.
            lines.AddRange(active.Select(g => g.GetComponent<Text>()).Where(t => t != null).Select(t => "  " + t.name + ": " + t.text));
            var loading = active.FirstOrDefault(g => g.name == "LoadingPage");
            // The slider's 0..1 value is shown as a rounded percentage; 0.456 gives 46%.
            if (loading != null) lines.Add("loading: " + Math.Round(loading.transform.Find("Slider").GetComponent<Slider>().value * 100) + "%");
            // Build tags every part "Incorrect", so this lists only active objects whose tag has
            // since been changed to "Correct".
            var highlighted = active.Where(g => g.tag == "Correct").Select(g => g.name).ToList();
            if (highlighted.Count > 0) lines.Add("highlighted: " + string.Join(", ", highlighted));
            var popups = panels.Where(p => p.activeInHierarchy && p.name.EndsWith("Popup")).Select(p => p.name).ToList();
            if (popups.Count > 0) lines.Add("popups: " + string.Join(", ", popups));
            if (EngineHost.LastOpenedUrl != null) lines.Add("last address opened: " + EngineHost.LastOpenedUrl);
            if (Facebook.Unity.FB.LastShare.description != null) lines.Add("last share: " + Facebook.Unity.FB.LastShare.description);
            lines.Add("facebook: " + (Facebook.Unity.FB.IsLoggedIn ? "logged in" : "logged out"));
            return string.Join("\n", lines);
        }

        IEnumerable<Button> Buttons() => Objects(Root).Select(g => g.GetComponent<Button>()).Where(b => b != null);

        /// <summary>
        /// Pre-order walk: the object itself comes first, then each child's subtree in child order.
        /// </summary>
        static IEnumerable<GameObject> Objects(GameObject root) =>
            new[] { root }.Concat(Enumerable.Range(0, root.transform.childCount).SelectMany(i => Objects(root.transform.GetChild(i).gameObject)));

        /// <summary>
        /// Root and parentless objects give an empty path, children of Root give just their name,
        /// and deeper objects add their parent's path; Panel/Bar3/Home gives "Bar3/Home".
        /// </summary>
        string Path(GameObject g) => g == Root || g.transform.parent == null ? "" :
            (g.transform.parent.gameObject == Root ? "" : Path(g.transform.parent.gameObject) + "/") + g.name;
    }
}
