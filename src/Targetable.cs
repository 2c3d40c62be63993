using UnityEngine;

/// <summary>
/// Anything the HUD may mark; listed in GameMode.Targets while it lives.
/// </summary>
public class Targetable : MonoBehaviour
{
    /// <summary>
    /// Marks the target as a friend of the local player whatever its team.
    /// </summary>
    public bool _isAllyForLocalPlayer;

    void Start()
    {
        if (GameMode.instance != null)
        {
            GameMode.instance.Targets.Add(this);
        }
    }

    void OnDestroy()
    {
        if (GameMode.instance != null)
        {
            GameMode.instance.Targets.Remove(this);
        }
    }
}
