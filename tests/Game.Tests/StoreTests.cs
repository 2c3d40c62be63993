using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StoreTests : Scene
{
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

    [Fact]
    public void BuyEffectShowsTheItemAndHidesASecondLater()
    {
        MainMenuUiBuyEffect effect = Add<MainMenuUiBuyEffect>("BuyEffect");
        effect._animator = effect.gameObject.AddComponent<Animator>();
        effect._itemName = Add<Text>("Name", effect.gameObject);
        effect._icon = Add<Image>("Icon", effect.gameObject);
        BB_Item item = Item("item_c_su27", 100, 0);
        item._icon = Sprite.Create(new Texture2D(8, 8), new Rect(0, 0, 8, 8), Vector2.zero);
        effect.StartEffect(item);
        Assert.Equal("Su-27", effect._itemName.text);
        Assert.Same(item._icon, effect._icon.sprite);
        Assert.Equal(new[] { "BuyEffect" }, effect._animator.Triggers);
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
        Assert.Same(defaultTexture, camo.Camouflage.Texture);
        Sprite icon = camo.CamoIcon;
        Assert.Same(defaultTexture, icon.texture);
        Assert.Equal(new Rect(0, 0, 256, 64), icon.rect);
        loadout.DefaultCamouflage.Texture = new Texture2D(64, 64);
        Assert.Same(icon, camo.CamoIcon);

        Texture2D own = new Texture2D(32, 32);
        ItemShipCamouflage painted = Add<ItemShipCamouflage>("Painted");
        painted.Camouflage.Texture = own;
        Assert.Same(own, painted.Camouflage.Texture);
        Assert.Equal(new Rect(0, 0, 32, 16), painted.CamoIcon.rect);
    }
}
