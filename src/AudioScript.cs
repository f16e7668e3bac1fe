using UnityEngine;

/// <summary>
/// Sits on the "Main Camera" and plays the scene's music, the button click and the numbered
/// effects through the AudioSource beside it.
/// </summary>
public class AudioScript : MonoBehaviour
{
    public AudioClip Music;
    public AudioClip ButtonClick;
    // Indexed by the number that playMusic takes; HorseDistruction plays 15 and 16.
    public AudioClip[] Effects;

    AudioSource mAudioSource;

    void Awake()
    {
        mAudioSource = GetComponent<AudioSource>();
    }

    // -1 is the scene's music, which loops; any other number plays that effect once over it.
    public void playMusic(int index)
    {
        if (index == -1)
        {
            mAudioSource.clip = Music;
            mAudioSource.loop = true;
            mAudioSource.Play();
        }
        else
        {
            mAudioSource.PlayOneShot(Effects[index]);
        }
    }

    public void playButtonClickSound()
    {
        mAudioSource.PlayOneShot(ButtonClick);
    }
}
