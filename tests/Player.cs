using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's game through its command loop, as a person at the keyboard would.</summary>
class Player
{
    public readonly Game Game;

    /// <summary>A fresh install with only the given purchase keys set.</summary>
    public Player(params string[] purchases)
    {
        // PlayerPrefs is shared by every test. Clearing it keeps earlier tests' purchases and
        // unlocks from leaking in. For the same reason, tests run one at a time.
        PlayerPrefs.DeleteAll();
        foreach (var key in purchases) PlayerPrefs.SetInt(key, 1);
        Game = Game.Start();
    }

    /// <summary>
    /// Keeps PlayerPrefs as it is; only Restart uses this.
    /// </summary>
    Player(Game game) { Game = game; }

    /// <summary>The game started again with what PlayerPrefs holds.</summary>
    public static Player Restart() => new Player(Game.Start());

    /// <summary>
    /// Runs all the commands in one Game.Run. It fails the test on any script error and returns
    /// everything printed.
    /// </summary>
    public string Say(params string[] commands)
    {
        var output = new StringWriter();
        Game.Run(new StringReader(string.Join("\n", commands)), output);
        Assert.DoesNotContain("script error", output.ToString());
        return output.ToString();
    }

    public string Show() => Say("show");

    /// <summary>
    /// Empty when nothing is highlighted.
    /// </summary>
    public string Highlighted => Regex.Match(Show(), "highlighted: (.*)").Groups[1].Value.Trim();

    /// <summary>The text shown under the given name, such as "Score".</summary>
    public string Text(string name) => Regex.Match(Show(), "  " + Regex.Escape(name) + ": (.*)").Groups[1].Value.Trim();

    /// <summary>
    /// Needs an exact match in the comma-separated panel list.
    /// </summary>
    public bool Shows(string panel) => Regex.Match(Show(), "panels: (.*)").Groups[1].Value.Split(", ").Contains(panel);

    /// <summary>
    /// Also matches a button followed by a bracketed state such as " [ScanUnlocked]". "masc" still
    /// doesn't match "masc1".
    /// </summary>
    public bool HasButton(string path) => Regex.Match(Show(), "buttons: (.*)").Groups[1].Value.Split(", ").Any(b => b == path || b.StartsWith(path + " ["));

    /// <summary>Answers every question of the quiz on the screen by tapping (touch) or dragging the scope (scan).</summary>
    public void AnswerAll(string verb)
    {
        // Allows at most 20 answers, then insists nothing is left highlighted. Callers read
        // results after the 1.5 s wait.
        for (int i = 0; i < 20 && Highlighted != ""; i++) Say(verb + " " + Highlighted);
        Assert.Equal("", Highlighted);
        Say("wait 1.5");
    }
}
