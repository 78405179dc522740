/*
 * Plays one-shot sound effects through a single AudioSource that is created on first use and kept
 * across scene loads. Nothing plays when the clip is null or sound_switch is 0.
 */
using UnityEngine;

public class AudioUtil
{
    private static AudioSource source;

    public static void PlaySoundEffect(AudioClip clip)
    {
        if (clip == null || PlayerPrefs.GetInt("sound_switch", 1) == 0)
        {
            return;
        }
        if (source == null)
        {
            GameObject go = new GameObject("AudioUtil");
            Object.DontDestroyOnLoad(go);
            source = go.AddComponent<AudioSource>();
        }
        source.PlayOneShot(clip);
    }
}
