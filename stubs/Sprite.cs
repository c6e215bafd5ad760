// Stand-in for UnityEngine.Sprite: a blank placeholder with a name.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }
}
