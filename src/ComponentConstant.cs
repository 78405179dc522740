/*
 * Builds dialogs from prefabs under Resources/Prefab/Component and removes them by tag. Most
 * factories share one path. They instantiate the prefab and fall back to the PanelRoot-tagged
 * object when no panel is given. The dialog then becomes a sibling of that panel with the same
 * local transform, its view is initialised, its controller is pushed onto the parent controller
 * when one is given, and the controller is returned. The input dialog nests inside the panel
 * instead. The alert always uses PanelRoot and needs a parent, and the loading dialog is retained
 * before being pushed.
 */
using System;
using UnityEngine;

public class ComponentConstant : MonoBehaviour
{

    /// <summary>
    /// Info update type values; UPDATE_INFO_TYPE_GET_AWARD has no initializer, so it is 0.
    /// </summary>
    public static int UPDATE_INFO_TYPE_AFTER_GAME = 1;
    public static int UPDATE_INFO_TYPE_GET_AWARD;

    public static DialogCoinsStoreController CreateCoinsStore(CommonController commonController, GameObject parentPanel, AbstractController parent)
    {
        var dialogPrefab = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefab/Component/DialogCoinStore"));
        if (null == parentPanel)
        {
            parentPanel = GameObject.FindGameObjectWithTag("PanelRoot");
        }
        // Parenting to the panel's parent and then copying the panel's local position, scale and
        // rotation places the dialog exactly over the panel as a sibling rather than as a child.
        dialogPrefab.transform.parent = parentPanel.transform.parent;
        dialogPrefab.transform.localPosition = parentPanel.transform.localPosition;
        dialogPrefab.transform.localScale = parentPanel.transform.localScale;
        dialogPrefab.transform.localEulerAngles = parentPanel.transform.localEulerAngles;

        // For an active prefab, Unity runs Awake during Instantiate, so the dialog's components
        // have already run their Awake before InitDialog fills the view.
        dialogPrefab.GetComponent<DialogCoinsStoreView>().InitDialog(commonController);
        if (null != parent)
        {
            // Without a parent the dialog is still created and initialised but PushView is
            // skipped; the caller gets the controller either way.
            parent.PushView(dialogPrefab.GetComponent<DialogCoinsStoreController>());
        }

        return dialogPrefab.GetComponent<DialogCoinsStoreController>();
    }

    public static DialogNitroStoreController CreateNitroStore(CommonController commonController, GameObject parentPanel, AbstractController parent)
    {
        var dialogPrefab = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefab/Component/DialogNitroStore"));
        if (null == parentPanel)
        {
            parentPanel = GameObject.FindGameObjectWithTag("PanelRoot");
        }
        dialogPrefab.transform.parent = parentPanel.transform.parent;
        dialogPrefab.transform.localPosition = parentPanel.transform.localPosition;
        dialogPrefab.transform.localScale = parentPanel.transform.localScale;
        dialogPrefab.transform.localEulerAngles = parentPanel.transform.localEulerAngles;

        dialogPrefab.GetComponent<DialogNitroStoreView>().InitDialog(commonController);
        if (null != parent)
        {
            parent.PushView(dialogPrefab.GetComponent<DialogNitroStoreController>());
        }

        return dialogPrefab.GetComponent<DialogNitroStoreController>();
    }

    public static DialogCommonController CreateDialog(CommonController commonController, AbstractController parent, string msg, UIEventListener.VoidDelegate delConfirm, UIEventListener.VoidDelegate delCancel)
    {
        // This overload always targets the PanelRoot-tagged object; if that lookup gives null, the
        // full overload looks it up again.
        return CreateDialog(commonController, GameObject.FindGameObjectWithTag("PanelRoot"), parent, msg, delConfirm, delCancel);
    }

    public static DialogCommonController CreateDialog(CommonController commonController, GameObject parentPanel, AbstractController parent, string msg, UIEventListener.VoidDelegate delConfirm, UIEventListener.VoidDelegate delCancel)
    {
        var dialogPrefab = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefab/Component/DialogCommon"));
        if (null == parentPanel)
        {
            parentPanel = GameObject.FindGameObjectWithTag("PanelRoot");
        }
        dialogPrefab.transform.parent = parentPanel.transform.parent;
        dialogPrefab.transform.localPosition = parentPanel.transform.localPosition;
        dialogPrefab.transform.localScale = parentPanel.transform.localScale;
        dialogPrefab.transform.localEulerAngles = parentPanel.transform.localEulerAngles;

        dialogPrefab.GetComponent<DialogCommonView>().InitDialog(commonController, msg, delConfirm, delCancel);
        if (null != parent)
        {
            parent.PushView(dialogPrefab.GetComponent<DialogCommonController>());
        }

        return dialogPrefab.GetComponent<DialogCommonController>();
    }

