using UnityEngine;

/// <summary>
/// A cell of the store grid showing one BB_Item; SelectMe takes the state as a string ("true" or
/// "false"), the form a button message carries.
/// </summary>
public class UIStoreItem : MonoBehaviour
{
    public BB_Item ItemReference;
    public GameObject SelectedMark;

    public void LoadItemReference(BB_Item item)
    {
        ItemReference = item;
    }

    public BB_Item GetItemReference()
    {
        return ItemReference;
    }

    /// <summary>True when the player's bought items hold this item's database index.</summary>
    public bool GetBuyedStatus()
    {
        return BB_PlayerInfo.instance.IsBuyed(ItemReference._dBidx);
    }

    public void SelectMe(string state)
    {
        bool selected = state == "true";
        SelectedMark.SetActive(selected);
        if (selected)
        {
            LoadOutMarketplace.instance.SetSelected(gameObject);
        }
    }
}
