// Stand-in for the analytics service: an event prints its name.
namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static void CustomEvent(string eventName)
        {
            HostLoop.Show("analytics " + eventName);
        }
    }
}
