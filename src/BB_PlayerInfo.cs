using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's profile as the server gave it: money and gold, bought items and consumables; and the
/// level that the experience reaches.
/// </summary>
public class BB_PlayerInfo : MonoBehaviour
{
    public static BB_PlayerInfo instance;

    /// <summary>
    /// Experience needed for each level after the first.
    /// </summary>
    public int[] _levelExperience = { 100, 300, 600, 1000, 1500, 2500, 4000, 6000, 9000 };

    /// <summary>
    /// Set when the profile on the server has changed; cleared when the profile is read again.
    /// </summary>
    public bool _needToresetProfile;

    private Dictionary<string, int> _buyedItems = new Dictionary<string, int>();
    private Dictionary<string, int> _consumables = new Dictionary<string, int>();

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Balance of the loaded profile: 0 money, 1 gold; 0 before the profile is loaded.
    /// </summary>
    public int GetMoney(int currencyIndex)
    {
        ProfileFromServer profile = Kostyl.profile_from_json;
        if (profile == null)
        {
            return 0;
        }
        return currencyIndex == 0 ? profile.money : profile.gold;
    }

    /// <summary>
    /// The level of the experience the player has.
    /// </summary>
    public int GetLevel()
    {
        CurrencyBehaviour currencies = FindObjectOfType<CurrencyBehaviour>();
        return RecalculateLevel(currencies != null ? (int)currencies.GetCurency(CurrencyType.EXPIRIENCE).Value : 0);
    }

    public int RecalculateLevel(int experience)
    {
        int level = 1;
        foreach (int need in _levelExperience)
        {
            if (experience >= need)
            {
                level++;
            }
        }
        return level;
    }

    /// <summary>
    /// Forgets the items and consumables before the profile is read again.
    /// </summary>
    public void FreeByedList()
    {
        _buyedItems.Clear();
        _consumables.Clear();
        _needToresetProfile = false;
    }

    public void AddBuyedItem(string itemKey, int value)
    {
        _buyedItems[itemKey] = value;
    }

    /// <summary>
    /// Whether the item with that database id (e.g. "item_c_su27") is bought.
    /// </summary>
    public bool IsBuyed(string itemKey)
    {
        int value;
        return _buyedItems.TryGetValue(itemKey, out value) && value > 0;
    }

    public void AddConsumables(string itemKey, int count)
    {
        _consumables[itemKey] = GetConsumables(itemKey) + count;
    }

    public int GetConsumables(string itemKey)
    {
        int count;
        return _consumables.TryGetValue(itemKey, out count) ? count : 0;
    }
}
