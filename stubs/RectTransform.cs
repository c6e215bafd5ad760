// Stand-in for UnityEngine.RectTransform: a UI object's place.
namespace UnityEngine
{
    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }
}
