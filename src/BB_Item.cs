using UnityEngine;

/// <summary>
/// An item of the store on an item's object (a ship, a gun, ...).
/// </summary>
public class BB_Item : MonoBehaviour
{
}
