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
}
