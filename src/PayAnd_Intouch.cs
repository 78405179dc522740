/// <summary>
/// Maps a pay point through PaymentSettings.BuyIDs to a shop item's pay code.
/// </summary>
public class PayAnd_Intouch
{
    public string GetPayCode(int payPoint)
    {
        return ShopInfoData.datas[PaymentSettings.BuyIDs[payPoint]].BuyInfo.PayCode;
    }
}
