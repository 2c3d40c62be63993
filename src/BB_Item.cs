using I2.Loc;
using UnityEngine;

/// <summary>
/// A store item on an item prefab: its database index (the profile field it is bought under),
/// prices, required level and the localization terms of its name and description.
/// </summary>
public class BB_Item : MonoBehaviour
{
    public string _dBidx;
    public int _price;
    public int _priceGold;
    public int _buyCount = 1;
    public int _reqLevel;
    public bool _canUpgrade;
    public string _itemName;
    public string _itemDesc;
    public Sprite _icon;

    public Sprite GetIcon()
    {
        return _icon;
    }

    public string GetDisplayName()
    {
        return GetItemName();
    }

    public string GetItemName()
    {
        return ScriptLocalization.Get(_itemName);
    }

    public string GetItemDesc()
    {
        return ScriptLocalization.Get(_itemDesc);
    }

    public int GetItemReqLevel()
    {
        return _reqLevel;
    }

    public bool GetCanUpgrade()
    {
        return _canUpgrade;
    }

    public string GetDBidx()
    {
        return _dBidx;
    }

    public int GetItemPrice()
    {
        return _price;
    }

    public int GetItemPriceGold()
    {
        return _priceGold;
    }

    public int GetBuyCount()
    {
        return _buyCount;
    }
}
