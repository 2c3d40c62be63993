using UnityEngine;

/// <summary>
/// The hangar's customizer: buys items through the backend and is told by it when its answers arrive.
/// </summary>
public class BB_Customizer : MonoBehaviour
{
    public static BB_Customizer instance;

    void Awake()
    {
        instance = this;
    }

    public void ItemBuy(string dbIdx, int price, int priceGold, int count)
    {
        PhpVersionTest.I.BuyItem(dbIdx, price, priceGold, count);
    }

    /// <summary>
    /// Money, items or nick changed on the server: the profile is asked for again.
    /// </summary>
    void OnBuyItem()
    {
        ReloadProfile();
    }

    void OnNameChanged()
    {
        ReloadProfile();
    }

    void OnPremiumGeted()
    {
        ReloadProfile();
    }

    void OnFleetCreated()
    {
        PhpVersionTest.I.GetFleets();
    }

    void OnFleetUpdated()
    {
        Debug.Log("Fleet: " + Kostyl.fleets_from_json.name);
    }

    void OnGetLeaders()
    {
        LeadsFromServer first = Kostyl.leads_from_json[0];
        Debug.Log("Leader: " + (first != null ? first.nick : string.Empty));
    }

    void OnItemParsed()
    {
        Debug.Log("Items parsed, money: " + BB_PlayerInfo.instance.GetMoney(0) + ", gold: " + BB_PlayerInfo.instance.GetMoney(1));
    }

    void ReloadProfile()
    {
        PhpVersionTest.I.GetProfile(string.Empty, false);
    }
}
