using UnityEngine;

/// <summary>
/// Camera effects: contrast strengths and shaking, kept for the renderer.
/// </summary>
public class CameraControl : MonoBehaviour
{
    public static CameraControl instance;

    public float _contrastStr;
    public float _contrastStr2;
    public float _shakeForce;

    void Awake()
    {
        instance = this;
    }

    public void SetContrastStr(float strength)
    {
        _contrastStr = strength;
    }

    public void SetContrastStr2(float strength)
    {
        _contrastStr2 = strength;
    }

    public void Shake(float force, float time)
    {
        _shakeForce = force;
    }
}
