using UnityEngine;

/// <summary>
/// The player's input.
/// </summary>
public class InputHandler : MonoBehaviour
{
    /// <summary>
    /// This frame's mouse movement, in degrees.
    /// </summary>
    public Vector2 Aiming
    {
        get { return new Vector2(Input.GetAxis("Mouse X"), Input.GetAxis("Mouse Y")); }
    }

    /// <summary>
    /// From -1 (slow down) to 1 (speed up).
    /// </summary>
    public float Throttle
    {
        get { return Input.GetAxis("Vertical"); }
    }

    public bool FirePrimary
    {
        get { return Input.GetButton("Fire1"); }
    }

    /// <summary>
    /// Afterburner: 1 while its button is held, else 0.
    /// </summary>
    public float Forsage
    {
        get { return Input.GetButton("Fire3") ? 1f : 0f; }
    }
}
