/*
 * Drives the buy-with-coins dialog. On wake it points the view's delegates at Confirm and Cancel,
 * which run the caller's optional handler and then close. Closing plays the view's scale-out and
 * removes the dialog 0.2 s later, the length of the fade, or removes it at once when scaling is
 * off. The back action behaves like Cancel.
 */
using UnityEngine;

public class DialogBuyWithCoinController : AbstractController
{
    private DialogBuyWithCoinView dialogView;

    void Awake()
    {
        this.dialogView = GetComponent<DialogBuyWithCoinView>();
        this.dialogView.delConfirm = Confirm;
        this.dialogView.delCancel = Cancel;
        //在关闭dialog时手动恢复
        DisableLevelView();
    }

    void Confirm(GameObject button)
    {
        if (this.dialogView.delConfirmAdditional != null)
        {
            this.dialogView.delConfirmAdditional(button);
        }
        Close();
    }

    void Cancel(GameObject button)
    {
        if (this.dialogView.delCancelAdditional != null)
        {
            this.dialogView.delCancelAdditional(button);
        }
        Close();

    }

    void Close()
    {

        if (this.dialogView.ScaleAble == true)
        {
            this.dialogView.MoveOut();
            // Invoke runs on scaled time, so this delay only elapses while Time.timeScale is above
            // zero.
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
