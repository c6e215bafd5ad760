// Stand-in for UnityEngine.AudioSource: a played sound prints its clip's name.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
            HostLoop.Show("sound " + clip.name);
        }
    }
}
