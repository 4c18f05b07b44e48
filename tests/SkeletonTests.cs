/*
 * Checks the first steps of the game with nothing bought: the home screen at start-up, how the
 * command loop answers bad input, and the scoring of skeleton level 1 in touch and scan mode. That
 * level has eight parts, and each right answer is worth 5 points.
 */
using System.Linq;
using Example;
using Xunit;

public class SkeletonTests
{
    [Fact]
    public void StartShowsTheHomeScreenWithPaidSystemsLockedAndLogin()
    {
        var player = new Player();
        Assert.True(player.Shows("MainScreenPanel"));
        foreach (var locked in new[] { "masc", "card", "resp", "dig", "rep", "ner", "uri" })
        {
            Assert.True(player.HasButton("MainScreenPanel/" + locked));
            Assert.False(player.HasButton("MainScreenPanel/" + locked + "1"));
        }
        Assert.True(player.HasButton("Bar3/Login"));
        Assert.False(player.HasButton("Bar3/Logout"));
    }

    [Fact]
    public void CommandLoopAnswersMistakesAndGoesOnUntilQuit()
    {
        var player = new Player();
        // Each mistaken command gets its own message and the loop goes on. Quit ends the run, so
        // the final Home press, which is on screen by then, never reports being pressed.
        var output = player.Say("press nowhere", "press Bar3/Home", "tap ribs", "drag ribs", "wait soon", "jump", "press skeleton", "quit", "press Bar3/Home");
        Assert.Contains("no button nowhere", output);
        Assert.Contains("button Bar3/Home is not on the screen", output);
        Assert.Contains("no part ribs on the screen", output);
        Assert.Contains("no scope on the screen", output);
        Assert.Contains("wait takes seconds", output);
        Assert.Contains("unknown command", output);
        Assert.Contains("pressed MainScreenPanel/skeleton", output);
        Assert.DoesNotContain("pressed Bar3/Home", output);
    }

    [Fact]
    public void TouchQuizCountsRightWrongAndTimedOutAnswers()
    {
        var player = new Player();
        player.Say("press skeleton", "press Touch 1", "wait 5.5");
        Assert.True(player.Shows("Skeleton System Panel/SkeletonGamePlay/Level 1/TouchGameScreen"));
        player.Say("tap " + player.Highlighted);
        Assert.Equal("1", player.Text("CorrectCount"));
        Assert.Contains("popups: CorrectPopup", player.Show());
        // A wrong tap counts as incorrect at once, and letting 5.5 seconds pass unanswered adds
        // another incorrect.
        var other = Game.Systems[0].Levels[0].First(p => p != player.Highlighted);
        player.Say("tap " + other);
        Assert.Equal("1", player.Text("IncorrectCount"));
        player.Say("wait 5.5");
        Assert.Equal("2", player.Text("IncorrectCount"));
        player.AnswerAll("tap");
        // Six right and two wrong out of eight questions give 6 × 5 = 30 points and 6 / 8 = 75%.
        Assert.Equal("30", player.Text("Score"));
        Assert.Equal("6", player.Text("Correct"));
        Assert.Equal("2", player.Text("Incorrect"));
        Assert.Equal("75%", player.Text("Performance"));
        // Finishing touch mode unlocks scan mode for the level. HasButton finds the tagged name by
        // its path followed by a space and a bracket.
        Assert.True(player.HasButton("Skeleton System Panel/LevelList/Scan 1 [ScanUnlocked]"));
    }

    [Fact]
    public void ScanQuizFromTheCompletePanelCountsTheScopeOnTheHighlightedPart()
    {
        var player = new Player();
        player.Say("press skeleton", "press Touch 1", "wait 5.5");
        player.AnswerAll("tap");
        player.Say("press Level Complete panel/Scan", "wait 5.5");
        Assert.True(player.Shows("Skeleton System Panel/SkeletonGamePlay/Level 1/ScanGameScreen"));
        // In scan mode, a tap does nothing, and a drag onto another part does not add to the
        // correct count.
        player.Say("tap " + player.Highlighted);
        player.Say("drag " + Game.Systems[0].Levels[0].First(p => p != player.Highlighted));
        Assert.Equal("0", player.Text("CorrectCount"));
        player.AnswerAll("drag");
        // Because AnswerAll drags the right parts straight away, every question is still scored
        // right: 8 × 5 = 40 and 100%.
        Assert.Equal("40", player.Text("Score"));
        Assert.Equal("8", player.Text("Correct"));
        Assert.Equal("100%", player.Text("Performance"));
    }
}
