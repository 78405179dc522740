/*
 * Runs the rate dialog. On Awake it sends the confirm button to Confirm and the close button to
 * Cancel, then turns off the level view. Each handler runs the caller's optional callback, gives
 * the level view back and closes the dialog.
 */
using UnityEngine;

public class DialogRateController : AbstractController
{
    private DialogRateView dialogView = null;

	private void Awake()
    {
        this.dialogView = gameObject.GetComponent<DialogRateView>();
        this.dialogView.delConfirm = new UIEventListener.VoidDelegate(this.Confirm);
        // There is no cancel button, so closing is the only way to reach the caller's cancel
        // callback.
        this.dialogView.delClose = new UIEventListener.VoidDelegate(this.Cancel);

        this.DisableLevelView();
    }

    private void Confirm(GameObject button)
    {
        if (this.dialogView.delConfirmAdditional != null)
        {
            // Runs before the dialog closes, while the view still exists.
            this.dialogView.delConfirmAdditional(button);
        }
        this.EnableLevelView();
        this.Close();
    }

    private void Cancel(GameObject button)
    {
        if (this.dialogView.delCancelAdditional != null)
        {
            this.dialogView.delCancelAdditional(button);
        }
        this.EnableLevelView();
        this.Close();
    }
    private void CloseWithoutDoAnything(GameObject button)
    {
        this.EnableLevelView();
        this.Close();
    }

    private void Close()
    {
        // The view's DisableScale only clears this flag, so a slowed time scale leads to removal
        // at once.
        if (dialogView.ScaleAble)
        {
            this.dialogView.MoveOut();
            base.Invoke("CloseInvoke", 0.2f);
        }
        else
        {
            CloseInvoke();
        }
    }

    protected void CloseInvoke()
    {
        this.Remove();
    }
    public override void Back(GameObject button)
    {
        // The back key runs Cancel.
        this.dialogView.delClose(button);
    }

    /// <summary>
    /// 设置遮罩depth
    /// </summary>
    /// <param name="depth"></param>
    public void SetDepth(int depth)
    {
        UIPanel panel = base.gameObject.GetComponent<UIPanel>();
        panel.depth = depth;
    }
}
