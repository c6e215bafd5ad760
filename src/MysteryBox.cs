/*
 * Drops a mystery crate onto a random free map cell at a fixed interval and runs the reward panel
 * opened when a crate is unboxed. Update counts _currTimer down, and DropMysteryBoxIfAvailable
 * calls DropBox once a free cell exists. The panel picks a random minion below the player's
 * progress. Each upgrade, through a rewarded video or directly once the Sherlock purchase is
 * active, raises the minion by one up to a maximum. Closing the panel spawns the chosen minion's
 * crate.
 */
using UnityEngine;
using UnityEngine.UI;

public class MysteryBox : SingletonBehaviour<MysteryBox>
{
    public GameObject MystebyBoxPrefab;

    public Text TitleText;

    public GameObject PanelGO;

    public Text MinionNameText;

    public Image MinionImg;

    public GameObject UpgradeButtonGO;

    public GameObject UpgradedSuccesfulGO;

    public GameObject WatchAdTextGO;

    public GameObject CloseButtonGO;

    public Animator TitleAnimator;

    public Sprite SherlockBtnSpr;

    public GameObject SherlockBtnText;

    float _currTimer = 0;

    /// <summary>
    /// Nothing here resets this flag, so after the first activation StartTimer only reschedules the
    /// Sherlock check.
    /// </summary>
    bool _activated = false;

    int _currMinionIndex = 0;

    /// <summary>
    /// Exclusive upper bound for the random pick, and also the index at which upgrading stops.
    /// </summary>
    int _maximumMinionIndex = 0;

    int _timer = 300;

    int _chanceToDrop = 100;

    bool _mysterySherlockActivated = false;

    void Start()
    {
        StartTimer();
    }

    public void StartTimer()
    {
        if (!_activated)
        {
            // With 2 or fewer minions unlocked the countdown stays off until StartTimer is called
            // again.
            if (MinionsManager.Instance.LastUnlockedMinion > 2)
            {
                if(Purchaser.Instance.MysteryCherlockBought && _timer == 280)
                {
                    _timer = 100;
                }
                _activated = true;
                _currTimer = _timer;
            }
        }

        // Runs whether or not activation happened, so the Sherlock button is reapplied a second
        // after every call.
        Invoke("CheckMysterySherlockAvailabitity", 1);
    }

    void CheckMysterySherlockAvailabitity()
    {
        if(Purchaser.Instance.MysteryCherlockBought)
        {
            ActivateMysterySherlock();
        }
    }

    void Update()
    {
        if (_activated)
        {
            if (_currTimer > 0)
            {
                _currTimer -= Time.deltaTime;
            }
            else
            {
                // While no free cell exists, this retries every frame, because only DropBox resets
                // _currTimer.
                DropMysteryBoxIfAvailable();
            }
        }
    }

    public void DropMysteryBoxIfAvailable()
    {
        if (_activated)
        {
            if (_currTimer <= 0)
            {
                if (Map.Instance.IsFreeCellAvailable())
                {
                    DropBox();
                    // The timer is already active here, so this call does not reset it; DropBox
                    // already did.
                    StartTimer();
                }
            }
        }
    }

