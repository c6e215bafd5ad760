/*
 * Decides when an interstitial ad may be shown on opening the shop, from the saved stage
 * thresholds and intervals. Start schedules InitTimer, which loads these values from PlayerPrefs,
 * and later AllowToShow. PassDataFromBackend replaces the values, and Update writes them back to
 * PlayerPrefs on the next frame. Update also runs a countdown that sets canDisplayAd. OnOpenShop
 * shows the ad, clears the flag and restarts the countdown from the current stage's interval.
 */
using System;
using UnityEngine;

namespace Ads
{
    public class InterstitialsManager : MonoBehaviour
    {
        void Start()
        {
            // InitTimer runs at 3 s and AllowToShow at 10 s, so AllowToShow compares against the
            // values loaded from PlayerPrefs rather than the field defaults.
            Invoke("InitTimer", 3f);
            Invoke("AllowToShow", 10f);
        }

        /// <summary>
        /// Set by AllowToShow, by OnMinionDiscovered or by the countdown in Update, and cleared
        /// only after OnOpenShop has shown an ad.
        /// </summary>
        bool canDisplayAd = false;

        bool timerStarted = false;
        /// <summary>
        /// timer is the interval chosen by SetupTimer, and currTimer is the live countdown.
        /// currTimer is reloaded from timer only in OnOpenShop, so the first countdown starts at 0:
        /// one frame takes it below zero and the next frame sets canDisplayAd.
        /// </summary>
        float timer = 0;
        float currTimer = 0;

        /// <summary>
        /// PassDataFromBackend only raises this flag, and the PlayerPrefs writes happen once in the
        /// next Update.
        /// </summary>
        bool saveDataFromBackendInUpdate = false;


        int earlyGameMinionIndex = 6;
        int midGameMinionIndex = 8;
        int lateGameMinionIndex = 10;

        int earlyGameTimer = 90;
        int midGameTimer = 75;
        int lateGameTimer = 60;
        public void PassDataFromBackend(int earlyGameMinionIndex, int midGameMinionIndex, int lateGameMinionIndex, int earlyGameTimer, int midGameTimer, int lateGameTimer)
        {
            this.earlyGameMinionIndex = earlyGameMinionIndex;
            this.midGameMinionIndex = midGameMinionIndex;
            this.lateGameMinionIndex = lateGameMinionIndex;

            this.earlyGameTimer = earlyGameTimer;
            this.midGameTimer = midGameTimer;
            this.lateGameTimer = lateGameTimer;

            saveDataFromBackendInUpdate = true;

            print("PASS: early game minion index " + earlyGameMinionIndex);
            print("PASS: mid game minion index " + midGameMinionIndex);
            print("PASS: late game minion index " + lateGameMinionIndex);
            print("PASS: early game timer " + earlyGameTimer);
            print("PASS: mid game timer " + midGameTimer);
            print("PASS: late game timer " + lateGameTimer);
        }

        void InitTimer()
        {
            // PlayerPrefs.GetInt returns 0 for a missing key, so before any backend values have
            // been saved every threshold is 0, and the earlyGameMinionIndex > 0 checks keep ads
            // off.
            earlyGameMinionIndex = PlayerPrefs.GetInt("EarlyGameMinionIndex");
            midGameMinionIndex = PlayerPrefs.GetInt("MidGameMinionIndex");
            lateGameMinionIndex = PlayerPrefs.GetInt("LateGameMinionIndex");
            earlyGameTimer = PlayerPrefs.GetInt("EarlyGameTimer");
            midGameTimer = PlayerPrefs.GetInt("MidGameTimer");
            lateGameTimer = PlayerPrefs.GetInt("LateGameTimer");
            // Lets the countdown in Update start.
            timerStarted = true;

            SetupTimer(MinionsManager.Instance.LastUnlockedMinion);
        }

        void AllowToShow()
        {
            if (earlyGameMinionIndex > 0)
            {
                // Only true once the player has reached the early threshold, e.g. threshold 6
                // with last unlocked 6 or 8.
                if (MinionsManager.Instance.LastUnlockedMinion >= earlyGameMinionIndex)
                {
                    canDisplayAd = true;
                }
            }
        }
        void SetupTimer(int minionIndex)
        {
            // With thresholds 6/8/10: index 7 gives 90, 9 gives 75 and 12 gives 60. An index below
            // 6, such as 4, matches no branch, and timer keeps its previous value.
            if (minionIndex >= earlyGameMinionIndex && minionIndex < midGameMinionIndex)
            {
                timer = earlyGameTimer;
            }
            else if (minionIndex >= midGameMinionIndex && minionIndex < lateGameMinionIndex)
            {
                timer = midGameTimer;
            }
            else if (minionIndex >= lateGameMinionIndex)
            {
                timer = lateGameTimer;
            }
        }

