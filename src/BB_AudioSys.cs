using UnityEngine;

/// <summary>
/// Plays sounds: each from a new audio source at a transform.
/// </summary>
public class BB_AudioSys : MonoBehaviour
{
    public static BB_AudioSys instance;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// The source follows the transform when attached; one that does not loop is removed when its
    /// clip ends.
    /// </summary>
    public AudioSource Play(AudioClip clip, Transform at, float volume, float pitch, bool attach, bool loop)
    {
        GameObject go = new GameObject("Sound " + clip.name);
        go.transform.position = at.position;
        if (attach)
        {
            go.transform.SetParent(at);
        }

        AudioSource source = go.AddComponent<AudioSource>();
        source.clip = clip;
        source.volume = volume;
        source.pitch = pitch;
        source.loop = loop;
        source.Play();
        if (!loop)
        {
            Destroy(go, clip.length / pitch);
        }
        return source;
    }
}
