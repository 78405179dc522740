public class PayAnd_Intouch
{
    public string GetPayCode(int payPoint)
    {
        if (payPoint < 0 || payPoint >= PaymentSettings.BuyIDs.Length)
            return "0000";
        return ShopInfoData.datas[PaymentSettings.BuyIDs[payPoint]].BuyInfo.PayCode ?? "0000";
    }
}
