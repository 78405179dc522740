/// <summary>
/// Builds the fixed shop catalog once, as an array indexed by shop id: three coin packs, three N2O
/// packs, ten chapters and two gifts. Slots given no entry stay null, so readers such as
/// ShopInfoManager must skip nulls.
/// </summary>
public class ShopInfoData
{
    public const int COIN_1 = 0;
    public const int COIN_2 = 1;
    public const int COIN_3 = 2;
    public const int N2O_1 = 3;
    public const int N2O_2 = 4;
    public const int N2O_3 = 5;
    public const int CHAPTER_1 = 53;
    public const int GIFT_ADVENTURE = 73;
    public const int GIFT_BIG = 74;

    /// <summary>
    /// Array length; it must stay above the highest id, GIFT_BIG at 74, or that assignment throws.
    /// </summary>
    public const int _ID_MAX = 75;

    /// <summary>
    /// Indexed by shop id; the ids between the groups are unused.
    /// </summary>
    public static readonly ShopInfo[] datas = CreateDatas();

    private static ShopInfo[] CreateDatas()
    {
        ShopInfo[] shop = new ShopInfo[_ID_MAX];
        // After the type come the name, hint and description text ids, three amount-or-id slots,
        // the price in hundredths, the discount in tenths and the pay code: coin_600 costs 600,
        // that is 6.00, at 10, no discount.
        shop[COIN_1] = new ShopInfo(COIN_1, BuyInfo.TYPE_COIN, 602, 602, 602, 600, 0, 0, 600, 10, "coin_600");
        shop[COIN_2] = new ShopInfo(COIN_2, BuyInfo.TYPE_COIN, 602, 602, 602, 1500, 0, 0, 1200, 8, "coin_1500");
        shop[COIN_3] = new ShopInfo(COIN_3, BuyInfo.TYPE_COIN, 602, 602, 602, 4000, 0, 0, 3000, 7, "coin_4000");
        shop[N2O_1] = new ShopInfo(N2O_1, BuyInfo.TYPE_N2O, 603, 603, 603, 20, 0, 0, 600, 10, "n2o_20");
        shop[N2O_2] = new ShopInfo(N2O_2, BuyInfo.TYPE_N2O, 603, 603, 603, 50, 0, 0, 1200, 8, "n2o_50");
        shop[N2O_3] = new ShopInfo(N2O_3, BuyInfo.TYPE_N2O, 603, 603, 603, 150, 0, 0, 3000, 7, "n2o_150");
        // Ten chapters take ids 53 to 62, with pay codes chapter_1 to chapter_10.
        for (int i = 0; i < 10; i++)
            shop[CHAPTER_1 + i] = new ShopInfo(CHAPTER_1 + i, BuyInfo.TYPE_CHAPTER, 604, 605, 605, 0, 0, 0, 600, 10, "chapter_" + (i + 1));
        shop[GIFT_ADVENTURE] = new ShopInfo(GIFT_ADVENTURE, BuyInfo.TYPE_GIFT, 606, 607, 608, 1200, 10, 0, 1200, 8, "gift_adventure");
        shop[GIFT_BIG] = new ShopInfo(GIFT_BIG, BuyInfo.TYPE_GIFT, 609, 610, 611, 7, 8, 9, 3000, 5, "gift_big");
        return shop;
    }
}
