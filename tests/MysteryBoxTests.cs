/*
 * Tests for the timed mystery box: where its crate drops, what unboxing offers, and how the offer
 * is upgraded and turned into a minion crate. Each test starts from the rebuilt scene, advances
 * simulated seconds with Wait, and finds tappable crates with Live.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Program;

public class MysteryBoxTests : SceneTest
{
    /// <summary>
    /// The 301 seconds pass the first 300-second drop, so exactly one crate exists to open.
    /// </summary>
    MysteryBoxCrate DropAndOpen()
    {
        Wait(301);
        MysteryBoxCrate crate = Live<MysteryBoxCrate>().Single();
        crate.OnClick_SetTitleText("MYSTERY BOX");
        crate.OnClick_Unbox();
        return crate;
    }

    [Fact]
    public void BoxDropsOnAFreeCellEvery300Seconds()
    {
        Wait(299);
        Assert.Empty(Live<MysteryBoxCrate>());

        // The crate appears between 299 and 301 seconds and occupies its cell.
        Wait(2);
        Cell cell = Live<MysteryBoxCrate>().Single().transform.parent.GetComponent<Cell>();
        Assert.False(cell.IsEmpty);
        Assert.Contains("sound DropBox", Screen());

        // At 601 seconds a second crate has dropped, and the drop is logged to analytics.
        Wait(300);
        Assert.Equal(2, Live<MysteryBoxCrate>().Count);
        Assert.Contains("analytics Drop_MysteryBox", Screen());
    }

    [Fact]
    public void NoDropWhileLastUnlockedIsTwoOrLess()
    {
        MinionsManager.Instance.LastUnlockedMinion = 2;
        // With the last unlocked minion at 2, no crate drops even over two full intervals.
        Wait(601);
        Assert.Empty(Live<MysteryBoxCrate>());
    }

    [Fact]
    public void FullBoardWaitsUntilACellFrees()
    {
        FillBoard();
        Wait(400);
        Assert.Empty(Live<MysteryBoxCrate>());

        // The drop that came due on the full board was held back rather than skipped. It lands in
        // the freed cell within 0.1 seconds.
        Map.Instance.Cells[4].IsEmpty = true;
        Wait(0.1);
        Assert.Same(Map.Instance.Cells[4].transform, Live<MysteryBoxCrate>().Single().transform.parent);
    }

    [Fact]
    public void OpeningFreesTheCellCountsAndOffersAMinion()
    {
        MysteryBoxCrate crate = DropAndOpen();
        MysteryBox box = MysteryBox.Instance;

        // Opening detaches the crate and frees its cell, so every cell is empty again.
        Assert.True(crate.transform.parent == null && Map.Instance.Cells.All(cell => cell.IsEmpty));
        // The MysteryHero pref counts openings and reads 1 after the first.
        Assert.Equal(1, PlayerPrefs.GetInt("MysteryHero"));
        Assert.True(box.PanelGO.activeSelf);
        Assert.Equal("MYSTERY BOX", box.TitleText.text);
        Assert.Contains(box.MinionNameText.text, new[] { "Minion 2", "Minion 3" });
        // The close button stays hidden at first and appears one second later.
        Assert.False(box.CloseButtonGO.activeSelf);

        Wait(1);
        Assert.True(box.CloseButtonGO.activeSelf);
    }

    /// <summary>
    /// Each row gives the last unlocked minion, the two purchases and the full set of minions that
    /// may be offered. For example, 7 offers 1 or 2, King Rule raises the floor to 2, and the
    /// Master Bundle raises it to 5.
    /// </summary>
    [Theory]
    [InlineData(12, false, false, new[] { 6, 7 })]
    [InlineData(7, false, false, new[] { 1, 2 })]
    [InlineData(7, true, false, new[] { 2 })]
    [InlineData(7, true, true, new[] { 5 })]
    [InlineData(4, false, false, new[] { 1 })]
    public void OfferedRangeAndItsPurchaseFloors(int lastUnlocked, bool kingRule, bool masterBundle, int[] offered)
    {
        MinionsManager.Instance.LastUnlockedMinion = lastUnlocked;
        Purchaser.Instance.KingRuleBought = kingRule;
        Purchaser.Instance.MasterBundleBought = masterBundle;
        // A fixed seed makes the 40 draws repeat, so the set of distinct offers is stable.
        Random.InitState(0);

        var shown = Enumerable.Range(0, 40).Select(_ =>
        {
            MysteryBox.Instance.ShowRewardPanel("");
            // The offered minion number is parsed from the "Minion N" label.
            return int.Parse(MysteryBox.Instance.MinionNameText.text.Split(' ')[1]);
        });

        // Sorting the distinct values lets the test compare them with the expected range in order.
        Assert.Equal(offered, shown.Distinct().Order());
    }

    [Fact]
    public void VideoRaisesTheOfferUntilTheMaximum()
    {
        DropAndOpen();
        MysteryBox box = MysteryBox.Instance;
        int offered = int.Parse(box.MinionNameText.text.Split(' ')[1]);
        Screen();

        // A rewarded video raises the offer by one. The upgrade button hides once the offer
        // reaches minion 4.
        box.OnClick_Upgrade();
        Assert.Contains("ad rewardedVideo played to the end", Screen());
        Assert.Equal("Minion " + (offered + 1), box.MinionNameText.text);
        Assert.Equal(offered + 1 < 4, box.UpgradeButtonGO.activeSelf);

        // An offer of 2 needs a second upgrade to reach 4, while an offer of 3 reaches it in one.
        if (offered + 1 < 4)
        {
            box.OnClick_Upgrade();
        }
        Assert.Equal("Minion 4", box.MinionNameText.text);
        Assert.False(box.UpgradeButtonGO.activeSelf);
        Assert.True(box.UpgradedSuccesfulGO.activeSelf);
    }

    [Fact]
    public void SherlockPurchaseUpgradesWithNoVideo()
    {
        Purchaser.Instance.MysteryCherlockBought = true;
        DropAndOpen();
        string before = MysteryBox.Instance.MinionNameText.text;
        Screen();

        MysteryBox.Instance.OnClick_Upgrade();

        // With the Sherlock purchase, the upgrade happens without any ad line and shows the
        // Sherlock button text.
        Assert.DoesNotContain(Screen(), line => line.StartsWith("ad "));
        Assert.NotEqual(before, MysteryBox.Instance.MinionNameText.text);
        Assert.True(MysteryBox.Instance.SherlockBtnText.activeSelf);
    }

    [Fact]
    public void ClosingSpawnsACrateOfTheOfferedMinion()
    {
        DropAndOpen();
        string offered = MysteryBox.Instance.MinionNameText.text;

        MysteryBox.Instance.OnClick_Close();
        // Half a second after closing, a watch crate holding the offered minion sits in an
        // occupied cell, and the panel is hidden.
        Wait(0.5);

        WatchToGetMinionCrate crate = Live<WatchToGetMinionCrate>().Single();
        Assert.Equal(offered, "Minion " + crate.MinionIndex);
        Assert.False(crate.transform.parent.GetComponent<Cell>().IsEmpty);
        Assert.False(MysteryBox.Instance.PanelGO.activeSelf);
    }

    [Fact]
    public void UnlockingACratePutsItsMinionInItsCell()
    {
        CratesManager.Instance.SpawnCrate(5, false);
        WatchToGetMinionCrate crate = Live<WatchToGetMinionCrate>().Single();
        Transform cell = crate.transform.parent;

        // Unlocking removes the crate and leaves the minion and a fusion effect as the cell's
        // children, and the cell stays occupied.
        crate.OnClick_Unlock();

        Assert.Empty(Live<WatchToGetMinionCrate>());
        Assert.Equal(new[] { "Minion 5", "Fusion Effect(Clone)" }, cell.Children.Select(c => c.gameObject.name));
        Assert.Equal("Minion 5", cell.Children[0].GetComponent<UnityEngine.UI.Image>().sprite.name);
        Assert.False(cell.GetComponent<Cell>().IsEmpty);
    }
}
