// Stand-in for UnityEngine.UI.Text: a new text prints on the screen.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        string _text;

        public string text
        {
            get => _text;
            set
            {
                _text = value;
                HostLoop.Show(gameObject.name + ": " + value);
            }
        }
    }
}
