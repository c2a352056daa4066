using UnityEngine;

/// <summary>
/// Plays the game's sounds on the scene's AudioSource. MainMenu and GamePlay are music and replace the
/// playing clip in a loop; the others play once over it.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public enum NameOfSounds { MainMenu, GamePlay, Button, LevelFail, LevelComplete }

    // One clip per NameOfSounds, in its order.
    public AudioClip[] clips;
    private AudioSource source;
    private static SoundManager instance;

    void Awake()
    {
        instance = this;
        source = GetComponent<AudioSource>();
    }

    public static void PlaySound(NameOfSounds name)
    {
        AudioClip clip = instance.clips[(int)name];
        if (name == NameOfSounds.MainMenu || name == NameOfSounds.GamePlay)
        {
            instance.source.clip = clip;
            instance.source.loop = true;
            instance.source.Play();
        }
        else
        {
            instance.source.PlayOneShot(clip);
        }
    }
}
