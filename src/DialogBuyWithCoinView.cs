/*
 * Fills the buy-with-coins dialog and exposes its close animation. The controller's Awake sets
 * delConfirm and delCancel before InitDialog runs, so InitDialog keeps the caller's handlers in
 * the Additional fields. Start then binds the buttons to the controller's delegates.
 */
using UnityEngine;

public class DialogBuyWithCoinView : AbstractView
{

    private CommonController commonController;
    public UITexture mask;
    public GameObject panMain;
    public UILabel title;
    public UILabel titleCurrentCoin;
    public UILabel labelCurrentCoin;
    public UILabel titleLackCoin;
    public UILabel labelLackCoin;
    public UILabel titleSuggestCoin;
    public UILabel labelSuggestCoin;

    public LabelButtonWidget btnConfirm;
    public LabelButtonWidget btnCancel;

    public UIEventListener.VoidDelegate delConfirm;
    public UIEventListener.VoidDelegate delCancel;
    /// <summary>
    /// Caller-supplied handlers that the controller runs before closing; either may be null.
    /// </summary>
    public UIEventListener.VoidDelegate delConfirmAdditional;
    public UIEventListener.VoidDelegate delCancelAdditional;

    //是否需要缩放的动画，在调SetTimeScale的时候需要关闭，否则出现永远无法关闭的现象
    private bool scaleAble = true;

    /// <summary>
    /// suggest must be non-null because its price and Id are read here.
    /// </summary>
    public void InitDialog(CommonController commonController, string title, int productCoins, ShopInfo suggest, UIEventListener.VoidDelegate delConfirm, UIEventListener.VoidDelegate delCancel, int confirmStr)
    {
        this.commonController = commonController;

        this.delConfirmAdditional = delConfirm;
        this.delCancelAdditional = delCancel;

        this.title.text = title;
        btnCancel.SetLabel(520);
        btnConfirm.SetLabel("解锁");

        this.titleCurrentCoin.text = i18n.GetString(517);
        this.titleLackCoin.text = i18n.GetString(518);
        this.titleSuggestCoin.text = i18n.GetString(519);
        this.labelCurrentCoin.text = string.Format(i18n.GetString(523), GameSettings.CountCoin);
        // Shows the price and the shortfall; for example, a price of 500 with 320 coins gives 180,
        // and a balance above the price gives a negative shortfall.
        this.labelLackCoin.text = string.Format(i18n.GetString(524), productCoins, productCoins - GameSettings.CountCoin);
        string.Format(i18n.GetString(525), suggest.PharseCurrency / 100f, suggest.GoodAmountOrId);

        int payPoint = PaymentSettings.GetPayPointFromBuyID(suggest.Id);
        ProductInfo pi = null;
        if (payPoint != -1 && Payment.CurrentPayWay == Payment.PAY_WAY_INTOUCH)
        {
            string payCode = ((PayAnd_Intouch)Payment.PayPlugin).GetPayCode(payPoint);
            if (!payCode.Equals("0000"))
            {
                pi = ProductInfoManager.GetInstance().GetProduct(payCode);
            }
        }

        if (pi == null)
        {
            if (Payment.CurrentPayWay == Payment.PAY_WAY_INTOUCH)
            {
                string.Format(i18n.GetString(525), "USD " + suggest.PharseCurrency / 100f, suggest.GoodAmountOrId);
            }
            else
            {
                string.Format(i18n.GetString(525), suggest.PharseCurrency / 100f, suggest.GoodAmountOrId);
            }
        }
        else
        {
            string.Format(i18n.GetString(525), pi.PriceWord, suggest.GoodAmountOrId);
        }

        this.labelSuggestCoin.text = "看完广告解锁章节";


        // A dialog opened while time is slowed or paused closes without the scale and fade, since
        // DisableScale also turns off the SwitchScaleWidget's scaling.
        if (Time.timeScale < 1.0f)
        {
            DisableScale();
        }
    }

    public void DisableScale()
    {
        this.panMain.GetComponent<SwitchScaleWidget>().scaleAble = false;
        this.scaleAble = false;
    }

    /// <summary>
    /// Binding happens here, after Awake and InitDialog, so the buttons call the controller's
    /// Confirm and Cancel rather than the caller's handlers directly.
    /// </summary>
    void Start()
    {
        btnConfirm.SetDelegate(delConfirm);
        btnCancel.SetDelegate(delCancel);
    }

    /// <summary>
    /// Scale-out plus a 0.2 s alpha fade; the controller waits the same 0.2 s before removing the
    /// dialog.
    /// </summary>
    public void MoveOut()
    {
        this.panMain.GetComponent<SwitchScaleWidget>().Out();

        TweenAlpha tween = this.gameObject.AddComponent<TweenAlpha>();
        tween.from = 1f;
        tween.to = 0f;
        tween.duration = 0.2f;
        tween.method = UITweener.Method.EaseOut;
    }

    public CommonController CommonController
    {
        get { return commonController; }
    }

    public bool ScaleAble
    {
        get { return scaleAble; }
    }
}
