using UnityEngine;

/// <summary>
/// Plays a named cinematic for its time.
/// </summary>
public class BB_Cinematic : MonoBehaviour
{
    public static BB_Cinematic instance;

    /// <summary>
    /// True while a cinematic plays.
    /// </summary>
    public bool _bB_Cinematic;
    public string _cinematicName;
    public float _cinematicTime = 5f;

    void Awake()
    {
        instance = this;
    }

    public void Play(string cinematicName)
    {
        _cinematicName = cinematicName;
        _bB_Cinematic = true;
        CancelInvoke("Stop");
        Invoke("Stop", _cinematicTime);
    }

    void Stop()
    {
        _bB_Cinematic = false;
    }
}
