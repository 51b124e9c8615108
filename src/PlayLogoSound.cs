/*
 * Plays the audioClips entry at index i on this object's audio source, or stops it.
 */
using UnityEngine;

public class PlayLogoSound : MonoBehaviour {

    public AudioClip[] audioClips;

	private void PlaySound(int i)
    {
        audio.clip = audioClips[i];
        audio.Play();
    }

    private void StopSound()
    {
        audio.Stop();
    }
}
