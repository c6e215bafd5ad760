using UnityEngine;

public class SoundManager : SingletonBehaviour<SoundManager>
{
    public AudioSource Source;

    /// <summary>One clip a sound, in the order of Sounds.</summary>
    public AudioClip[] Clips;

    public void PlaySound(Sounds sound)
    {
        Source.PlayOneShot(Clips[(int)sound]);
    }
}

public enum Sounds
{
    DropBox,
    OpenPanel,
    ClosePanel,
    OpenGiftPanel,
    ButtonClick
}
