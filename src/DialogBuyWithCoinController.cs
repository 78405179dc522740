using UnityEngine;

public class DialogBuyWithCoinController : AbstractController
{
    private DialogBuyWithCoinView dialogCommonView;

    void Awake()
    {
        this.dialogCommonView = GetComponent<DialogBuyWithCoinView>();
        this.dialogCommonView.delConfirm = Confirm;
        this.dialogCommonView.delCancel = Cancel;
        //在关闭dialog时手动恢复
        DisableLevelView();
    }

    void Confirm(GameObject button)
    {
        if (this.dialogCommonView.delConfirmAdditional != null)
        {
            this.dialogCommonView.delConfirmAdditional(button);
        }
        Close();
    }

    void Cancel(GameObject button)
    {
        if (this.dialogCommonView.delCancelAdditional != null)
        {
            this.dialogCommonView.delCancelAdditional(button);
        }
        Close();

    }

    void Close()
    {

        if (this.dialogCommonView.ScaleAble == true)
        {
            this.dialogCommonView.MoveOut();
            Invoke("CloseInvoke", 0.2f);
        }
        else
        {
            CloseInvoke();
        }

    }

    protected void CloseInvoke()
    {
        Remove();
    }
    public override void Back(GameObject button)
    {
        Cancel(button);
    }
}