    public static DialogRateController CreateRateDialog(CommonController commonController, GameObject parentPanel, AbstractController parent, string msg, UIEventListener.VoidDelegate delConfirm, UIEventListener.VoidDelegate delCancel)
    {
        // The rate dialog follows the same sibling placement as the common dialog but loads its
        // own prefab and view type.
        var dialogPrefab = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefab/Component/DialogRate"));
        if (null == parentPanel)
        {
            parentPanel = GameObject.FindGameObjectWithTag("PanelRoot");
        }
        dialogPrefab.transform.parent = parentPanel.transform.parent;
        dialogPrefab.transform.localPosition = parentPanel.transform.localPosition;
        dialogPrefab.transform.localScale = parentPanel.transform.localScale;
        dialogPrefab.transform.localEulerAngles = parentPanel.transform.localEulerAngles;

        dialogPrefab.GetComponent<DialogRateView>().InitDialog(commonController, msg, delConfirm, delCancel);
        if (null != parent)
        {
            parent.PushView(dialogPrefab.GetComponent<DialogRateController>());
        }

        return dialogPrefab.GetComponent<DialogRateController>();
    }

    /// <summary>
    /// Title overload; the confirm and cancel handlers default to null, so the dialog can be
    /// created with text only.
    /// </summary>
    public static DialogCommonController CreateDialog(CommonController commonController, AbstractController parent, string title, string msg, UIEventListener.VoidDelegate delConfirm = null, UIEventListener.VoidDelegate delCancel = null)
    {
        return CreateDialog(commonController, GameObject.FindGameObjectWithTag("PanelRoot"), parent, title, msg, delConfirm, delCancel);
    }

    public static DialogCommonController CreateDialog(CommonController commonController, GameObject parentPanel, AbstractController parent, string title, string msg, UIEventListener.VoidDelegate delConfirm, UIEventListener.VoidDelegate delCancel)
    {
        var dialogPrefab = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefab/Component/DialogCommon"));
        if (null == parentPanel)
        {
            parentPanel = GameObject.FindGameObjectWithTag("PanelRoot");
        }
        dialogPrefab.transform.parent = parentPanel.transform.parent;
        dialogPrefab.transform.localPosition = parentPanel.transform.localPosition;
        dialogPrefab.transform.localScale = parentPanel.transform.localScale;
        dialogPrefab.transform.localEulerAngles = parentPanel.transform.localEulerAngles;

        // Uses the same DialogCommon prefab as the message-only overload, differing only in the
        // InitDialog overload that also takes the title.
        dialogPrefab.GetComponent<DialogCommonView>().InitDialog(commonController, title, msg, delConfirm, delCancel);
        if (null != parent)
        {
            parent.PushView(dialogPrefab.GetComponent<DialogCommonController>());
        }

        return dialogPrefab.GetComponent<DialogCommonController>();
    }

    /// <summary>
    /// Unlike the other factories, the input dialog becomes a child of the panel, centred at its
    /// origin with unit scale; only its rotation is copied from the panel.
    /// </summary>
    private static InputCommonController CreateInputDialog(CommonController commonController, GameObject parentPanel, AbstractController parent, string title, string hint, string nickName, string relName, string phoneNumber, bool nickCheck, bool nameCheck, bool phoneCheck, bool needUpload, int type, UIEventListener.IntDelegate delConfirm)
    {
        var dialogPrefab = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefab/Component/InputUserInfoCommon"));
        if (null == parentPanel)
        {
            parentPanel = GameObject.FindGameObjectWithTag("PanelRoot");
        }
        dialogPrefab.transform.parent = parentPanel.transform;
        dialogPrefab.transform.localPosition = Vector3.zero;
        dialogPrefab.transform.localScale = Vector3.one;
        dialogPrefab.transform.localEulerAngles = parentPanel.transform.localEulerAngles;

        // The user info strings, the three check flags, the upload flag and the type go straight
        // to the view, and the confirm handler receives an int.
        dialogPrefab.GetComponent<InputCommonView>().InitDialog(commonController, title, hint, nickName, relName, phoneNumber, nickCheck, nameCheck, phoneCheck, needUpload, type, delConfirm);
        if (null != parent)
        {
            parent.PushView(dialogPrefab.GetComponent<InputCommonController>());
        }

        return dialogPrefab.GetComponent<InputCommonController>();
    }

