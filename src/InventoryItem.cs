using System;

/// <summary>
/// One item the player owns, by its database id.
/// </summary>
[Serializable]
public class InventoryItem
{
    public string _id;
}
