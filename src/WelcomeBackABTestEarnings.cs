/*
 * Chooses the welcome-back ad multiplier and reports analytics for it. When the test is on,
 * successive choices alternate between 3 and 4 through a flag stored in PlayerPrefs. A choice is
 * cached for 5 seconds so that repeated calls agree, and the show and watch events are tagged with
 * the cached value.
 */
using UnityEngine;

public class WelcomeBackABTestEarnings : MonoBehaviour
{
    int currentMultiplier;
    [SerializeField] private bool abTestEnable = true;
    private bool canGetCoins = true;
    public int GetCoinsMultiplier()
    {
        if (!abTestEnable)
        {
            // With the test off, the multiplier is a fixed 2, currentMultiplier is never set, and
            // neither analytics method sends anything.
            return 2;
        }

        // A call within 5 s of a choice returns the cached value instead of flipping the stored
        // flag again.
        if (canGetCoins)
        {
            canGetCoins = false;

            //x3 or x4
            currentMultiplier = 3;

            // A stored 0 (also the default for a missing key) gives 3 and stores 1, and the next
            // choice gives 4 and stores 0. Any other stored value keeps 3 and is left unchanged.
            if (PlayerPrefs.GetInt("WelcomeBackABTestValue") == 0)
            {
                //a test
                print("ab test: A");
                PlayerPrefs.SetInt("WelcomeBackABTestValue", 1);
                currentMultiplier = 3;
            }
            else if (PlayerPrefs.GetInt("WelcomeBackABTestValue") == 1)
            {
                //b test
                print("ab test: B");
                PlayerPrefs.SetInt("WelcomeBackABTestValue", 0);
                currentMultiplier = 4;
            }
            Invoke(nameof(AllowCanGetCoins), 5);
            return currentMultiplier;
        }
        else
        {
            return currentMultiplier;
        }

    }

    private void AllowCanGetCoins()
    {
        canGetCoins = true;
    }

    public void OnShowPanel()
    {
        if (abTestEnable)
        {
            if (currentMultiplier == 3)
            {
                AnalyticsManager.Instance.SendEvent(AnalyticsEvent.WelcomeBackBC_X3_Show);
            }
            else if (currentMultiplier == 4)
            {
                AnalyticsManager.Instance.SendEvent(AnalyticsEvent.WelcomeBackBC_X4_Show);
            }
        }
    }

    public void OnVideoWatched()
    {
        if (abTestEnable)
        {
            if (currentMultiplier == 3)
            {
                AnalyticsManager.Instance.SendEvent(AnalyticsEvent.WelcomeBackBC_X3_Watched);
            }
            else if (currentMultiplier == 4)
            {
                AnalyticsManager.Instance.SendEvent(AnalyticsEvent.WelcomeBackBC_X4_Watched);
            }
        }
    }
}
