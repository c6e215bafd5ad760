/*
 * Offers one free minion in the shop in exchange for a rewarded video. Opening the shop hides
 * every watch button and then shows the one tied to the player's progress. WatchVideoForMinion
 * remembers the chosen index, and after the ad VideoWatchedCallback spawns its crate and shows the
 * success panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class WatchToGetMinionFromShop : SingletonBehaviour<WatchToGetMinionFromShop>
{

    public GameObject WatchCratePrefab;

    public GameObject SuccessPanel;

    public Text DescriptionText;

    public Animator TitleAnimator;

    public Image MinionImage;

    int _minionIndex;


    /// <summary>
    /// Hides every watch button once the map is full, because a reward needs a free cell.
    /// </summary>
    public void CheckIfFreeCellAvailable()
    {
        if(!Map.Instance.IsFreeCellAvailable())
        {
            for(int i = 0; i < Shop.Instance.MinionItemsLst.Count; i++)
            {
                Shop.Instance.MinionItemsLst[i].HideWatchGO();
            }
        }
    }

    public void OnClick_OnShopOpen()
    {
        for (int i = 0; i < Shop.Instance.MinionItemsLst.Count; i++)
        {
            Shop.Instance.MinionItemsLst[i].HideWatchGO();
        }

        if (MinionsManager.Instance.LastUnlockedMinion >= 5)
        {
            if (Map.Instance.IsFreeCellAvailable())
            {
                // Offers the item five below the last unlocked minion. A last unlocked minion of 7
                // shows the button on shop item 2, and below 5 no button is shown.
                Shop.Instance.MinionItemsLst[MinionsManager.Instance.LastUnlockedMinion-5].DisplayWatchGO();
            }
        }
    }

    public void WatchVideoForMinion(int index)
    {
        // VideoWatchedCallback uses this stored index once the ad completes.
        _minionIndex = index;

        AdsManager.Instance.ShowRewardedVideo(VideoType.GetMinionFromShop);

    }

    public void VideoWatchedCallback()
    {
        // If the map filled while the ad played, the reward is dropped silently.
        if (Map.Instance.IsFreeCellAvailable())
        {
            AnalyticsManager.Instance.SendEvent(AnalyticsEvent.Video_GetMinionFromShop);

            CratesManager.Instance.SpawnCrate(_minionIndex, true);

            SuccessPanel.SetActive(true);

            DescriptionText.text = "You just received your free " + MinionsManager.Instance.Names[_minionIndex];

            SoundManager.Instance.PlaySound(Sounds.OpenPanel);

            // The new crate may have taken the last free cell, so the buttons are rechecked.
            CheckIfFreeCellAvailable();
            TitleAnimator.SetTrigger("Start");
            MinionImage.sprite = MinionsManager.Instance.Sprites[_minionIndex];
            MinionImage.GetComponent<Animator>().SetTrigger("Start");
        }
    }
}
