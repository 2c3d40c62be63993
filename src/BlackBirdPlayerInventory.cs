using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The items the player owns.
/// </summary>
public class BlackBirdPlayerInventory : MonoBehaviour
{
    public List<InventoryItem> _playerInventoryItems = new List<InventoryItem>();
}
