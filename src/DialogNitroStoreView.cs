/*
 * Fills the nitro store labels with the amounts and prices of the first three SHOP_N2O entries. It
 * then gives the first button a fixed text and hides the rows of the second and third buttons.
 * Start attaches the controller's handlers to the buttons, and MoveOut plays the exit animation.
 */
using System.Collections.Generic;
using UnityEngine;

public class DialogNitroStoreView : AbstractView
{
    private CommonController commonController = null;
    public UITexture mask;
    public UILabel labelCountNitro1;
    public UILabel labelCountNitro2;
    public UILabel labelCountNitro3;

    public GameObject panMain;

    public UIEventListener.VoidDelegate delBuyNitro1;
    public UIEventListener.VoidDelegate delBuyNitro2;
    public UIEventListener.VoidDelegate delBuyNitro3;
    public UIEventListener.VoidDelegate delClose;
    public LabelButtonWidget btnBuyNitro1;
    public LabelButtonWidget btnBuyNitro2;
    public LabelButtonWidget btnBuyNitro3;
    public ImageButtonWidget btnClose;
    /// <summary>
    /// Nothing in this class sets this to false, so ScaleAble is always true.
    /// </summary>
    private bool scaleAble = true;

    public void InitDialog(CommonController commonController)
    {
        this.commonController = commonController;
        List<ShopInfo> shopInfos = ShopInfoManager.GetShopInfoByShopType(ShopInfoManager.ShopType.SHOP_N2O.ToString());
        this.labelCountNitro1.text = "x " + shopInfos[0].GoodAmountOrId;
        this.labelCountNitro2.text = "x " + shopInfos[1].GoodAmountOrId;
        this.labelCountNitro3.text = "x " + shopInfos[2].GoodAmountOrId;
        // The price is PharseCurrency divided by 100 and put into localized string 496. For
        // example, 199 becomes 1.99.
        this.btnBuyNitro1.label.text = string.Format(i18n.GetString(496), shopInfos[0].PharseCurrency / 100f);
        this.btnBuyNitro2.label.text = string.Format(i18n.GetString(496), shopInfos[1].PharseCurrency / 100f);
        this.btnBuyNitro3.label.text = string.Format(i18n.GetString(496), shopInfos[2].PharseCurrency / 100f);

        // Replaces the price text set above for the first button.
        this.btnBuyNitro1.label.text = "看完广告获得";
        // Hides the parent rows, so buttons 2 and 3 cannot be pressed.
        this.btnBuyNitro2.transform.parent.gameObject.SetActive(false);
        this.btnBuyNitro3.transform.parent.gameObject.SetActive(false);
    }


    private void Start()
    {
        this.btnBuyNitro1.SetDelegate(this.delBuyNitro1);
        this.btnBuyNitro2.SetDelegate(this.delBuyNitro2);
        this.btnBuyNitro3.SetDelegate(this.delBuyNitro3);
        this.btnClose.SetDelegate(this.delClose);
    }

    public void MoveOut()
    {
        // Needs a SwitchScaleWidget on panMain. The added fade runs from 1 to 0 over 0.2 s.
        this.panMain.GetComponent<SwitchScaleWidget>().Out();

        TweenAlpha tweenAlpha = this.gameObject.AddComponent<TweenAlpha>();
        tweenAlpha.from = 1;
        tweenAlpha.to = 0;
        tweenAlpha.duration = 0.2f;
        tweenAlpha.method = UITweener.Method.EaseOut;
    }

    public CommonController CommonController
    {
        get
        {
            return commonController;
        }
    }

    public bool ScaleAble
    {
        get
        {
            return scaleAble;
        }
    }
}
