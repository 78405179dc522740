/*
 * Handles confirming a big gift. The confirm button starts a purchase of the gift's BuyInfo
 * through BuyInfoModel, with GetGift as the success callback. GetGift grants the rewards, toasts
 * the gift's hint on the parent panel, calls the optional onGiftGot handler and removes the
 * dialog. The view must already hold the gift from its InitDialog before confirm is pressed.
 */
using UnityEngine;

public class BigGiftDialogController : AbstractController
{

    private BigGiftDialogView dialogView;
    private UIEventListener.VoidDelegate onGiftGot;

    void Awake()
    {
        dialogView = GetComponent<BigGiftDialogView>();

        dialogView.btnConfirm.SetDelegate(BuyGiftConfirm);
    }

    void BuyGiftConfirm(GameObject go)
    {
        ShopInfo giftInfo = dialogView.CurrentGiftInfo;

        BuyInfoModel.Buy(giftInfo.BuyInfo, this, new Constant.VoidStringDelegate(this.GetGift), null, false);
    }

    public void GetGift(string msg)
    {
        ShopInfo giftInfo = dialogView.CurrentGiftInfo;
        AudioUtil.PlaySoundEffect(dialogView.soundObtain);
        giftInfo.IsGot = true;

        // Grants a fixed 1000 N2O, then unlocks the three cars whose ids are stored in the gift's
        // ShopInfo.
        GameSettings.AddCountN2O(1000);

        CarInfo car1 = CarInfoManager.GetCarInfoById(giftInfo.GoodAmountOrId);
        car1.UnlockCarImmediately(null);
        CarInfo car2 = CarInfoManager.GetCarInfoById(giftInfo.GoodAmountOrId2);
        car2.UnlockCarImmediately(null);
        CarInfo car3 = CarInfoManager.GetCarInfoById(giftInfo.GoodAmountOrId3);
        car3.UnlockCarImmediately(null);

        // The incoming message is replaced by the gift's localized hint text before the toast.
        msg = i18n.GetString(giftInfo.HintId);
        ToastWidget.Toast(dialogView.GetParentPanel(), msg);

        if (this.onGiftGot != null)
            this.onGiftGot(null);

        Remove();
    }

    public override void Back(GameObject button)
    {
        Remove();
    }

    public void SetOnGiftGotHandler(UIEventListener.VoidDelegate onGot)
    {
        this.onGiftGot = onGot;
    }
}
