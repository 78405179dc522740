/*
 * Runs the coin store dialog. On Awake it hands the view one handler for each button and turns off
 * the level view. The free button asks the current Android activity to show a video ad through a
 * static Java call, then at once calls OnVideoClosed("true"), which makes the view grant the next
 * daily reward. The three paid buttons pick a coin shop entry by its position, 0 to 2, and start a
 * purchase with BuySuccess as the callback. Close either plays the view's exit animation and
 * removes the dialog 0.2 s later, or removes it at once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DialogCoinsStoreController : AbstractController
{
    /// <summary>
    /// Found on the same GameObject in Awake. Every handler below uses it without a null check.
    /// </summary>
    private DialogCoinsStoreView dialogView = null;

    private void Awake()
    {
        this.dialogView = gameObject.GetComponent<DialogCoinsStoreView>();
        // These must be set before the view's Start, which passes them to the buttons. Unity runs
        // Awake before Start, so the buttons get these handlers and not null.
        this.dialogView.delBuyFree = new UIEventListener.VoidDelegate(this.BuyFree);
        this.dialogView.delBuyCoins1 = new UIEventListener.VoidDelegate(this.BuyCoins1);
        this.dialogView.delBuyCoins2 = new UIEventListener.VoidDelegate(this.BuyCoins2);
        this.dialogView.delBuyCoins3 = new UIEventListener.VoidDelegate(this.BuyCoins3);
        this.dialogView.delClose = new UIEventListener.VoidDelegate(this.Cancel);

        this.DisableLevelView();
    }

    private void BuyFree(GameObject button)
    {
        // Reaches the running Android activity through the Unity player class, so this path needs
        // an Android build.
        AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = jo.GetStatic<AndroidJavaObject>("currentActivity");

        //show a video
        activity.CallStatic("showVideoAd");

        //mock video has closed, just mock
        OnVideoClosed("true");
    }


    //on video is closed, give the gift
    public void OnVideoClosed(string msg)
    {
        Debug.Log("OnVideoClosed:" + msg);
        // Coins are granted only for the exact text "true". Any other message is just logged.
        if (msg.Equals("true"))
        {
            this.dialogView.OnGetCoins();
        }
    }

    private void BuySuccess(String msg)
    {
        // The message goes into a toast placed under the object tagged PanelRoot.
        ToastWidget.Toast(GameObject.FindGameObjectWithTag("PanelRoot"), msg);
        Debug.Log("Buy Success");
    }


    private void BuyCoins1(GameObject button)
    {
        // Button 1 maps to entry 0, button 2 to entry 1 and button 3 to entry 2, so the coin shop
        // list needs at least three entries.
        List<ShopInfo> shopInfos = ShopInfoManager.GetShopInfoByShopType(ShopInfoManager.ShopType.SHOP_COIN.ToString());
        // The dialog re-enables the level view and closes as soon as Buy returns.
        BuyInfoModel.Buy(shopInfos[0].BuyInfo, null, new Constant.VoidStringDelegate(this.BuySuccess), null);
        this.EnableLevelView();
        this.Close();
    }

    private void BuyCoins2(GameObject button)
    {
        List<ShopInfo> shopInfos = ShopInfoManager.GetShopInfoByShopType(ShopInfoManager.ShopType.SHOP_COIN.ToString());
        BuyInfoModel.Buy(shopInfos[1].BuyInfo, null, new Constant.VoidStringDelegate(this.BuySuccess), null);
        this.EnableLevelView();
        this.Close();
    }

    private void BuyCoins3(GameObject button)
    {
        List<ShopInfo> shopInfos = ShopInfoManager.GetShopInfoByShopType(ShopInfoManager.ShopType.SHOP_COIN.ToString());
        BuyInfoModel.Buy(shopInfos[2].BuyInfo, null, new Constant.VoidStringDelegate(this.BuySuccess), null);
        this.EnableLevelView();
        this.Close();
    }

    private void Cancel(GameObject button)
    {
        this.EnableLevelView();
        this.Close();
    }
    /// <summary>
    /// Same steps as Cancel: give the level view back, then close.
    /// </summary>
    private void CloseWithoutDoAnything(GameObject button)
    {
        this.EnableLevelView();
        this.Close();
    }

    private void Close()
    {
        // The 0.2 s delay matches the 0.2 s fade in the view's MoveOut, so the dialog is removed
        // once the fade has finished.
        if (dialogView.ScaleAble)
        {
            this.dialogView.MoveOut();
            // CloseInvoke is called by its name as a string, so renaming that method would stop
            // this delayed removal without any compile error.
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
        // delClose is Cancel, set in Awake, so the back key closes the dialog the same way as the
        // close button.
        this.dialogView.delClose(button);
    }

    /// <summary>
    /// 设置遮罩depth
    /// </summary>
    /// <param name="depth"></param>
    public void SetDepth(int depth)
    {
        // Needs a UIPanel on this same GameObject.
        UIPanel panel = base.gameObject.GetComponent<UIPanel>();
        panel.depth = depth;
    }
}
