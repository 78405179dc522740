/*
 * Holds the common dialog's labels, buttons and callbacks. The Init methods store the message, an
 * optional title and the caller's confirm/cancel callbacks, which the controller runs before
 * closing. InitAlert hides the cancel button and centres the confirm button. Start attaches the
 * controller's handlers to the buttons.
 */
using UnityEngine;

public class DialogCommonView : AbstractView
{
	private CommonController commonController = null;
    public UITexture mask;
    public UILabel title, content, labelConfirm, labelCancel;
    public GameObject panMain;

	public LabelButtonWidget btnConfirm, btnCancel;
    public ImageButtonWidget btnClose;
	/// <summary>
	/// delConfirm, delCancel and delClose come from the controller. The two Additional delegates
	/// come from the caller and may be null.
	/// </summary>
	public UIEventListener.VoidDelegate delConfirm, delCancel, delClose, delConfirmAdditional, delCancelAdditional;
    private bool scaleAble = true;

    public void InitDialog(CommonController commonController, string msg, UIEventListener.VoidDelegate delConfirm, UIEventListener.VoidDelegate delCancel)
    {
        this.commonController = commonController;
        content.text = msg;
        this.delConfirmAdditional = delConfirm;
        this.delCancelAdditional = delCancel;
        if (Time.timeScale < 1)
        {
            DisableScale();
        }
    }
    public void InitDialog(CommonController commonController, string title , string msg, UIEventListener.VoidDelegate delConfirm, UIEventListener.VoidDelegate delCancel)
    {
        this.commonController = commonController;
        content.text = msg;
        this.title.text = title;
        this.delConfirmAdditional = delConfirm;
        this.delCancelAdditional = delCancel;
        // The labels may be absent from the prefab, so each one is set only if it exists.
        if (labelCancel != null)
        {
            labelCancel.text = i18n.GetString(4);
        }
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
        // Uses the overload without a title, so the button labels are not localized here. The
        // title is set afterwards.
        this.InitDialog(commonController, msg, delConfirm, delCancel);
        btnCancel.Hide();
        this.title.text = title;
        //居中
        Vector3 vec3 = btnConfirm.transform.localPosition;
        // Moves the button to x = 0 in its parent's space and keeps y and z, which centres it.
        btnConfirm.transform.localPosition = new Vector3(0, vec3.y, vec3.z);
    }


    public void DisableScale()
    {
        this.panMain.GetComponent<SwitchScaleWidget>().scaleAble = false;
        this.scaleAble = false;
    }

	private void Start()
    {
		// Runs after the controller's Awake has filled these delegates.
		this.btnConfirm.SetDelegate(this.delConfirm);
		this.btnCancel.SetDelegate(this.delCancel);
        

        this.btnClose.SetDelegate(this.delClose);
    }

    public void MoveOut()
    {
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
