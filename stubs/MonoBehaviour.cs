// Stand-in for UnityEngine.MonoBehaviour: a script that the host loop starts, updates and invokes.
namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time)
        {
            HostLoop.Invoke(this, methodName, time);
        }

        public static void print(object message)
        {
            HostLoop.Show(message?.ToString());
        }
    }
}
