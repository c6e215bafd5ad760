// Stand-in for UnityEngine.Animator: a trigger prints the animation it starts.
namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public void SetTrigger(string name)
        {
            HostLoop.Show(gameObject.name + " plays " + name);
        }
    }
}
