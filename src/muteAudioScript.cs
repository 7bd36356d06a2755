using UnityEngine;

/// <summary>
/// Mutes or unmutes the AudioSource on this same object.
/// </summary>
public class muteAudioScript : MonoBehaviour
{
    public AudioSource musicSource;

    // stores the music as a component in the engine
    void Start()
    {
        // Replaces any inspector value with the AudioSource on this object.
        musicSource = GetComponent<AudioSource>();
    }

    // method to toggle whether the clip is muted
    public void ToggleMute()
    {
        musicSource.mute = !musicSource.mute;
    }
}
