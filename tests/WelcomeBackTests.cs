/*
 * Tests for the welcome-back panel, which pays coins for time away. The quit time is kept in
 * PlayerPrefs as a DateTime.ToBinary string. Tests either write it directly or let HostLoop.Pause
 * save it, then wait simulated seconds for the panel. The A/B test component supplies the coin
 * multiplier.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;
using static Program;

public class WelcomeBackTests : SceneTest
{
    static void LeftMinutesAgo(double minutes)
    {
        PlayerPrefs.SetString("QuitTime", DateTime.Now.AddMinutes(-minutes).ToBinary().ToString());
    }

    [Fact]
    public void ReturningPlayerGetsHalfTheOfflineCoinsAndAVideoMultipliesThem()
    {
        WelcomeBack welcome = WelcomeBack.Instance;
        LeftMinutesAgo(15);
        // After 15 minutes away, the panel is still hidden at 3.9 seconds and shows by 4.1
        // seconds.
        Wait(3.9);
        Assert.False(welcome.Panel.activeSelf);

        Wait(0.2);
        Assert.Equal("3K", welcome.EarnedAmountText.text);
        Assert.Equal("X3", welcome.DoubleTripleText1.text);

        // The X3 multiplier turns the 3K earned into 9K.
        welcome.OnClick_Double();
        Assert.True(welcome.DoubledPanel.activeSelf);
        Assert.Equal("9K", welcome.EarnedAmountText.text);

        welcome.OnClick_PlayCoinEffect();
        // Coins equal exactly 9000 because the test expects the scene to start with no coins.
        Assert.Equal(9000, GameManager.Instance.Coins);
    }

    [Fact]
    public void PauseSavesTheTimeAndResumeCountsTheTimeAway()
    {
        HostLoop.Pause(true);
        DateTime saved = DateTime.FromBinary(long.Parse(PlayerPrefs.GetString("QuitTime")));
        // The saved quit time must lie within five seconds of now.
        Assert.InRange((DateTime.Now - saved).TotalSeconds, 0, 5);

        LeftMinutesAgo(5);
        HostLoop.Pause(false);
        // Five minutes away is expected to show 1.5K once the panel appears.
        Wait(4.1);

        Assert.Equal("1.5K", WelcomeBack.Instance.EarnedAmountText.text);
    }

    /// <summary>
    /// A 2.9-minute absence, or a 15-minute absence before the tutorial is finished, keeps the
    /// panel hidden.
    /// </summary>
    [Theory]
    [InlineData(2.9, TutorialStep.Finished)]
    [InlineData(15, TutorialStep.InProgress)]
    public void NoPanelForAShortAbsenceOrBeforeTheTutorialEnds(double minutesAway, TutorialStep step)
    {
        TutorialManager.Instance.currentStep = step;
        LeftMinutesAgo(minutesAway);
        Wait(5);
        Assert.False(WelcomeBack.Instance.Panel.activeSelf);
    }

    [Fact]
    public void MultiplierAlternatesThreeAndFourAndIsTwoWithTheTestOff()
    {
        WelcomeBackABTestEarnings ab = WelcomeBack.Instance.GetComponent<WelcomeBackABTestEarnings>();
        Assert.Equal(3, ab.GetCoinsMultiplier());
        // The multiplier reads 3 at 4.9 seconds and 4 at 5.1 seconds.
        Wait(4.9);
        Assert.Equal(3, ab.GetCoinsMultiplier());
        Wait(0.2);
        Assert.Equal(4, ab.GetCoinsMultiplier());

        // Sets the private abTestEnable field through reflection to turn the test off, and the
        // multiplier falls to 2.
        typeof(WelcomeBackABTestEarnings).GetField("abTestEnable", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(ab, false);
        Assert.Equal(2, ab.GetCoinsMultiplier());
    }
}
