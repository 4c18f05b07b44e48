/*
 * Checks the social buttons: login and logout replace each other in Bar3, sharing from a finished
 * level logs in before it posts, and each link button reports the address it opens. Every test
 * starts from a fresh Player, so no login carries over from another test.
 */
using Xunit;

public class FacebookTests
{
    [Fact]
    public void LoginAndLogoutSwapTheirButtons()
    {
        var player = new Player();
        player.Say("press Bar3/Login");
        Assert.True(player.HasButton("Bar3/Logout"));
        Assert.False(player.HasButton("Bar3/Login"));
        Assert.Contains("facebook: logged in", player.Show());
        player.Say("press Bar3/Logout");
        Assert.True(player.HasButton("Bar3/Login"));
        Assert.False(player.HasButton("Bar3/Logout"));
    }

    [Fact]
    public void ShareLogsInFirstThenPostsTheFinishedLevel()
    {
        var player = new Player("BuyFull");
        player.Say("press MainScreenPanel/card1", "press Touch 2", "wait 5.5");
        player.AnswerAll("tap");
        // With nobody logged in, the first Share press only logs in and posts nothing. The second
        // press posts text naming the level: Touch 2 of the cardio system comes out as its 2nd
        // part.
        var first = player.Say("press Level Complete panel/Share");
        Assert.DoesNotContain("shared", first);
        Assert.Contains("facebook: logged in", player.Show());
        Assert.Contains("shared: I have completed the 2nd part of  Cardio System", player.Say("press Level Complete panel/Share"));
    }

    [Fact]
    public void LinksOpenTheirAddresses()
    {
        var player = new Player();
        Assert.Contains("opened https://www.facebook.com/exampleapppage/?fref=ts", player.Say("press Like"));
        Assert.Contains("opened https://play.google.com/store/apps/details?id=com.example.studycards", player.Say("press CrossPromotion"));
        Assert.Contains("opened https://www.facebook.com/examplegamepage", player.Say("press NewLevelLink"));
        // Bar3/Info is pressed only after skeleton level 1 has been opened and its 5.5 second wait
        // has passed.
        player.Say("press skeleton", "press Touch 1", "wait 5.5");
        Assert.Contains("opened http://www.app-studio.example/", player.Say("press Bar3/Info"));
    }
}
