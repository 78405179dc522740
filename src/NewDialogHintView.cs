/*
 * Shows a one-text hint dialog. InitDialog stores the controller, sets the text and binds the
 * close button to the caller's delegate, and MoveOut scales the main panel out while fading the
 * dialog over 0.2 s.
 */
using UnityEngine;

public class NewDialogHintView : AbstractView {

	private CommonController commonController;

	public UITexture mask;
	public GameObject panMain;
	public UILabel content;

	public ImageButtonWidget btnClose;

	private bool scaleAble = true;

	public void InitDialog (CommonController commonController, UIEventListener.VoidDelegate delClose, string hint) {
		this.commonController = commonController;

		btnClose.SetDelegate (delClose);
		content.text = hint.ToString();
		
	}

	public void MoveOut(){
		panMain.GetComponent<SwitchScaleWidget> ().Out ();
		TweenAlpha alpha = gameObject.AddComponent<TweenAlpha> ();
		alpha.from = 1;
		alpha.to = 0;
		alpha.duration = 0.2f;
		alpha.method = UITweener.Method.EaseOut;
	}

}
