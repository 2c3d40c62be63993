using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The nations of the game.
/// </summary>
public class BB_NationBehaviour : MonoBehaviour
{
    public List<Nation> Nations = new List<Nation>();

    public Nation GetNation(NationType nation)
    {
        return Nations.Find(n => n.Type == nation);
    }
}
