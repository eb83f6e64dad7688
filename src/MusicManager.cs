/*
 * Sets the volume of, pauses or resumes the AudioSource on this object, looked up on each call.
 * Each call does nothing when there is none, and UnPause continues from where Pause stopped.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour
{
    public static MusicManager instance;

    [Header("Audio")]
    public AudioClip musikMenu;
    public AudioClip musikGame;

    public void SetVolume(float volume)
    {
        AudioSource source = GetComponent<AudioSource>();
        if (source != null)
            source.volume = volume;
    }

    public void PauseMusik()
    {
        AudioSource source = GetComponent<AudioSource>();
        if (source != null)
            source.Pause();
    }

    public void ResumeMusik()
    {
        AudioSource source = GetComponent<AudioSource>();
        if (source != null)
            source.UnPause();
    }
}