    [ContextMenu("DropBox")]
    void DropBox()
    {
        if(PlayerPrefs.GetInt("MoreMystery") == 1)
        {
            _chanceToDrop = 100;
        }

        // The integer Random.Range gives 0 to 99, so a _chanceToDrop of 100 passes every roll,
        // while 30 would pass only on rolls 0 to 29.
        int rnd = Random.Range(0, 100);

        if (rnd < _chanceToDrop)
        {
            GameObject box = Instantiate(MystebyBoxPrefab);
            Transform freeTransform = Map.Instance.GetRndFreeCellTransform();

            box.transform.SetParent(freeTransform);
            // Marks the cell occupied; MysteryBoxCrate.OnClick_Unbox frees it again.
            freeTransform.GetComponent<Cell>().IsEmpty = false;

            box.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 10);

            box.transform.localScale = new Vector2(MapSettings.Instance.GetCrateScale(LevelSystem.Instance.CurrentLevel),
                MapSettings.Instance.GetCrateScale(LevelSystem.Instance.CurrentLevel));

            _currTimer = _timer;

            SoundManager.Instance.PlaySound(Sounds.DropBox);

            AnalyticsManager.Instance.SendEvent(AnalyticsEvent.Drop_MysteryBox);
        }
        else
        {
            // A failed roll still waits a full interval before the next try.
            _currTimer = _timer;
        }
    }
    //Open Reward Panel

    public void ShowRewardPanel(string titleText)
    {
        SoundManager.Instance.PlaySound(Sounds.OpenPanel);

        PanelGO.SetActive(true);

        PanelGO.GetComponentInChildren<Animator>().SetTrigger("Open");
        
        TitleText.text = titleText;

        // With the last unlocked minion at 10, the start is 4 and the maximum is 6, so the pick is
        // 4 or 5.
        int startIndex = MinionsManager.Instance.LastUnlockedMinion - 6;

        if (startIndex < 0)
        {
            startIndex = 0;
        }

        // The KingRule purchase raises a start of 0 or 1 to 2, and MasterBundle raises any start
        // below 5 to 5.
        if(Purchaser.Instance.KingRuleBought)
        {
            if(startIndex == 0 || startIndex == 1)
            {
                startIndex = 2;
            }
        }

        if(Purchaser.Instance.MasterBundleBought)
        {
            if(startIndex < 5)
            {
                startIndex = 5;
            }
        }

        //setup maximum minion
        _maximumMinionIndex = MinionsManager.Instance.LastUnlockedMinion - 4;
        if(_maximumMinionIndex < 0)
        {
            _maximumMinionIndex = 0;
        }

        _currMinionIndex = Random.Range(startIndex, _maximumMinionIndex);

        // Index 0 is never offered. With the last unlocked minion at 5, the start is 0 and the
        // maximum is 1, so the roll of 0 becomes 1.
        if (_currMinionIndex == 0)
        {
            _currMinionIndex = 1;
        }

        MinionNameText.text = MinionsManager.Instance.Names[_currMinionIndex];
        MinionImg.sprite = MinionsManager.Instance.Sprites[_currMinionIndex];

        UpgradedSuccesfulGO.SetActive(false);
        UpgradeButtonGO.SetActive(true);

        WatchAdTextGO.SetActive(true);

        DeactivateGOWithDelay.Instance.OnClick_Activate(CloseButtonGO);

        TitleAnimator.SetTrigger("Start");
    }

    public void OnClick_Upgrade()
    {
        if(!_mysterySherlockActivated)
        {
            AdsManager.Instance.ShowRewardedVideo(VideoType.MysteryBox);
        }
        else
        {
            VideoWatchedCallback();
        }

    }

    /// <summary>
    /// Each call raises the index by one. From 4 with a maximum of 6, two upgrades reach 6, which
    /// hides the upgrade button and shows the success view.
    /// </summary>
    public void VideoWatchedCallback()
    {
        AnalyticsManager.Instance.SendEvent(AnalyticsEvent.Video_MysteryBox);

        _currMinionIndex++;

        if (_currMinionIndex >= _maximumMinionIndex)
        {
            UpgradeButtonGO.SetActive(false);
            WatchAdTextGO.SetActive(false);
            UpgradedSuccesfulGO.SetActive(true);

            SoundManager.Instance.PlaySound(Sounds.OpenPanel);
        }

        MinionNameText.text = MinionsManager.Instance.Names[_currMinionIndex];
        MinionImg.sprite = MinionsManager.Instance.Sprites[_currMinionIndex];
    }

    public void OnClick_Close()
    {
        PanelGO.GetComponentInChildren<Animator>().SetTrigger("Close");
        DeactivateGOWithDelay.Instance.OnClick_Deactivate(PanelGO);

        // Spawns whichever minion is shown when the panel closes, upgraded or not.
        CratesManager.Instance.SpawnCrate(_currMinionIndex, false);
        SoundManager.Instance.PlaySound(Sounds.ClosePanel);
    }

    public void ActivateMysterySherlock()
    {
        // Besides changing the button's look, setting the flag makes OnClick_Upgrade skip the ad.
        UpgradeButtonGO.GetComponent<Image>().sprite = SherlockBtnSpr;
        SherlockBtnText.SetActive(true);
        _mysterySherlockActivated = true;
    }
}
