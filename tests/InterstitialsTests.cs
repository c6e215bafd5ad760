/*
 * Tests that drive the interstitial manager in the rebuilt scene and count played ads by reading
 * the lines it prints to the screen log. Six PlayerPrefs keys hold the thresholds: a minion index
 * for each stage and a countdown in seconds for each stage. Each test either passes them through
 * PassDataFromBackend or writes them directly, then advances simulated time with Wait before
 * opening the shop.
 */
using System.Linq;
using Ads;
using UnityEngine;
using Xunit;
using static Program;

public class InterstitialsTests : SceneTest
{
    /// <summary>
    /// Looked up on every use, so each test reaches the manager of the scene that SceneTest rebuilt
    /// for it.
    /// </summary>
    static InterstitialsManager Interstitials => AdsManager.Instance.GetComponent<InterstitialsManager>();

    /// <summary>
    /// Writes the same six values the first test passes through the backend. Minions 6, 8 and 10
    /// mark the early, mid and late stages, whose countdowns are 90, 75 and 60 seconds.
    /// </summary>
    static void SaveThresholds()
    {
        PlayerPrefs.SetInt("EarlyGameMinionIndex", 6);
        PlayerPrefs.SetInt("MidGameMinionIndex", 8);
        PlayerPrefs.SetInt("LateGameMinionIndex", 10);
        PlayerPrefs.SetInt("EarlyGameTimer", 90);
        PlayerPrefs.SetInt("MidGameTimer", 75);
        PlayerPrefs.SetInt("LateGameTimer", 60);
    }

    int AdsOnShopOpen()
    {
        // This first read empties the log, so only lines printed by this shop opening are counted.
        Screen();
        Interstitials.OnOpenShop();
        return Screen().Count(line => line == "ad video played to the end");
    }

    [Fact]
    public void BackendThresholdsAreSavedAndAllowOneAdOnShopOpen()
    {
        Interstitials.PassDataFromBackend(6, 8, 10, 90, 75, 60);
        Wait(0.1);
        Assert.Equal(75, PlayerPrefs.GetInt("MidGameTimer"));

        Interstitials.OnMinionDiscovered(6);
        Assert.Equal(1, AdsOnShopOpen());
        // A second opening straight after the first shows no ad, because the first ad started the
        // countdown.
        Assert.Equal(0, AdsOnShopOpen());
    }

    [Fact]
    public void NothingSavedMeansNoAds()
    {
        // Even after 11 seconds and a discovered stage-one minion, no ad plays when no thresholds
        // were saved.
        Wait(11);
        Interstitials.OnMinionDiscovered(6);
        Assert.Equal(0, AdsOnShopOpen());
    }

    [Fact]
    public void NoAdBelowTheEarlyThreshold()
    {
        SaveThresholds();
        MinionsManager.Instance.LastUnlockedMinion = 5;
        // The last unlocked minion is 5, below the early-stage index of 6, so no ad plays after
        // 10.1 seconds.
        Wait(10.1);
        Assert.Equal(0, AdsOnShopOpen());
    }

    /// <summary>
    /// Each row pairs a stage's minion index with its countdown. For example, a last unlocked
    /// minion of 8 expects the line "current timer reset to 75".
    /// </summary>
    [Theory]
    [InlineData(6, 90)]
    [InlineData(8, 75)]
    [InlineData(10, 60)]
    public void StageOfTheLastUnlockedMinionSetsTheCountdown(int lastUnlocked, int seconds)
    {
        SaveThresholds();
        MinionsManager.Instance.LastUnlockedMinion = lastUnlocked;
        Wait(10.1);
        Screen();

        Interstitials.OnOpenShop();

        Assert.Contains("current timer reset to " + seconds, Screen());
    }

    [Fact]
    public void CountdownAllowsTheNextAdOnlyAfterTheStageSeconds()
    {
        SaveThresholds();
        Wait(10.1);
        Assert.Equal(1, AdsOnShopOpen());

        // At 74.5 seconds no ad plays, but at 75.5 seconds one does. This split at 75 seconds
        // matches the mid-stage countdown chosen for the scene's starting last-unlocked minion.
        Wait(74.5);
        Assert.Equal(0, AdsOnShopOpen());

        Wait(1);
        Assert.Equal(1, AdsOnShopOpen());
    }

    [Fact]
    public void ContextMenuTestParsesTheThresholds()
    {
        // Test() prints six values, one per screen line, in the order of the six thresholds.
        Interstitials.Test();
        Assert.Equal(new[] { "5", "8", "10", "90", "75", "60" }, Screen());
    }
}
