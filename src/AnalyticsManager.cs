using UnityEngine.Analytics;

public class AnalyticsManager : SingletonBehaviour<AnalyticsManager>
{
    public void SendEvent(AnalyticsEvent analyticsEvent)
    {
        Analytics.CustomEvent(analyticsEvent.ToString());
    }
}

public enum AnalyticsEvent
{
    Drop_MysteryBox,
    Video_MysteryBox,
    Video_GetMinionFromShop,
    Video_WelcomeBack,
    WelcomeBackBC_X3_Show,
    WelcomeBackBC_X4_Show,
    WelcomeBackBC_X3_Watched,
    WelcomeBackBC_X4_Watched
}
