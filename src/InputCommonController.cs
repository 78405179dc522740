/*
 * Connects InputCommonView's buttons to its own confirm/cancel handler on Awake and removes the
 * dialog, waiting 0.2 s for the move-out tween when scaling is allowed.
 */
using UnityEngine;

public class InputCommonController : AbstractController {

	private InputCommonView inputCommonView;

	private void Awake () {

		inputCommonView = GetComponent<InputCommonView>();
		// These must be set in Awake so that the view's Start finds them when it binds the
		// buttons.
		inputCommonView.delConfirm = Confirm;
		inputCommonView.delClose = Cancel;
		DisableLevelView ();
	}

	private void Confirm (GameObject button) {
		inputCommonView.DelConfirmAdditional (button, true);

	}

	private void Cancel (GameObject button) {
		inputCommonView.DelConfirmAdditional (button, false);
	}

	public void Close () {
		if (inputCommonView.ScaleAble) {
			inputCommonView.MoveOut ();
			// The delay matches MoveOut's 0.2 s fade. Invoke looks the method up by name, so
			// renaming CloseInvoke breaks the delayed close.
			Invoke ("CloseInvoke", .2f);
		} else {
			CloseInvoke ();
		}
	}

	protected void CloseInvoke() {
		Remove();
	}

	public void SetDepth (int depth) {
		UIPanel panel = gameObject.GetComponent<UIPanel>();
		panel.depth = depth;
	}

}
