// Stand-in for UnityEngine.UI.Image: a new sprite prints on the screen.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        Sprite _sprite;

        public Sprite sprite
        {
            get => _sprite;
            set
            {
                _sprite = value;
                HostLoop.Show(gameObject.name + " shows " + value?.name);
            }
        }
    }
}
