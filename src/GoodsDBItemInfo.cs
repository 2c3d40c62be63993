/*
 * Holds shop item data. FBGoodsDBItemInfo stores a product and a price, and GoodsDBItemInfo adds
 * one info object for each of six platforms to the shared base.
 */
using System;

[Serializable]
public class FBGoodsDBItemInfo
{
    public string product;
    public int price;
}


[Serializable]
public class GoodsDBItemInfo : GoodsDBItemInfoBase
{
    public FBGoodsDBItemInfo fbItemInfo;
    public MMGoodsDBItemInfo mmItemInfo;
    public MobileGoodsDBItemInfo mobileItemInfo;
    public ODKGoodsDBItemInfo odkItemInfo;
    public OfflineGoodsDBItemInfo offlineItemInfo;
    public VKGoodsDBItemInfo vkItemInfo;

    /// <summary>
    /// Every platform object is created here, so a newly constructed instance has none of the six
    /// fields null.
    /// </summary>
    public GoodsDBItemInfo()
        : base()
    {
        mmItemInfo = new MMGoodsDBItemInfo();
        mobileItemInfo = new MobileGoodsDBItemInfo();
        odkItemInfo = new ODKGoodsDBItemInfo();
        offlineItemInfo = new OfflineGoodsDBItemInfo();
        vkItemInfo = new VKGoodsDBItemInfo();
        fbItemInfo = new FBGoodsDBItemInfo();
    }
}
