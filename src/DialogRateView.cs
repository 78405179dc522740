/*
 * Holds the rate dialog, which has one confirm button and one close button. The Init methods store
 * the caller's confirm and cancel callbacks, and the longer overload also sets the title and the
 * localized confirm label. DisableScale only clears a flag, and MoveOut only fades the dialog. It
 * has no SwitchScaleWidget step, unlike the other dialog views.
 */
using UnityEngine;

public class DialogRateView : AbstractView
{
    private CommonController commonController = null;
    public UILabel title, labelConfirm; 
 
    public LabelButtonWidget btnConfirm;
    public ImageButtonWidget btnClose;
    /// <summary>
    /// delConfirm and delClose come from the controller. The Additional callbacks come from the
    /// caller, and the controller's Cancel runs delCancelAdditional when the dialog is closed.
    /// </summary>
    public UIEventListener.VoidDelegate delConfirm, delClose, delConfirmAdditional, delCancelAdditional;
    private bool scaleAble = true;

    public void InitDialog(CommonController commonController, string msg, UIEventListener.VoidDelegate delConfirm, UIEventListener.VoidDelegate delCancel)
    {
        this.commonController = commonController;
        this.delConfirmAdditional = delConfirm;
        this.delCancelAdditional = delCancel;
        if (Time.timeScale < 1)
        {
            DisableScale();
        }
    }
    public void InitDialog(CommonController commonController, string title, string msg, UIEventListener.VoidDelegate delConfirm, UIEventListener.VoidDelegate delCancel)
    {
        this.commonController = commonController;
        this.delConfirmAdditional = delConfirm;
        this.delCancelAdditional = delCancel;
        this.title.text = title;
        // The confirm label may be absent from the prefab.
        if (labelConfirm != null)
        {
            labelConfirm.text = i18n.GetString(3);
        }
        if (Time.timeScale < 1)
        {
            DisableScale();
        }
    }

    //只有一个按钮的提示，可以退出
    public void InitAlert(CommonController commonController, string title, string msg, UIEventListener.VoidDelegate delConfirm, UIEventListener.VoidDelegate delCancel)
    {
        // Stores the callbacks through the short overload, then sets the title and centres the
        // confirm button at x = 0.
        this.InitDialog(commonController, msg, delConfirm, delCancel);
        this.title.text = title;
        //居中
        Vector3 vec3 = btnConfirm.transform.localPosition;
        btnConfirm.transform.localPosition = new Vector3(0, vec3.y, vec3.z);
    }


    public void DisableScale()
    {
        // Only the flag changes here. The controller reads it to skip the delayed close.
        this.scaleAble = false;
    }

    private void Start()
    {
        this.btnConfirm.SetDelegate(this.delConfirm);


        this.btnClose.SetDelegate(this.delClose);
    }

    public void MoveOut()
    {
        // Adds a new TweenAlpha that fades from 1 to 0 over 0.2 s, the same time as the
        // controller's close delay.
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
