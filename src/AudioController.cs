/*
 * Applies the shared SoundVolume to registered sources and to clips played once at a position.
 */
using UnityEngine;

public class AudioController : MonoBehaviour
{
    public static float SoundVolume = 1f;

    public static void RegisterSource(AudioSource source)
    {
        source.volume = SoundVolume;
    }

    public static void PlaySoundAtPosition(AudioClip clip, Vector3 position)
    {
        AudioSource.PlayClipAtPoint(clip, position, SoundVolume);
    }
}
