/*
 * Checks single-button behaviours: the respiratory button swapping once its buy panel closes, the
 * scan lock popup selecting a category, and a shortcut button opening the skeleton panel.
 */
using Xunit;

public class HandlerTests
{
    [Fact]
    public void RespSwapsTheRespiratoryButton()
    {
        var player = new Player();
        player.Say("press MainScreenPanel/resp", "press Respiratory_Buy_Panel/Close");
        Assert.True(player.HasButton("MainScreenPanel/resp (1)"));
        Assert.False(player.HasButton("MainScreenPanel/resp"));
    }

    [Fact]
    public void TurnOffLockSelectsTheSubCardCategory()
    {
        var player = new Player();
        player.Say("press skeleton", "press Scan 1", "press ScanLockPopup/Close");
        Assert.DoesNotContain("ScanLockPopup", player.Show());
        // Closing the popup leaves the skeleton panel as the globally selected object, read
        // straight from ReferenceManager.
        Assert.Equal("Skeleton System Panel", ReferenceManager.currentSellectedObject.name);
    }

    [Fact]
    public void DenemeOpensSkeletonAndLevel2OpensItsLoadingPage()
    {
        var player = new Player();
        player.Say("press deneme");
        Assert.True(player.Shows("Skeleton System Panel"));
        Assert.False(player.Shows("MainScreenPanel"));
        player.Say("press level2", "press Touch 2");
        // This is checked before any wait, while the level's loading page is still up.
        Assert.True(player.Shows("Skeleton System Panel/SkeletonGamePlay/Level 2/LoadingPage"));
    }
}
