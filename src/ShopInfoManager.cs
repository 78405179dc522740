/*
 * Lists the shop entries of one type, given by its enum name; the enum values equal the BuyInfo
 * type codes, so the parsed name casts straight to the code compared.
 */
using System;
using System.Collections.Generic;

public class ShopInfoManager
{
    public enum ShopType
    {
        SHOP_COIN = BuyInfo.TYPE_COIN,
        SHOP_N2O = BuyInfo.TYPE_N2O
    }

    public static List<ShopInfo> GetShopInfoByShopType(string shopType)
    {
        // A name that is not in ShopType makes Enum.Parse throw.
        int type = (int)Enum.Parse(typeof(ShopType), shopType);
        List<ShopInfo> shopInfos = new List<ShopInfo>();
        foreach (ShopInfo shopInfo in ShopInfoData.datas)
        {
            if (shopInfo != null && shopInfo.BuyInfo.Type == type)
            {
                shopInfos.Add(shopInfo);
            }
        }
        return shopInfos;
    }
}
