/*
 * A serializable record pairing a product name with an integer price.
 */
using System;

[Serializable]
public class MMGoodsDBItemInfo
{
    public string product;
    public int price;
}
