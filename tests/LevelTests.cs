/*
 * Runs every level of every system through both quiz modes with everything bought. Levels builds
 * one case per level from Game.Systems, pairing the zero-based system index with the one-based
 * level number. OpenLevel enters that level in touch mode and waits 5.5 seconds before it checks
 * for the touch screen.
 */
using System.Collections.Generic;
using System.Linq;
using Example;
using Xunit;

public class LevelTests
{
    public static IEnumerable<object[]> Levels() =>
        Game.Systems.SelectMany((row, s) => row.Levels.Select((parts, n) => new object[] { s, n + 1 }));

    static Player OpenLevel(int system, int level)
    {
        var row = Game.Systems[system];
        var player = new Player("BuyFull");
        player.Say("press MainScreenPanel/" + row.Button, "press LevelList/Touch " + level, "wait 5.5");
        Assert.True(player.Shows(row.Panel + "/" + row.GamePlay + "/Level " + level + "/TouchGameScreen"));
        return player;
    }

    [Theory, MemberData(nameof(Levels))]
    public void EveryLevelPlaysInTouchMode(int system, int level)
    {
        var player = OpenLevel(system, level);
        // Two right taps with short waits between them leave the correct popup showing. The final
        // score counts every part of the level at 5 points each, so an 8-part level must score 40.
        player.Say("tap " + player.Highlighted, "wait 0.5");
        player.Say("tap " + player.Highlighted, "wait 0.6");
        Assert.Contains("popups: CorrectPopup", player.Show());
        player.AnswerAll("tap");
        int count = Game.Systems[system].Levels[level - 1].Length;
        Assert.Equal((5 * count).ToString(), player.Text("Score"));
        Assert.Equal("100%", player.Text("Performance"));
    }

    [Theory, MemberData(nameof(Levels))]
    public void EveryLevelPlaysInScanMode(int system, int level)
    {
        var player = OpenLevel(system, level);
        player.AnswerAll("tap");
        player.Say("press Level Complete panel/Scan", "wait 5.5");
        Assert.True(player.Shows(Game.Systems[system].Panel + "/" + Game.Systems[system].GamePlay + "/Level " + level + "/ScanGameScreen"));
        // In scan mode, neither a wrong drag nor a tap of the right part counts as correct. The
        // incorrect count rises only after a delay, so the loop polls in 0.1 second steps for up
        // to 6 seconds.
        player.Say("drag " + Game.Systems[system].Levels[level - 1].First(p => p != player.Highlighted), "tap " + player.Highlighted);
        Assert.Equal("0", player.Text("CorrectCount"));
        for (int i = 0; i < 60 && player.Text("IncorrectCount") == "0"; i++) player.Say("wait 0.1");
        Assert.Equal("1", player.Text("IncorrectCount"));
        player.Say("drag " + player.Highlighted, "wait 0.3");
        player.Say("drag " + player.Highlighted, "wait 0.5");
        Assert.Equal("2", player.Text("CorrectCount"));
        Assert.Contains("popups: CorrectPopup", player.Show());
        player.AnswerAll("drag");
        // One question was lost to the wrong answer, so an 8-part level ends with 7 correct and a
        // score of 35.
        int count = Game.Systems[system].Levels[level - 1].Length - 1;
        Assert.Equal((5 * count).ToString(), player.Text("Score"));
        Assert.Equal(count.ToString(), player.Text("Correct"));
    }
}
