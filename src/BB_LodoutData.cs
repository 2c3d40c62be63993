using UnityEngine;

/// <summary>
/// The loadout the player takes from the menu into battle.
/// </summary>
public class BB_LodoutData : MonoBehaviour
{
}
