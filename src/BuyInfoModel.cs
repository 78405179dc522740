/*
 * Runs one purchase. Buy stores the item and both callbacks in a fresh model and, when asked to,
 * shows a confirm dialog whose OK starts Pay. OnPayResult credits coins or N2O on a "paid" result
 * and then calls success; any other result calls fail if one was given.
 */
using UnityEngine;

public class BuyInfoModel
{
    private BuyInfo mBuyInfo;
    private Constant.VoidStringDelegate mSuccess;
    private UIEventListener.VoidDelegate mFail;

    public static void Buy(BuyInfo buyInfo, AbstractController parent, Constant.VoidStringDelegate success, UIEventListener.VoidDelegate fail = null, bool confirm = true)
    {
        BuyInfoModel model = new BuyInfoModel();
        model.mBuyInfo = buyInfo;
        model.mSuccess = success;
        model.mFail = fail;
        if (!confirm)
        {
            model.Pay(null);
            return;
        }
        // Price is in hundredths, so 600 shows as 6 in the prompt.
        string msg = string.Format(i18n.GetString(600), buyInfo.Price / 100f, buyInfo.Name);
        ComponentConstant.CreateDialog(null, parent, buyInfo.Name, msg, new UIEventListener.VoidDelegate(model.Pay), fail);
    }

    private void Pay(GameObject go)
    {
        Payment.Pay(mBuyInfo, new Constant.VoidStringDelegate(OnPayResult));
    }

    private void OnPayResult(string result)
    {
        if (result != "paid")
        {
            if (mFail != null)
            {
                mFail(null);
            }
            return;
        }
        // Only coin and N2O packs are credited here; any other type only reports success.
        if (mBuyInfo.Type == BuyInfo.TYPE_COIN)
        {
            GameSettings.AddCountCoin(mBuyInfo.Count);
        }
        else if (mBuyInfo.Type == BuyInfo.TYPE_N2O)
        {
            GameSettings.AddCountN2O(mBuyInfo.Count);
        }
        mSuccess(string.Format(i18n.GetString(601), mBuyInfo.Name));
    }
}
