/*
 * Checks the store panel, the buy effect and camouflage items through a scene fixture. Item builds
 * a store item with test-given prices, and Market builds the panel inactive, attaches every grid,
 * button and label it reads, then activates it and steps once, asserting no exception was logged
 * while it was still empty. Tests then add items, toggle the panel so it selects, and compare
 * button and label states through Shown. One test runs against a backend and waits on its profile
 * flag after each request.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StoreTests : Scene
{
    /// <summary>
    /// The asserts expect labels such as "Su-27" and "Heavy air superiority fighter" for these ids,
    /// not the raw _itemName and _itemDesc set here.
    /// </summary>
    static BB_Item Item(string dBidx, int price, int priceGold, int reqLevel = 0, bool canUpgrade = false)
    {
        BB_Item item = Add<BB_Item>(dBidx);
        item._dBidx = dBidx;
        item._itemName = dBidx;
        item._itemDesc = dBidx + "_desc";
        item._price = price;
        item._priceGold = priceGold;
        item._reqLevel = reqLevel;
        item._canUpgrade = canUpgrade;
        return item;
    }

    /// <summary>
    /// Plain children of the panel, used only for their active flag.
    /// </summary>
    static GameObject Part(string name, LoadOutMarketplace market)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(market.transform);
        return go;
    }

    /// <summary>The store panel as the scene holds it: enabled while still empty, with nothing to select yet.</summary>
    static LoadOutMarketplace Market()
    {
        GameObject panel = new GameObject("Market");
        // The panel stays inactive while its references are wired, so activating it runs its
        // startup with everything set and an empty item list.
        panel.SetActive(false);
        LoadOutMarketplace market = panel.AddComponent<LoadOutMarketplace>();
        market.StoryGrid = Add<UIGrid>("Grid", panel);
        UIStoreItem cell = Add<UIStoreItem>("StoreItem");
        cell.SelectedMark = new GameObject("Mark");
        cell.SelectedMark.transform.SetParent(cell.transform);
        market.ItemReference = cell.gameObject;
        market.BuyButton = Part("Buy", market);
        market.DonateButton = Part("Donate", market);
        market.UpgradeButton = Part("Upgrade", market);
        market.UpgradeButton.AddComponent<ButtonDriver>();
        market.ParamsButton = Part("Params", market);
        market.ParamsButton.AddComponent<ButtonDriver>();
        market.PriceGold = Part("PriceGold", market);
        market.PriceMoney = Part("PriceMoney", market);
        market.OKMoneyLabel = Part("OKMoney", market);
        market.NoMoneyLabel = Part("NoMoney", market);
        market.Item_NamwLabel = Add<UILabel>("Name", panel);
        market.Item_DescLabel = Add<UILabel>("Desc", panel);
        market.Item_CostMoneyLabel = Add<UILabel>("CostMoney", panel);
        market.Item_CostGoldLabel = Add<UILabel>("CostGold", panel);
        market.StoryItems = new List<GameObject>();
        panel.SetActive(true);
        Step();
        // Any logged line starting with "Exception" fails the helper.
        Assert.DoesNotContain(Debug.Lines, l => l.StartsWith("Exception"));
        return market;
    }

    static bool[] Shown(LoadOutMarketplace m)
    {
        // The order is buy, donate, upgrade, params, enough-money label, no-money label; the
        // expected arrays in the tests follow it.
        return new[] { m.BuyButton.activeSelf, m.DonateButton.activeSelf, m.UpgradeButton.activeSelf, m.ParamsButton.activeSelf, m.OKMoneyLabel.activeSelf, m.NoMoneyLabel.activeSelf };
    }

    [Fact]
    public void MarketLaysOutItemsSelectsAndShowsButtonsByMoneyLevelAndBought()
    {
        // A profile of 500 money and 5 gold, one owned item and 300 experience set up the cases
        // below.
        Kostyl.profile_from_json = new ProfileFromServer { money = 500, gold = 5 };
        Add<BB_PlayerInfo>("Player").AddBuyedItem("item_c_ch", 1);
        Add<CurrencyBehaviour>().AddCurrency(CurrencyType.EXPIRIENCE, 300);
        LoadOutMarketplace market = Market();
        // Items go in with keys 2, 1, 3, 4; the list keeps insertion order, so the first cell is
        // named after key 2, while positions follow the keys: key 2 at x 200, key 1 at zero.
        market.AddItemToMarket(Item("item_c_su27", 300, 0, 3), "2");
        market.AddItemToMarket(Item("item_c_f22", 100, 10), "1");
        market.AddItemToMarket(Item("item_c_pakfa", 10, 0, 4), "3");
        market.AddItemToMarket(Item("item_c_ch", 0, 0, 0, true), "4");
        Step();
        List<GameObject> cells = market.StoryItems;
        Assert.Equal("2_StoreItem(Clone)", cells[0].name);
        Assert.Same(market.StoryGrid.transform, cells[0].transform.parent);
        Near(new Vector3(200, 0, 0), cells[0].transform.localPosition);
        Near(Vector3.zero, cells[1].transform.localPosition);

        // Toggling the panel off and on selects the first cell in the list and fills the labels
        // from it.
        market.gameObject.SetActive(false);
        market.gameObject.SetActive(true);
        Assert.Same(cells[0], market.SelectedItem);
        Assert.Equal(new[] { "Su-27", "Heavy air superiority fighter", "300", "0" }, new[] { market.Item_NamwLabel.text, market.Item_DescLabel.text, market.Item_CostMoneyLabel.text, market.Item_CostGoldLabel.text });
        Assert.True(market.PriceMoney.activeSelf);
        Assert.False(market.PriceGold.activeSelf);
        // With 500 money against a price of 300 and level 3 met, only buy and the enough-money
        // label show; a gold price of 0 keeps the gold price hidden.
        Assert.Equal(new[] { true, false, false, false, true, false }, Shown(market));

        UIStoreItem cell = cells[1].GetComponent<UIStoreItem>();
        cell.SelectMe("true");
        Assert.True(cell.SelectedMark.activeSelf);
        Assert.Same(cells[1], market.SelectedItem);
        Assert.True(market.PriceGold.activeSelf);
        // This item asks 10 gold with only 5 held, so donate and the no-money label show even
        // though its 100 money is affordable.
        Assert.Equal(new[] { false, true, false, false, false, true }, Shown(market));
        cells[2].GetComponent<UIStoreItem>().SelectMe("true");
        // Level 4 is not reached with 300 experience, while level 3 was, so every flag is off even
        // though 10 money is affordable.
        Assert.Equal(new bool[6], Shown(market));
        cells[3].GetComponent<UIStoreItem>().SelectMe("true");
        // The owned, upgradable item shows upgrade and params, and both buttons carry its id as
        // their parameter.
        Assert.Equal(new[] { false, false, true, true, false, false }, Shown(market));
        Assert.Equal("item_c_ch", market.UpgradeButton.GetComponent<ButtonDriver>()._parametr1);
        Assert.Equal("item_c_ch", market.ParamsButton.GetComponent<ButtonDriver>()._parametr1);

        market.DeselectAll();
        Assert.DoesNotContain(cells, c => c.GetComponent<UIStoreItem>().SelectedMark.activeSelf);
        // ClearMarket empties the list and blanks all four labels; the cell object is gone one
        // step later.
        market.ClearMarket();
        Assert.Empty(market.StoryItems);
        Assert.Equal("", market.Item_NamwLabel.text + market.Item_DescLabel.text + market.Item_CostMoneyLabel.text + market.Item_CostGoldLabel.text);
        Step();
        Assert.True(cell == null);
    }

    [Fact]
    public void BuyingTheSelectedItemGoesToTheServerAndTheRefreshedProfileHoldsIt()
    {
        PhpVersionTest php = StartBackend();
        StepUntil(() => php.profile_loaded);
        LoadOutMarketplace market = Market();
        market.AddItemToMarket(Item("item_c_su27", 1000, 10), "1");
        market.gameObject.SetActive(false);
        market.gameObject.SetActive(true);
        UIStoreItem cell = market.StoryItems[0].GetComponent<UIStoreItem>();
        Assert.False(cell.GetBuyedStatus());
        Assert.True(market.BuyButton.activeSelf);

        // Resetting the flag before BuyItem makes the wait below end on the profile fetched after
        // buying, not the earlier one.
        php.profile_loaded = false;
        market.BuyItem();
        StepUntil(() => php.profile_loaded);
        Assert.True(cell.GetBuyedStatus());
        // The server stores a count of 1 for the item and the two balances then read 4000 and 40;
        // reselecting hides buy because the item is owned.
        Assert.Equal(1, (int)Server.Profile("vk1")["item_c_su27"]);
        Assert.Equal(new[] { 4000, 40 }, new[] { BB_PlayerInfo.instance.GetMoney(0), BB_PlayerInfo.instance.GetMoney(1) });
        cell.SelectMe("true");
        Assert.False(market.BuyButton.activeSelf);
    }

    [Fact]
    public void BuyEffectShowsTheItemAndHidesASecondLater()
    {
        MainMenuUiBuyEffect effect = Add<MainMenuUiBuyEffect>("BuyEffect");
        effect._animator = effect.gameObject.AddComponent<Animator>();
        effect._itemName = Add<Text>("Name", effect.gameObject);
        effect._icon = Add<Image>("Icon", effect.gameObject);
        BB_Item item = Item("item_c_su27", 100, 0);
        item._icon = Sprite.Create(new Texture2D(8, 8), new Rect(0, 0, 8, 8), Vector2.zero);
        // StartEffect sets the display name, copies the icon sprite and fires the BuyEffect
        // trigger once.
        effect.StartEffect(item);
        Assert.Equal("Su-27", effect._itemName.text);
        Assert.Same(item._icon, effect._icon.sprite);
        Assert.Equal(new[] { "BuyEffect" }, effect._animator.Triggers);
        // The object is still active after nine steps and inactive after two more.
        Step(9);
        Assert.True(effect.gameObject.activeSelf);
        Step(2);
        Assert.False(effect.gameObject.activeSelf);
    }

    [Fact]
    public void DefaultCamouflageTakesTheLoadoutTextureAndTheIconIsMadeOnce()
    {
        Texture2D defaultTexture = new Texture2D(256, 128);
        BB_LodoutData loadout = Add<BB_LodoutData>("Loadout");
        loadout.DefaultCamouflage.Texture = defaultTexture;
        ItemShipCamouflage camo = Add<ItemShipCamouflage>("Camo");
        camo._isDefault = true;
        // A default camouflage takes the loadout's default texture rather than one of its own.
        Assert.Same(defaultTexture, camo.Camouflage.Texture);
        Sprite icon = camo.CamoIcon;
        Assert.Same(defaultTexture, icon.texture);
        // The icon spans the full width and the bottom half of the texture: 256 by 128 gives a
        // rect of 256 by 64 from the origin.
        Assert.Equal(new Rect(0, 0, 256, 64), icon.rect);
        // Changing the loadout texture afterwards leaves the same icon object, so it is built once
        // and kept.
        loadout.DefaultCamouflage.Texture = new Texture2D(64, 64);
        Assert.Same(icon, camo.CamoIcon);

        Texture2D own = new Texture2D(32, 32);
        ItemShipCamouflage painted = Add<ItemShipCamouflage>("Painted");
        painted.Camouflage.Texture = own;
        Assert.Same(own, painted.Camouflage.Texture);
        // A camouflage not marked default keeps the texture set on it, and 32 by 32 gives an icon
        // of 32 by 16.
        Assert.Equal(new Rect(0, 0, 32, 16), painted.CamoIcon.rect);
    }
}
