/*
 * Tests for the shop offer that gives a free minion crate after a video. Offers lists the indexes
 * whose watch button is active after OnClick_OnShopOpen has run. The tests check when offers
 * appear and what the video callback does on a board with free cells or a full board.
 */
using System.Linq;
using Xunit;

public class ShopTests : SceneTest
{
    static int[] Offers()
    {
        return Enumerable.Range(0, Scene.MinionCount).Where(i => Shop.Instance.MinionItemsLst[i].WatchGO.activeSelf).ToArray();
    }

    [Fact]
    public void WatchingTheOfferGivesAFreeMinionCrate()
    {
        WatchToGetMinionFromShop watch = WatchToGetMinionFromShop.Instance;
        watch.OnClick_OnShopOpen();
        // In the starting scene, only minion 3 is offered.
        Assert.Equal(new[] { 3 }, Offers());

        watch.WatchVideoForMinion(3);

        Assert.Equal("Watch Crate(Clone)", Live<WatchToGetMinionCrate>().Single(c => c.MinionIndex == 3).gameObject.name);
        Assert.True(watch.SuccessPanel.activeSelf);
        Assert.Equal("You just received your free Minion 3", watch.DescriptionText.text);
    }

    [Fact]
    public void NoOfferBelowFiveOrOnAFullBoard()
    {
        // A last unlocked minion of 4 gives no offer. Raising it to 8 still gives none while the
        // board is full.
        MinionsManager.Instance.LastUnlockedMinion = 4;
        WatchToGetMinionFromShop.Instance.OnClick_OnShopOpen();
        Assert.Empty(Offers());

        MinionsManager.Instance.LastUnlockedMinion = 8;
        FillBoard();
        WatchToGetMinionFromShop.Instance.OnClick_OnShopOpen();
        Assert.Empty(Offers());
    }

    [Fact]
    public void TakingTheLastCellHidesTheOffers()
    {
        FillBoard();
        Map.Instance.Cells[0].IsEmpty = true;
        WatchToGetMinionFromShop.Instance.OnClick_OnShopOpen();

        // The crate takes the only free cell, so the offers are hidden afterwards.
        WatchToGetMinionFromShop.Instance.WatchVideoForMinion(3);

        Assert.Empty(Offers());
    }

    [Fact]
    public void NothingGivenWhenTheBoardFilledDuringTheVideo()
    {
        WatchToGetMinionFromShop.Instance.WatchVideoForMinion(3);
        Assert.Single(Live<WatchToGetMinionCrate>());

        FillBoard();
        // The panel is turned off by hand first, so the assertion below shows that the repeated
        // callback did not open it again. The crate count also stays at one.
        WatchToGetMinionFromShop.Instance.SuccessPanel.SetActive(false);
        WatchToGetMinionFromShop.Instance.VideoWatchedCallback();

        Assert.Single(Live<WatchToGetMinionCrate>());
        Assert.False(WatchToGetMinionFromShop.Instance.SuccessPanel.activeSelf);
    }
}
