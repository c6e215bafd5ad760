// Stand-in for UnityEngine.Behaviour: a component that takes part in the frame.
namespace UnityEngine
{
    public class Behaviour : Component
    {
    }
}
