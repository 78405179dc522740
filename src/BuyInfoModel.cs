using UnityEngine;

public class BuyInfoModel
{
    public static void Buy(BuyInfo buyInfo, AbstractController parent, Constant.VoidStringDelegate success, UIEventListener.VoidDelegate fail = null, bool confirm = true)
    {
        if (!confirm)
        {
            Pay(buyInfo, success, fail);
            return;
        }
        string msg = string.Format(i18n.GetString(600), buyInfo.Price / 100f, buyInfo.Name);
        ComponentConstant.CreateDialog(null, parent, buyInfo.Name, msg, delegate(GameObject go) { Pay(buyInfo, success, fail); }, fail);
    }

    private static void Pay(BuyInfo buyInfo, Constant.VoidStringDelegate success, UIEventListener.VoidDelegate fail)
    {
        Payment.Pay(buyInfo, delegate(string result)
        {
            if (result != "paid")
            {
                if (fail != null)
                    fail(null);
                return;
            }
            if (buyInfo.Type == BuyInfo.TYPE_COIN)
                GameSettings.AddCountCoin(buyInfo.Count);
            else if (buyInfo.Type == BuyInfo.TYPE_N2O)
                GameSettings.AddCountN2O(buyInfo.Count);
            success(string.Format(i18n.GetString(601), buyInfo.Name));
        });
    }
}
