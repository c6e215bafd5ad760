/*
 * Pays offline earnings when the player returns. The quit or pause time is saved to PlayerPrefs.
 * Four seconds after start or resume, LoadWithDelay measures the time away and DisplayPanel shows
 * half the coins-per-second earnings for that period. A rewarded video multiplies the amount by
 * the factor from WelcomeBackABTestEarnings, and OnClick_PlayCoinEffect hands the current amount
 * to the reward effect.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class WelcomeBack : SingletonBehaviour<WelcomeBack>
{
    public GameObject Panel;

    public Text WatchToDoubleText;

    public GameObject CloseButton;

    public Animator TitleAnimator;

    public Text EarnedAmountText;

    public Text DescriptionText;

    public Text DoubleTripleText1;

    public GameObject DoubledPanel;

    public Animator DoubledTitleAnimator;

    public Text DoubledTitleText;

    public Text DoubleTripleText2;

    
    double _earnedCoins;

    int _coinsMultiplier;

    [SerializeField] RewardEffect rewardEffect;

    private void Start()
    {
        Invoke("LoadWithDelay", 4);
    }

    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            SaveQuitTime();
        }
        else
        {
            // Resuming repeats the same delayed check as Start.
            Invoke("LoadWithDelay", 4);
        }
    }

    void OnApplicationQuit()
    {
        SaveQuitTime();
    }

    void SaveQuitTime()
    {
        // ToBinary keeps the DateTime kind, so FromBinary restores the same local time later.
        PlayerPrefs.SetString("QuitTime", DateTime.Now.ToBinary().ToString());
    }

    void LoadWithDelay()
    {
        // Nothing is shown until the tutorial has finished.
        if (TutorialManager.Instance.currentStep == TutorialStep.Finished)
        {
            string quitTime = PlayerPrefs.GetString("QuitTime");

            if (!string.IsNullOrEmpty(quitTime))
            {
                //convert string to DateTime
                DateTime oldDate = DateTime.FromBinary(Convert.ToInt64(quitTime));

                TimeSpan difference = DateTime.Now - oldDate;

                // Absences of 3 minutes or less earn nothing. A 5-minute absence pays for 300 s,
                // and anything over 10 minutes is capped at 600 s.
                if (difference.TotalMinutes > 3)
                {

                    double seconds = 0;

                    if (difference.TotalMinutes > 10)
                    {
                        seconds = 600;
                    }
                    else
                    {
                        seconds = difference.TotalSeconds;
                    }

                    DisplayPanel((int)seconds);
                }
            }
        }
    }

    [ContextMenu("Test_ShowDisplayPanel")]
    public void Test_ShowDisplayPanel()
    {
        DisplayPanel(60);
    }

    void DisplayPanel(int seconds)
    {
        Panel.SetActive(true);

        Panel.GetComponentInChildren<Animator>().SetTrigger("Open");

        // Pays half rate: 10 coins per second over 300 s gives 1500.
        _earnedCoins = GameManager.Instance.CoinsSec * seconds;

        _earnedCoins /= 2;

        EarnedAmountText.text = Utilities.NiceFormatCPS(_earnedCoins, 2);

        // The multiplier must be fetched before OnShowPanel, which reports the value cached by
        // this call.
        _coinsMultiplier = GetComponent<WelcomeBackABTestEarnings>().GetCoinsMultiplier();

        WatchToDoubleText.text = Utilities.NiceFormatCPS(_earnedCoins * _coinsMultiplier, 2);

        // Any multiplier other than 3, such as 4, or 2 when the A/B test is off, is labelled with
        // its own value.
        DescriptionText.text = _coinsMultiplier == 3 ? "WATCH AN AD TO TRIPLE IT TO" : "WATCH AN AD TO X" + _coinsMultiplier + " IT TO";

        DoubleTripleText1.text = "X" + _coinsMultiplier;

        SoundManager.Instance.PlaySound(Sounds.OpenGiftPanel);

        DeactivateGOWithDelay.Instance.OnClick_Activate(CloseButton);

        TitleAnimator.SetTrigger("Start");

        GetComponent<WelcomeBackABTestEarnings>().OnShowPanel();

        rewardEffect.SetStartPositionAndDisplayCoinWithDelay(0.5f);
    }

    public void OnClick_Double()
    {
        AdsManager.Instance.ShowRewardedVideo(VideoType.WelcomeBack);
    }

    public void OnVideoWatched()
    {
        AnalyticsManager.Instance.SendEvent(AnalyticsEvent.Video_WelcomeBack);

        Panel.SetActive(false);

        DoubledPanel.SetActive(true);

        DoubledTitleText.text = _coinsMultiplier == 3 ?"TREBLED!" : "X" + _coinsMultiplier + "!";

        DoubleTripleText2.text = "X" + _coinsMultiplier;

        // After this, OnClick_PlayCoinEffect pays the multiplied amount; without the video it pays
        // the base amount.
        _earnedCoins *= _coinsMultiplier;

        EarnedAmountText.text = Utilities.NiceFormatCPS(_earnedCoins, 2);

        DoubledTitleAnimator.SetTrigger("Start");

        SoundManager.Instance.PlaySound(Sounds.OpenPanel);

        GetComponent<WelcomeBackABTestEarnings>().OnVideoWatched();
    }

    //EVENT
    public void OnClick_PlayCoinEffect()
    {
        rewardEffect.PlayRewardEffect(_earnedCoins);
    }
}