    /// <summary>
    /// Always placed over PanelRoot with no null fallback, and parent must be non-null because
    /// PushView is called unconditionally; the view is set up through InitAlert instead of
    /// InitDialog.
    /// </summary>
    public static AbstractController CreateAlert(CommonController commonController, AbstractController parent, string title, string msg, UIEventListener.VoidDelegate delConfirm, UIEventListener.VoidDelegate delCancel)
    {
        var dialogPrefab = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefab/Component/DialogCommon"));
        GameObject parentPanel = GameObject.FindGameObjectWithTag("PanelRoot");
        dialogPrefab.transform.parent = parentPanel.transform.parent;
        dialogPrefab.transform.localPosition = parentPanel.transform.localPosition;
        dialogPrefab.transform.localScale = parentPanel.transform.localScale;
        dialogPrefab.transform.localEulerAngles = parentPanel.transform.localEulerAngles;

        dialogPrefab.GetComponent<DialogCommonView>().InitAlert(commonController, title, msg, delConfirm, delCancel);
        parent.PushView(dialogPrefab.GetComponent<DialogCommonController>());

        return dialogPrefab.GetComponent<DialogCommonController>();
    }

    public static DialogLoadingController CreateDialogLoading(CommonController commonController, GameObject parentPanel, AbstractController parent, string msg)
    {
        var dialogPrefab = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefab/Component/DialogLoading"));
        if (null == parentPanel)
        {
            parentPanel = GameObject.FindGameObjectWithTag("PanelRoot");
        }
        dialogPrefab.transform.parent = parentPanel.transform.parent;
        dialogPrefab.transform.localPosition = parentPanel.transform.localPosition;
        dialogPrefab.transform.localScale = parentPanel.transform.localScale;
        dialogPrefab.transform.localEulerAngles = parentPanel.transform.localEulerAngles;

        dialogPrefab.GetComponent<DialogLoadingView>().Init(commonController, msg);

        // Retain is called on the loading controller before PushView; this is the one factory here
        // that does so.
        dialogPrefab.GetComponent<DialogLoadingController>().Retain();

        if (null != parent)
        {
            parent.PushView(dialogPrefab.GetComponent<DialogLoadingController>());
        }

        return dialogPrefab.GetComponent<DialogLoadingController>();
    }

    /// <summary>
    /// Takes no CommonController; the close handler goes to the view, which binds it to both the
    /// close button and the mask.
    /// </summary>
    public static ArchiveDialogController CreateArchiveDialog(GameObject parentPanel, AbstractController parent, UIEventListener.VoidDelegate delClose)
    {
        var dialogPrefab = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefab/Component/DialogArchivement"));
        if (null == parentPanel)
        {
            parentPanel = GameObject.FindGameObjectWithTag("PanelRoot");
        }
        dialogPrefab.transform.parent = parentPanel.transform.parent;
        dialogPrefab.transform.localPosition = parentPanel.transform.localPosition;
        dialogPrefab.transform.localScale = parentPanel.transform.localScale;
        dialogPrefab.transform.localEulerAngles = parentPanel.transform.localEulerAngles;

        dialogPrefab.GetComponent<ArchiveDialogView>().InitDialog(delClose);

        if (null != parent)
        {
            parent.PushView(dialogPrefab.GetComponent<ArchiveDialogController>());
        }
        return dialogPrefab.GetComponent<ArchiveDialogController>();
    }

    public static GiftDialogController CreateGiftDialog(int ShopInfoID, GameObject parentPanel, AbstractController parent, UIEventListener.VoidDelegate delClose)
    {
        // The gift factory passes the resolved panel, which is PanelRoot when none was given, on
        // to the view.
        var dialogPrefab = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefab/Component/DialogGift"));
        if (null == parentPanel)
        {
            parentPanel = GameObject.FindGameObjectWithTag("PanelRoot");
        }
        dialogPrefab.transform.parent = parentPanel.transform.parent;
        dialogPrefab.transform.localPosition = parentPanel.transform.localPosition;
        dialogPrefab.transform.localScale = parentPanel.transform.localScale;
        dialogPrefab.transform.localEulerAngles = parentPanel.transform.localEulerAngles;

        dialogPrefab.GetComponent<GiftDialogView>().InitDialog(ShopInfoID, delClose, parentPanel);
        if (null != parent)
        {
            parent.PushView(dialogPrefab.GetComponent<GiftDialogController>());
        }

        return dialogPrefab.GetComponent<GiftDialogController>();
    }

