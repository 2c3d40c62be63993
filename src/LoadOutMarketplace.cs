/*
 * Runs a store panel. AddItemToMarket creates a UIStoreItem row for each BB_Item under StoryGrid
 * and keeps it in StoryItems. SetSelected fills the detail labels and decides which of the buy,
 * donate, upgrade and params buttons show, and BuyItem sends the selected item's id, prices and
 * count to BB_Customizer. OnEnable resets the details and selects the first row.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class LoadOutMarketplace : MonoBehaviour
{
    public static LoadOutMarketplace instance;

    public UIGrid StoryGrid;
    public GameObject ItemReference;
 
    public GameObject BuyButton;
    public GameObject DonateButton;
    public GameObject UpgradeButton;
    public GameObject ParamsButton;

    public GameObject PriceGold;
    public GameObject PriceMoney;

    public GameObject OKMoneyLabel;
    public GameObject NoMoneyLabel;

    public UnityEngine.MeshRenderer BigIco;
  
    public List<GameObject> StoryItems;

    /// <summary>
    /// The row shown in the detail labels; null after the details are cleared, and BuyItem does
    /// nothing while it is null.
    /// </summary>
    public GameObject SelectedItem;

    //Item Parametr Labels
    public UILabel Item_NamwLabel;
    public UILabel Item_DescLabel;
    public UILabel Item_CostMoneyLabel;
    public UILabel Item_CostGoldLabel;

    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        BuyButton.active = false;
    }

    //deselect all
    public void DeselectAll()
    {
        foreach (GameObject item in StoryItems)
        {
            // SelectMe takes the state as the string "false".
            item.GetComponent<UIStoreItem>().SelectMe("false");
        }

        BuyButton.active = false;
    }

    //Очистка параметров

    private void ClearItemParametr()
    {
        Item_NamwLabel.text = string.Empty;
        Item_CostMoneyLabel.text = string.Empty;
        Item_CostGoldLabel.text = string.Empty;
        Item_DescLabel.text = string.Empty;

        SelectedItem = null;
    }

    public void SetSelected(GameObject selected)
    {
        //Выводим информацию о том что выделили
        SelectedItem = selected;

        // The selected object must carry a UIStoreItem; every line below reads through it.
        UIStoreItem tempItem = SelectedItem.GetComponent<UIStoreItem>();
        Item_NamwLabel.text = tempItem.GetItemReference().GetItemName();
        Item_CostMoneyLabel.text = tempItem.GetItemReference()._price.ToString();
        Item_CostGoldLabel.text = tempItem.GetItemReference()._priceGold.ToString();
        Item_DescLabel.text = tempItem.GetItemReference().GetItemDesc();
        
        // A price section shows only for a price above zero: a money price of 500 with a gold
        // price of 0 shows money only.
        PriceMoney.SetActive(tempItem.GetItemReference()._price > 0);
        PriceGold.SetActive(tempItem.GetItemReference()._priceGold > 0);

        if (!tempItem.GetBuyedStatus())
        {
            // Both currencies must cover their prices at the same time. With 300 money against a
            // price of 500, 300 - 500 = -200, so Donate shows instead of Buy.
            if ((BB_PlayerInfo.instance.GetMoney(0) - tempItem.GetItemReference()._price >= 0) && (BB_PlayerInfo.instance.GetMoney(1) - tempItem.GetItemReference()._priceGold >= 0))
            {
                UpgradeButton.active = false;
                DonateButton.active = false;
                BuyButton.active = true;

                OKMoneyLabel.active = true;
                NoMoneyLabel.active = false;
            }
            else
            {
                UpgradeButton.active = false;
                DonateButton.active = true;
                BuyButton.active = false;
                OKMoneyLabel.active = false;
                NoMoneyLabel.active = true;

            }

            // Below the required level, this hides every button and money label, overriding the
            // affordability choice above.
            if (BB_PlayerInfo.instance.GetLevel() < tempItem.GetItemReference().GetItemReqLevel())
            {
                DonateButton.active = false;
                NoMoneyLabel.active = false;
                OKMoneyLabel.active = false;
                BuyButton.active = false;
                UpgradeButton.active = false;
            }
        }
        else
        {
            // For an owned item, only the upgrade button can show, and its ButtonDriver gets the
            // item object's name as its parameter.
            BuyButton.active = false;
            NoMoneyLabel.active = false;
            OKMoneyLabel.active = false;
            DonateButton.active = false;
            UpgradeButton.SetActive(tempItem.GetItemReference().GetCanUpgrade());
            UpgradeButton.GetComponent<ButtonDriver>()._parametr1 = tempItem.ItemReference.gameObject.name;
        }

        // The params button follows the upgrade flag whether or not the item is owned.
        ParamsButton.SetActive(tempItem.GetItemReference().GetCanUpgrade());
        ParamsButton.GetComponent<ButtonDriver>()._parametr1 = tempItem.ItemReference.gameObject.name;
    }

    //adding item

    public void AddItemToMarket(BB_Item item,string sortNum)
    {
        GameObject tempItem = Instantiate(ItemReference, Vector3.zero, Quaternion.identity) as GameObject;
        // A sortNum of "03" gives "03_" followed by the clone's name.
        tempItem.name = sortNum + "_" + tempItem.name;

        tempItem.GetComponent<UIStoreItem>().LoadItemReference(item);
        // After parenting, local position and scale are reset so the row starts at the grid origin
        // with unit scale until the grid repositions it.
        tempItem.transform.parent = StoryGrid.gameObject.transform;
        tempItem.transform.localPosition = new Vector3(0, 0, 0);
        tempItem.transform.localScale = new Vector3(1, 1, 1);
        StoryGrid.repositionNow = true;

        StoryItems.Add(tempItem);

        RecalculateGrid();
    }

    public void ClearMarket()
    {
        if (StoryItems.Count > 0)
        {
            foreach (GameObject item in StoryItems)
            {

                // Destroy takes effect later in the frame; the list is cleared right after the
                // loop.
                Destroy(item);
            }

            StoryItems.Clear();
        }
        ClearItemParametr();

        RecalculateGrid();
    }

    //Переразметка

    public void RecalculateGrid()
    {
        StoryGrid.repositionNow = true;
    }

    //Когда включаетcя показываем первый итем

    void OnEnable()
    {
        // Details are cleared first, so an empty store leaves the labels blank and SelectedItem
        // null.
        ClearItemParametr();

        RecalculateGrid();

        // An empty store has nothing to select yet.
        if (StoryItems.Count > 0)
        {
            SetSelected(StoryItems[0]);
        }
    }

    /// <summary>
    /// Покупка выбранного итема
    /// </summary>
    public void BuyItem()
    {
        Debug.Log("Item buying!");
        if (SelectedItem != null)
        {
            // Id, money price, gold price and buy count all come from the selected row's item
            // reference; BB_Customizer handles the purchase.
            BB_Customizer.instance.ItemBuy(SelectedItem.GetComponent<UIStoreItem>().GetItemReference().GetDBidx(),
                                                SelectedItem.GetComponent<UIStoreItem>().GetItemReference().GetItemPrice(),
                                                SelectedItem.GetComponent<UIStoreItem>().GetItemReference().GetItemPriceGold(),
                                                SelectedItem.GetComponent<UIStoreItem>().GetItemReference().GetBuyCount());
        }
    }
}
