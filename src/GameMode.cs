using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The battle being played: the local player and every target the HUD may mark.
/// </summary>
public class GameMode : MonoBehaviour
{
    public static GameMode instance;

    /// <summary>
    /// The local player; null until it has spawned.
    /// </summary>
    public BB_Player GlobalPlayer;

    /// <summary>
    /// Targetables add themselves when they start and leave when destroyed.
    /// </summary>
    public List<Targetable> Targets = new List<Targetable>();

    void Awake()
    {
        instance = this;
    }
}
