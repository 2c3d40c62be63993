using UnityEngine;

/// <summary>
/// Destroys its object when its time is up.
/// </summary>
public class TimeOutDestroy : MonoBehaviour
{
    public float _timeOut = 1f;

    private float _startTime;

    void Start()
    {
        _startTime = Time.time;
        Destroy(gameObject, _timeOut);
    }

    /// <summary>
    /// The share of the time still left, from 1 down to 0.
    /// </summary>
    public float GetProcent()
    {
        return Mathf.Clamp01(1f - (Time.time - _startTime) / _timeOut);
    }
}
