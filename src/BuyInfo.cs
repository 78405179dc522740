public class BuyInfo
{
    public const int TYPE_COIN = 1;
    public const int TYPE_N2O = 2;
    public const int TYPE_CHAPTER = 3;
    public const int TYPE_GIFT = 4;

    private int mId;
    private int mGID;
    private string mName;
    private int mCount;
    private int mPrice;
    private int mType;
    private string mDesc;
    private string mPayCode;
    private string mIcon;

    public BuyInfo(int id, int gid, string name, int count, int price, int type, string desc, string payCode, string icon)
    {
        mId = id;
        mGID = gid;
        mName = name;
        mCount = count;
        mPrice = price;
        mType = type;
        mDesc = desc;
        mPayCode = payCode;
        mIcon = icon;
    }

    public int Id { get { return mId; } }

    public int GID { get { return mGID; } }

    public string Name { get { return mName; } set { mName = value; } }

    public int Count { get { return mCount; } }

    /// <summary>
    /// In hundredths of the currency.
    /// </summary>
    public int Price { get { return mPrice; } }

    public int Type { get { return mType; } }

    public string Desc { get { return mDesc; } set { mDesc = value; } }

    public string PayCode { get { return mPayCode; } }

    public string Icon { get { return mIcon; } }
}
