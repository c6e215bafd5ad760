using UnityEngine.Advertisements;

public class AdsManager : SingletonBehaviour<AdsManager>
{
    public void ShowRewardedVideo(VideoType videoType)
    {
        Advertisement.Show("rewardedVideo", () => OnVideoWatched(videoType));
    }

    void OnVideoWatched(VideoType videoType)
    {
        switch (videoType)
        {
            case VideoType.MysteryBox:
                MysteryBox.Instance.VideoWatchedCallback();
                break;
            case VideoType.GetMinionFromShop:
                WatchToGetMinionFromShop.Instance.VideoWatchedCallback();
                break;
            case VideoType.WelcomeBack:
                WelcomeBack.Instance.OnVideoWatched();
                break;
        }
    }

    public void ShowInterstitial()
    {
        Advertisement.Show("video");
    }
}

public enum VideoType
{
    MysteryBox,
    GetMinionFromShop,
    WelcomeBack
}
