using UnityEngine;

public class DialogRateController : AbstractController
{
    private DialogRateView dialogCommonView = null;

	private void Awake()
    {
        this.dialogCommonView = gameObject.GetComponent<DialogRateView>();
        this.dialogCommonView.delConfirm = new UIEventListener.VoidDelegate(this.Confirm);
        this.dialogCommonView.delClose = new UIEventListener.VoidDelegate(this.Cancel);

        this.DisableLevelView();
    }

    private void Confirm(GameObject button)
    {
        if (this.dialogCommonView.delConfirmAdditional != null)
        {
            this.dialogCommonView.delConfirmAdditional(button);
        }
        this.EnableLevelView();
        this.Close();
    }

    private void Cancel(GameObject button)
    {
        if (this.dialogCommonView.delCancelAdditional != null)
        {
            this.dialogCommonView.delCancelAdditional(button);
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
        if (dialogCommonView.ScaleAble)
        {
            this.dialogCommonView.MoveOut();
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
        this.dialogCommonView.delClose(button);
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
