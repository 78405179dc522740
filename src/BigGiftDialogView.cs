/*
 * Holds the big gift dialog's buttons, sound and state: InitDialog binds cancel to the close
 * handler, picks the ShopInfo row by id and keeps the panel that the controller later toasts on.
 */
using UnityEngine;

public class BigGiftDialogView : AbstractView
{

    private CommonController commonController;
    public LabelButtonWidget btnCancel;
    public LabelButtonWidget btnConfirm;

    public AudioClip soundObtain;

    private ShopInfo mGiftInfo;

    private GameObject parentPanel;

    public void InitDialog(int shopInfoID, UIEventListener.VoidDelegate delClose, GameObject parentPanel)
    {
        btnCancel.SetDelegate(delClose);
        this.mGiftInfo = ShopInfoData.datas[shopInfoID];
        this.parentPanel = parentPanel;
        btnConfirm.SetLabel(3);
    }

    public ShopInfo CurrentGiftInfo
    {
        get { return mGiftInfo; }
    }

    public GameObject GetParentPanel()
    {
        return this.parentPanel;
    }
}
