/*
 * Fills a gift purchase dialog from one shop entry, taking title, description and prices either
 * from store products or from the local ShopInfoData table. Store data is used only when a pay
 * point exists, the current pay way is PAY_WAY_INTOUCH and the gift's pay code is not "0000";
 * every other case uses the table, where currency values are divided by 100. Both branches show
 * coin and N2O lines priced from a reference pack and scaled to the gift's amounts, plus a
 * discount, an old price and a current price. The shop entry and the parent panel are kept so
 * callers can read them through CurrentGiftInfo and GetParentPanel.
 */
using System;
using UnityEngine;

public class GiftDialogView : AbstractView {
	private CommonController commonController;

	// show gift's detail information

	public LabelButtonWidget btnCancel, btnConfirm;
	public UILabel labelTitle,labelDescription,labelDiscount, labelCoin, labelN2O, labelPriceOld, labelPriceNow;
	public AudioClip soundObtain;

	private ShopInfo mGiftInfo;
	private GameObject parentPanel;
	// if this dialog belongs to a panel, we must save it and Index it when add tween action
	public void InitDialog(int shopInfoID, UIEventListener.VoidDelegate delClose, GameObject parentPanel) {
		btnCancel.SetDelegate (delClose);
		mGiftInfo = ShopInfoData.datas [shopInfoID];
		this.parentPanel = parentPanel;
		// A pay point of -1 skips the store lookup entirely, which sends the labels to the local
		// table branch.
		int payPoint = PaymentSettings.GetPayPointFromBuyID (shopInfoID);
		// These two pay points fetch the reference coin and N2O products whose prices are scaled
		// for the gift's coin and N2O lines.
		int bindCoin = 0;
		int bindN2O = 4;
		
		// init dev card price
		ProductInfo gProduct = null;
		ProductInfo gProductCoin = null;
		ProductInfo gProductN2O = null;


		if (payPoint != -1) {
			if(Payment.CurrentPayWay == Payment.PAY_WAY_INTOUCH) {
				string gInfo = ((PayAnd_Intouch)Payment.PayPlugin).GetPayCode(payPoint);
				string gInfoCoin = ((PayAnd_Intouch)Payment.PayPlugin).GetPayCode(bindCoin);
				string gInfoN2O = ((PayAnd_Intouch)Payment.PayPlugin).GetPayCode(bindN2O);
				
				if(!gInfo.Equals("0000")){
					gProduct = ProductInfoManager.GetInstance().GetProduct(gInfo);
					gProductCoin = ProductInfoManager.GetInstance().GetProduct(gInfoCoin);
					gProductN2O = ProductInfoManager.GetInstance().GetProduct(gInfoN2O);
				}
			}
		}
		// Only gProduct is checked; gProductCoin and gProductN2O must also be found or the price
		// lines below throw.
		if (gProduct != null) {

			labelTitle.text = gProduct.Title;
			labelDescription.text = gProduct.Description;

			// Any language other than index 0 hides the description label.
			if (i18n.CurrentLanguage != 0) {
				labelDescription.gameObject.SetActive (false);
			}

			if (mGiftInfo.Id == ShopInfoData.GIFT_ADVENTURE) {
				btnCancel.SetLabel(520); // only the adventure gift has delay view, other gift has cancel businuss
			} else {
				btnCancel.SetLabel(515); // cancel
			}

			btnConfirm.SetLabel(514); // buy

			// Per-unit price of the reference coin pack times the gift's coin amount, worked out
			// in float: a pack price of 6 for 100 coins and a gift of 500 coins gives 6 / 100 *
			// 500 = 30.
			float priceCoin = (float)gProductCoin.PriceAmount / ShopInfoData.datas[ShopInfoData.COIN_1].GoodAmountOrId * mGiftInfo.GoodAmountOrId;
			float priceN2O = (float)gProductN2O.PriceAmount / ShopInfoData.datas[ShopInfoData.N2O_1].GoodAmountOrId * mGiftInfo.GoodAmountOrId2;
			
			labelCoin.text = string.Format(i18n.GetString(511),mGiftInfo.GoodAmountOrId, priceCoin);
			labelN2O.text = string.Format(i18n.GetString(511),mGiftInfo.GoodAmountOrId2, priceN2O);
			labelDiscount.text = string.Format (i18n.GetString (327), mGiftInfo.Discount);
			// Recovers the undiscounted price with Discount in tenths: a price of 6 at Discount 5
			// gives 6 / 5 * 10 = 12.
			labelPriceOld.text = string.Format (i18n.GetString (512), gProduct.PriceAmount / mGiftInfo.Discount * 10d);
			labelPriceNow.text = string.Format(i18n.GetString(513), gProduct.PriceWord); // now

		} else {
			labelTitle.text = i18n.GetString (mGiftInfo.GoodNameId);
			labelDescription.text = i18n.GetString (mGiftInfo.DescId);
			
			if (i18n.CurrentLanguage != 0) {
				labelDescription.gameObject.SetActive (false);
			}
			
			if (mGiftInfo.Id == ShopInfoData.GIFT_ADVENTURE) {
				btnCancel.SetLabel(520); // only the adventure gift has delay view, other gift has cancel businuss
			} else {
				btnCancel.SetLabel(515); // cancel
			}
			
			btnConfirm.SetLabel(514); // buy
			
			// PharseCurrency is held in hundredths, so 600 becomes 6.00 before the same per-unit
			// scaling: 6 / 100 coins * 500 = 30.
			float priceCoin = ShopInfoData.datas[ShopInfoData.COIN_1].PharseCurrency / 100f / ShopInfoData.datas[ShopInfoData.COIN_1].GoodAmountOrId * mGiftInfo.GoodAmountOrId;
			float priceN2O = ShopInfoData.datas[ShopInfoData.N2O_1].PharseCurrency / 100f / ShopInfoData.datas[ShopInfoData.N2O_1].GoodAmountOrId * mGiftInfo.GoodAmountOrId2;
			
			labelCoin.text = string.Format(i18n.GetString(511),mGiftInfo.GoodAmountOrId, priceCoin);
			labelN2O.text = string.Format(i18n.GetString(511),mGiftInfo.GoodAmountOrId2, priceN2O);
			labelDiscount.text = string.Format (i18n.GetString (327), mGiftInfo.Discount);
			// The same old-price rule on hundredths: 600 / 5 / 10 = 12, which matches the store
			// branch's 6 / 5 * 10.
			labelPriceOld.text = string.Format (i18n.GetString (512), mGiftInfo.PharseCurrency / mGiftInfo.Discount / 10f);
			// Only the Intouch pay way gets a "USD " prefix on the table price; other pay ways
			// show the bare number.
			if(Payment.CurrentPayWay == Payment.PAY_WAY_INTOUCH) {
				labelPriceNow.text = string.Format(i18n.GetString(513),("USD " + (mGiftInfo.PharseCurrency / 100f).ToString())); // now
			} else {
				labelPriceNow.text = string.Format(i18n.GetString(513),(mGiftInfo.PharseCurrency / 100f)); // now
			}
		}
	}

	public ShopInfo CurrentGiftInfo {
		get {
			return mGiftInfo;
		}
	}

	public GameObject GetParentPanel () {
		return parentPanel;
	}
}
