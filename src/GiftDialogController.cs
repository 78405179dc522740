/*
 * Buys and grants a gift. On Awake it sets the view's confirm button to buy the view's current
 * gift, with GetGift as the success callback. GetGift plays the obtain sound, marks the gift as
 * got and adds its coin and nitro amounts. It then shows a localized hint, calls the optional
 * gift-got handler and removes the dialog. Back removes the dialog without buying.
 */
using System;
using UnityEngine;

public class GiftDialogController : AbstractController
{
    private GiftDialogView dialogView = null;
    /// <summary>
    /// Optional. Set through SetOnGiftGotHandler and called with null once the gift is granted.
    /// </summary>
    private UIEventListener.VoidDelegate onGiftGot;

	private void Awake()
    {
        dialogView = gameObject.GetComponent<GiftDialogView>();
        // The button is wired directly here, with no delegate handed to the view.
        dialogView.btnConfirm.SetDelegate(new UIEventListener.VoidDelegate(BuyGiftConfirm));
    }

    private void BuyGiftConfirm(GameObject go)
    {
        ShopInfo gift = dialogView.CurrentGiftInfo;
        // Uses the three-argument Buy, passing this controller. GetGift runs only on success.
        BuyInfoModel.Buy(gift.BuyInfo, this, new Constant.VoidStringDelegate(GetGift));
    }

    public void GetGift(String msg)
    {
        ShopInfo gift = dialogView.CurrentGiftInfo;
        AudioUtil.PlaySoundEffect(dialogView.soundObtain);
        // Marks the shared ShopInfo object itself, not a copy.
        gift.IsGot = true;
     
        GameSettings.AddCountCoin(gift.GoodAmountOrId);
        GameSettings.AddCountN2O(gift.GoodAmountOrId2);

        // The incoming msg is replaced by hint HintId, formatted with the coin amount as {0} and
        // the nitro amount as {1}.
        msg = string.Format(i18n.GetString(gift.HintId), gift.GoodAmountOrId, gift.GoodAmountOrId2);
        ToastWidget.Toast(dialogView.GetParentPanel(), msg);
        if (onGiftGot != null)
        {
            onGiftGot(null);
        }
        // Removed last, after the toast and the handler have run.
        Remove();
    }
    public override void Back(GameObject button)
    {
        Remove();
    }
    public void SetOnGiftGotHandler(UIEventListener.VoidDelegate onGot)
    {
        onGiftGot = onGot;
    }
}
