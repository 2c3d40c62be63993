using UnityEngine;

/// <summary>
/// Loader of the levels' assets, referenced by the main menu.
/// </summary>
public class LevelLoader : MonoBehaviour
{
}
