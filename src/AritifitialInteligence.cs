using UnityEngine;

/// <summary>
/// A unit driven by the computer.
/// </summary>
public class AritifitialInteligence : MonoBehaviour
{
}
