using System;

// Stand-in for the ad network: every ad plays to the end at once.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Show(string placementId, Action onFinished = null)
        {
            HostLoop.Show("ad " + placementId + " played to the end");
            onFinished?.Invoke();
        }
    }
}
