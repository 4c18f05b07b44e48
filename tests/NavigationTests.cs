/*
 * Checks how the player moves between the home screen, level lists, levels and buy panels: leaving
 * a level with Home, Replay or escape, where Next goes after a system's last level, and whether an
 * unlocked scan mode survives a restart. Tests pass purchase keys to Player to choose which
 * systems are bought. Several rely on level 5 being the skeleton's last level, 8 the muscular's
 * and 3 the urinary's.
 */
using Xunit;

public class NavigationTests
{
    [Fact]
    public void HomeLeavesTheLevelAndReplayStartsItAfresh()
    {
        var player = new Player();
        player.Say("press skeleton", "press Touch 1", "wait 5.5");
        player.Say("tap " + player.Highlighted, "press Bar3/Home");
        Assert.True(player.Shows("MainScreenPanel"));
        Assert.False(player.Shows("Skeleton System Panel"));
        player.Say("press skeleton", "press Touch 1", "wait 5.5");
        // Re-entering must start over: no carried-over correct answers and exactly one highlighted
        // part, since a comma would mean a list of several.
        Assert.Equal("0", player.Text("CorrectCount"));
        Assert.DoesNotContain(",", player.Highlighted);
        player.AnswerAll("tap");
        // Eight parts at 5 points each give 40. Replay must reset the score, so the second run
        // again ends at 40, not 80.
        Assert.Equal("40", player.Text("Score"));
        player.Say("press Level Complete panel/Replay", "wait 5.5");
        Assert.False(player.Shows("Skeleton System Panel/SkeletonGamePlay/Level 1/TouchGameScreen/Level Complete panel"));
        Assert.NotEqual("", player.Highlighted);
        player.AnswerAll("tap");
        Assert.Equal("40", player.Text("Score"));
    }

    [Theory]
    [InlineData(new string[0], "Mascular_Buy_Panel")]
    [InlineData(new[] { "BuyLevelmasc" }, "Mascular System Panel")]
    public void LastSkeletonLevelLeadsToTheMuscularSystemOnlyWhenBought(string[] purchases, string opened)
    {
        var player = new Player(purchases);
        player.Say("press skeleton", "press Touch 5", "wait 5.5");
        player.AnswerAll("tap");
        player.Say("press Level Complete panel/Next");
        Assert.True(player.Shows(opened));
        Assert.False(player.Shows("Skeleton System Panel"));
        // The buy panel shows exactly when nothing is bought, so this also confirms that the
        // muscular case does not show it.
        Assert.Equal(purchases.Length == 0, player.Shows("Mascular_Buy_Panel"));
    }

    [Theory]
    [InlineData(new string[0], "skeleton", 5, "escape")]
    [InlineData(new string[0], "skeleton", 5, "press Mascular_Buy_Panel/Close")]
    [InlineData(new[] { "BuyLevelmasc" }, "masc1", 8, "escape")]
    public void BuyPanelAfterTheLastLevelLeavesToTheHomeScreenFromWhichEscapeQuits(string[] purchases, string system, int last, string leave)
    {
        var player = new Player(purchases);
        player.Say("press MainScreenPanel/" + system, "press Touch " + last, "wait 5.5");
        player.AnswerAll("tap");
        // After Next, the leave command closes the buy panel that follows the last level. The home
        // bar then shows Login and no Home, and a further escape quits.
        player.Say("press Level Complete panel/Next", leave, "wait 0.1");
        Assert.True(player.Shows("MainScreenPanel"));
        Assert.True(player.HasButton("Bar3/Login"));
        Assert.False(player.HasButton("Bar3/Home"));
        Assert.Contains("the game quit", player.Say("escape"));
    }

    [Fact]
    public void LastLevelLeftWithNextIsClosed()
    {
        var player = new Player("BuyFull");
        player.Say("press skeleton", "press Touch 5", "wait 5.5");
        player.AnswerAll("tap");
        // With everything bought, Next from skeleton level 5 opens the muscular level list, so
        // Touch 2 starts muscular level 2. The first Share below only logs in, and the second
        // posts.
        player.Say("press Level Complete panel/Next", "press Touch 2", "wait 5.5");
        player.AnswerAll("tap");
        player.Say("press Level Complete panel/Share");
        Assert.Contains("shared: I have completed the 2nd part of  Mascular System", player.Say("press Level Complete panel/Share"));
        // Returning to skeleton level 5 must not show the finished state that Next left behind:
        // the counts are reset and the complete panel is hidden.
        player.Say("press Bar3/Home", "press skeleton", "press Touch 5", "wait 5.5");
        Assert.Equal("0", player.Text("CorrectCount"));
        Assert.DoesNotContain(",", player.Highlighted);
        Assert.NotEqual("", player.Highlighted);
        Assert.False(player.Shows("Skeleton System Panel/SkeletonGamePlay/Level 5/TouchGameScreen/Level Complete panel"));
    }

    [Fact]
    public void LastUrinaryLevelReturnsHome()
    {
        var player = new Player("BuyFull");
        player.Say("press uri1", "press Touch 3", "wait 5.5");
        player.AnswerAll("tap");
        player.Say("press Level Complete panel/Next");
        Assert.True(player.Shows("MainScreenPanel"));
        Assert.False(player.Shows("Urinary System Panel"));
    }

    [Fact]
    public void EscapeGoesHomeFromGameplayAndQuitsFromHome()
    {
        var player = new Player();
        player.Say("press skeleton", "press Touch 2", "wait 5.5", "escape");
        Assert.True(player.Shows("MainScreenPanel"));
        Assert.Contains("the game quit", player.Say("escape"));
    }

    [Fact]
    public void ScanButtonIsLockedUntilUnlockedAndStaysUnlocked()
    {
        var player = new Player();
        player.Say("press skeleton", "press LevelList/Scan 2");
        Assert.Contains("popups: ScanLockPopup", player.Show());
        Assert.False(player.Shows("Skeleton System Panel/SkeletonGamePlay/Level 2"));
        player.Say("press ScanLockPopup/Close", "press Touch 2", "wait 5.5");
        player.AnswerAll("tap");
        player.Say("press Level Complete panel/Scan", "wait 5.5");
        Assert.True(player.Shows("Skeleton System Panel/SkeletonGamePlay/Level 2/ScanGameScreen"));

        // Restart keeps PlayerPrefs, so the unlock saved by finishing level 2 is still there. The
        // button carries the ScanUnlocked tag and opens the scan screen without the popup.
        var again = Player.Restart();
        again.Say("press skeleton");
        Assert.True(again.HasButton("Skeleton System Panel/LevelList/Scan 2 [ScanUnlocked]"));
        again.Say("press LevelList/Scan 2", "wait 5.5");
        Assert.DoesNotContain("ScanLockPopup", again.Show());
        Assert.True(again.Shows("Skeleton System Panel/SkeletonGamePlay/Level 2/ScanGameScreen"));
    }
}
