/*
 * Checks the home screen: what start-up sets, which system buttons appear for which purchase keys,
 * and how a locked system's buy panel is opened and left. A locked system shows its plain button,
 * such as card. A bought one shows the same name ending in 1, such as card1.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HomeScreenTests
{
    static readonly string[] Locked = { "masc", "card", "resp", "dig", "rep", "ner", "uri" };

    [Fact]
    public void StartUpShowsSystemAndBar3ButtonsByPurchase()
    {
        // This is set before start so that the check below shows start-up resetting it to false.
        Purchaser.completedPrices = true;
        var player = new Player();
        Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
        Assert.False(Purchaser.completedPrices);
        Assert.True(Facebook.Unity.FB.AppActivated);
        foreach (var b in new[] { "Bar3/BuyFull", "Bar3/Login", "Bar3/Restore" }) Assert.True(player.HasButton(b));
        foreach (var b in new[] { "Bar3/Home", "Bar3/Levels", "Bar3/Logout" }) Assert.False(player.HasButton(b));

        // Buying one system unlocks only that one: cardio switches to card1 while masc stays
        // locked.
        player = new Player("BuyLevelcardio");
        Assert.True(player.HasButton("MainScreenPanel/card1"));
        Assert.False(player.HasButton("MainScreenPanel/card"));
        Assert.True(player.HasButton("MainScreenPanel/masc"));

        player = new Player("BuyFull");
        Assert.False(player.HasButton("Bar3/BuyFull"));
        Assert.All(Locked, b => Assert.True(player.HasButton("MainScreenPanel/" + b + "1")));
    }

    [Fact]
    public void LockedSystemButtonsOpenBuyPanelsThatCloseAndEscapeHome()
    {
        var panels = new[] { "Mascular", "Cardio", "Respiratory", "Digestive", "Reproductive", "Nervous", "Urinary" };
        // The whole walk runs twice, once leaving each buy panel by its Close button and once by
        // escape. From a buy panel, escape must return home, not quit the game.
        foreach (var escape in new[] { false, true })
        {
            var player = new Player();
            for (int i = 0; i < Locked.Length; i++)
            {
                var leave = escape ? "escape" : "press " + panels[i] + "_Buy_Panel/Close";
                player.Say("press MainScreenPanel/" + Locked[i]);
                Assert.True(player.Shows(panels[i] + "_Buy_Panel"));
                Assert.False(player.Shows("MainScreenPanel"));
                player.Say(leave);
                Assert.True(player.Shows("MainScreenPanel"));
                Assert.False(player.Shows(panels[i] + "_Buy_Panel"));
                Assert.True(player.HasButton("Bar3/BuyFull"));
            }
            Assert.DoesNotContain("the game quit", player.Show());
        }
    }

    [Fact]
    public void PaidSystemStaysClosedWithoutItsPurchase()
    {
        var player = new Player("BuyLevelmasc");
        player.Say("press MainScreenPanel/card");
        Assert.False(player.Shows("Cardio System Panel/CardioGamePlay/Level 1"));
        // With only muscular bought, card1 does not exist, so the second output line is the
        // not-on-screen error. Closing the buy panel then reaches the bought muscular level.
        Assert.Equal("button MainScreenPanel/card1 is not on the screen", player.Say("press MainScreenPanel/card1").Split('\n')[1]);
        player.Say("press Cardio_Buy_Panel/Close", "press MainScreenPanel/masc1", "press Touch 1", "wait 5.5");
        Assert.True(player.Shows("Mascular System Panel/Muscular GamePlay/Level 1/TouchGameScreen"));
    }
}