    public static BigGiftDialogController CreateBigGiftDialog(int ShopInfoID, GameObject parentPanel, AbstractController parent, UIEventListener.VoidDelegate delClose)
    {
        var dialogPrefab = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefab/Component/DialogBigGift"));
        if (null == parentPanel)
        {
            parentPanel = GameObject.FindGameObjectWithTag("PanelRoot");
        }
        dialogPrefab.transform.parent = parentPanel.transform.parent;
        dialogPrefab.transform.localPosition = parentPanel.transform.localPosition;
        dialogPrefab.transform.localScale = parentPanel.transform.localScale;
        dialogPrefab.transform.localEulerAngles = parentPanel.transform.localEulerAngles;

        // The resolved panel is stored by the view and later used by the controller as the target
        // of the reward toast.
        dialogPrefab.GetComponent<BigGiftDialogView>().InitDialog(ShopInfoID, delClose, parentPanel);
        if (null != parent)
        {
            parent.PushView(dialogPrefab.GetComponent<BigGiftDialogController>());
        }

        return dialogPrefab.GetComponent<BigGiftDialogController>();
    }

    /// <summary>
    /// confirmStr defaults to 5 and is forwarded to the view; suggest is dereferenced in the view's
    /// InitDialog, so it must be non-null.
    /// </summary>
    public static DialogBuyWithCoinController CreateBuyDialog(CommonController commonController, GameObject parentPanel, AbstractController parent,
        string title, int productCoins, ShopInfo suggest, UIEventListener.VoidDelegate delConfirm, UIEventListener.VoidDelegate delCancel, int confirmStr = 5)
    {
        var dialogPrefab = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefab/Component/DialogBuyWithCoin"));
        if (null == parentPanel)
        {
            parentPanel = GameObject.FindGameObjectWithTag("PanelRoot");
        }
        dialogPrefab.transform.parent = parentPanel.transform.parent;
        dialogPrefab.transform.localPosition = parentPanel.transform.localPosition;
        dialogPrefab.transform.localScale = parentPanel.transform.localScale;
        dialogPrefab.transform.localEulerAngles = parentPanel.transform.localEulerAngles;

        dialogPrefab.GetComponent<DialogBuyWithCoinView>().InitDialog(commonController, title, productCoins, suggest,
            delConfirm, delCancel, confirmStr);
        if (null != parent)
        {
            parent.PushView(dialogPrefab.GetComponent<DialogBuyWithCoinController>());
        }

        return dialogPrefab.GetComponent<DialogBuyWithCoinController>();
    }

    /// <summary>
    /// Destroys the object that FindGameObjectWithTag returns for DialogCommon and reports whether
    /// one was found; with several such dialogs open, each call removes only one. Unity's Destroy
    /// is deferred until the end of the frame.
    /// </summary>
    public static bool RemoveDialog()
    {
        GameObject dialogPrefab = GameObject.FindGameObjectWithTag("DialogCommon");
        if (null != dialogPrefab)
        {
            GameObject.Destroy(dialogPrefab);
            return true;
        }
        return false;
    }

    public static bool RemoveDialogLoading()
    {
        // The same single-object tag lookup and destroy for the loading dialog.
        GameObject dialogLoadingPrefab = GameObject.FindGameObjectWithTag("DialogLoading");
        if (null != dialogLoadingPrefab)
        {
            GameObject.Destroy(dialogLoadingPrefab);
            return true;
        }
        return false;
    }

    public static bool RemoveDialogAd()
    {
        // The same pattern for an object tagged DialogAd, which no factory here creates.
        GameObject dialogAdPrefab = GameObject.FindGameObjectWithTag("DialogAd");
        if (null != dialogAdPrefab)
        {
            GameObject.Destroy(dialogAdPrefab);
            return true;
        }
        return false;
    }

    public static bool RemoveDialogArchive()
    {
        // The same pattern for the DialogArchive tag.
        GameObject dialogPrefab = GameObject.FindGameObjectWithTag("DialogArchive");
        if (null != dialogPrefab)
        {
            GameObject.Destroy(dialogPrefab);
            return true;
        }
        return false;
    }
}