        /// <summary>
        /// Reaching exactly the early threshold allows the first ad at once. Every discovery also
        /// recomputes the interval that the next reset in OnOpenShop will use.
        /// </summary>
        public void OnMinionDiscovered(int minionIndex)
        {
            if (earlyGameMinionIndex > 0)
            {
                if (minionIndex == earlyGameMinionIndex)
                {
                    canDisplayAd = true;
                }

                SetupTimer(minionIndex);
            }
        }

        public void OnOpenShop()
        {
            if (canDisplayAd)
            {
                print("display ad");
                // Needs an AdsManager on the same GameObject.
                GetComponent<AdsManager>().ShowInterstitial();
                canDisplayAd = false;

                // Recomputes the interval from current progress before restarting, so a player who
                // has moved from index 7 to 9 waits 75 s instead of 90.
                SetupTimer(MinionsManager.Instance.LastUnlockedMinion);
                currTimer = timer;
                print("current timer reset to " + currTimer);
            }
        }

        void Update()
        {
            if(saveDataFromBackendInUpdate)
            {
                saveDataFromBackendInUpdate = false;

                PlayerPrefs.SetInt("EarlyGameMinionIndex", earlyGameMinionIndex);
                PlayerPrefs.SetInt("MidGameMinionIndex", midGameMinionIndex);
                PlayerPrefs.SetInt("LateGameMinionIndex", lateGameMinionIndex);
                PlayerPrefs.SetInt("EarlyGameTimer", earlyGameTimer);
                PlayerPrefs.SetInt("MidGameTimer", midGameTimer);
                PlayerPrefs.SetInt("LateGameTimer", lateGameTimer);
            }

            // The countdown waits for the saved thresholds, so the field defaults never allow an ad.
            if(timerStarted && MinionsManager.Instance.LastUnlockedMinion >= earlyGameMinionIndex)
            {
                // The countdown runs only while no ad is pending. Once the flag is set, it stays
                // set until the next shop opening.
                if (!canDisplayAd)
                {
                    if (earlyGameMinionIndex > 0)
                    {
                        // An early-stage interval of 0 turns the countdown off entirely, even when
                        // the mid and late intervals are set.
                        if (earlyGameTimer > 0)
                        {
                            // Using >= means a currTimer of exactly 0 is still decremented once
                            // before the flag is set.
                            if (currTimer >= 0)
                            {
                                currTimer -= Time.deltaTime;
                            }
                            else
                            {
                                canDisplayAd = true;
                            }
                        }
                    }
                }
            }
        }

        [ContextMenu("Test")]
        public void Test()
        {
            // Available from the context menu only. It parses the sample string and prints the
            // numbers without touching any field.
            string s = "Merge Weapon. Interstitial: early = minion 5(90 sec), mid = minion 8(75 sec), late = minion 10(60 sec)";
            string[] splitStr = s.Split(':');

            string[] stages = splitStr[1].Split(',');

            // Splitting " early = minion 5(90 sec)" on "minion " leaves "5(90 sec)", and splitting
            // that on '(' gives "5" and "90 sec)".
            string[] split_early = stages[0].Split(new string[] { "minion " }, StringSplitOptions.None);
            string[] split_eg_minionAndTimer = split_early[1].Split('(');
            int minion = Convert.ToInt32(split_eg_minionAndTimer[0]);
            // Splitting "90 sec)" on "sec" leaves "90 ". Convert.ToInt32 accepts the trailing
            // space and yields 90.
            string[] timerE = split_eg_minionAndTimer[1].Split(new string[] { "sec" }, StringSplitOptions.None);
            int timeE = Convert.ToInt32(timerE[0]);

            string[] split_mid = stages[1].Split(new string[] { "minion " }, StringSplitOptions.None);
            string[] split_m_minionAndTimer = split_mid[1].Split('(');
            int minionMid = Convert.ToInt32(split_m_minionAndTimer[0]);
            string[] timerM = split_m_minionAndTimer[1].Split(new string[] { "sec" }, StringSplitOptions.None);
            int timeM = Convert.ToInt32(timerM[0]);

            string[] split_late = stages[2].Split(new string[] { "minion " }, StringSplitOptions.None);
            string[] split_l_minionAndTimer = split_late[1].Split('(');
            int minionLate = Convert.ToInt32(split_l_minionAndTimer[0]);
            string[] timerL = split_l_minionAndTimer[1].Split(new string[] { "sec" }, StringSplitOptions.None);
            int timeL = Convert.ToInt32(timerL[0]);

            print(minion);
            print(minionMid);
            print(minionLate);
            print(timeE);
            print(timeM);
            print(timeL);
        }
    }

}
