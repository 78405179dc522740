using UnityEngine;

public class ShopInfo
{
    private const string IS_GOT_TAG = "ShopInfoGot";

    private int mId;
    private BuyInfo mBuyInfo;
    private int mGoodNameId;
    private int mHintId;
    private int mDescId;
    private int mGoodAmountOrId;
    private int mGoodAmountOrId2;
    private int mGoodAmountOrId3;
    private int mPharseCurrency;
    private int mDiscount;
    private int mLanguage = -1;

    /// <summary>
    /// Coin and N2O packs are bought as their amount; other goods as one item.
    /// </summary>
    public ShopInfo(int id, int type, int goodNameId, int hintId, int descId, int goodAmountOrId, int goodAmountOrId2, int goodAmountOrId3, int pharseCurrency, int discount, string payCode)
    {
        mId = id;
        mGoodNameId = goodNameId;
        mHintId = hintId;
        mDescId = descId;
        mGoodAmountOrId = goodAmountOrId;
        mGoodAmountOrId2 = goodAmountOrId2;
        mGoodAmountOrId3 = goodAmountOrId3;
        mPharseCurrency = pharseCurrency;
        mDiscount = discount;
        int count = type == BuyInfo.TYPE_COIN || type == BuyInfo.TYPE_N2O ? goodAmountOrId : 1;
        mBuyInfo = new BuyInfo(id, id, null, count, pharseCurrency, type, null, payCode, null);
    }

    public int Id { get { return mId; } }

    /// <summary>
    /// The name is filled from the texts on the first read in each language (it takes the amount).
    /// </summary>
    public BuyInfo BuyInfo
    {
        get
        {
            if (mLanguage != i18n.CurrentLanguage)
            {
                mLanguage = i18n.CurrentLanguage;
                mBuyInfo.Name = string.Format(i18n.GetString(mGoodNameId), mGoodAmountOrId);
            }
            return mBuyInfo;
        }
    }

    public int GoodNameId { get { return mGoodNameId; } }

    public int HintId { get { return mHintId; } }

    public int DescId { get { return mDescId; } }

    public int GoodAmountOrId { get { return mGoodAmountOrId; } }

    public int GoodAmountOrId2 { get { return mGoodAmountOrId2; } }

    public int GoodAmountOrId3 { get { return mGoodAmountOrId3; } }

    /// <summary>
    /// In hundredths of the currency.
    /// </summary>
    public int PharseCurrency { get { return mPharseCurrency; } }

    /// <summary>
    /// In tenths: 8 is 80% of the old price.
    /// </summary>
    public int Discount { get { return mDiscount; } }

    public bool IsGot
    {
        get { return PlayerPrefs.GetInt(IS_GOT_TAG + mId, 0) == 1; }
        set { PlayerPrefs.SetInt(IS_GOT_TAG + mId, value ? 1 : 0); }
    }
}
