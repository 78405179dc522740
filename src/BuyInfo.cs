/// <summary>
/// Describes one purchasable item: its name, the count it grants, its price, its type (one of the
/// TYPE_ constants) and the pay code sent to billing. Only the name and the description can change
/// after construction.
/// </summary>
public class BuyInfo
{
    public const int TYPE_COIN = 1;
    public const int TYPE_N2O = 2;
    public const int TYPE_CHAPTER = 3;
    public const int TYPE_GIFT = 4;

    private string mName;
    private int mCount;
    private int mPrice;
    private int mType;
    private string mDesc;
    private string mPayCode;

    /// <summary>
    /// Only name, count, price, type, description and pay code are stored; id, gid and icon are
    /// taken but not kept.
    /// </summary>
    public BuyInfo(int id, int gid, string name, int count, int price, int type, string desc, string payCode, string icon)
    {
        mName = name;
        mCount = count;
        mPrice = price;
        mType = type;
        mDesc = desc;
        mPayCode = payCode;
    }

    public string Name { get { return mName; } set { mName = value; } }

    public int Count { get { return mCount; } }

    /// <summary>
    /// In hundredths of the currency.
    /// </summary>
    public int Price { get { return mPrice; } }

    public int Type { get { return mType; } }

    public string Desc { get { return mDesc; } set { mDesc = value; } }

    public string PayCode { get { return mPayCode; } }
}
