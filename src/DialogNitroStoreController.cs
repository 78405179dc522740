/*
 * Runs the nitro store dialog. On Awake it wires the three buy buttons and the close button and
 * turns off the level view. The first button asks the Android activity to show a video ad, then at
 * once starts buying the first SHOP_N2O entry. The other two buy entries 1 and 2. Each buy handler
 * gives the level view back before buying and closes the dialog afterwards.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DialogNitroStoreController : AbstractController
{
    private DialogNitroStoreView storeView = null;

    private void Awake()
    {
        this.storeView = gameObject.GetComponent<DialogNitroStoreView>();
        this.storeView.delBuyNitro1 = new UIEventListener.VoidDelegate(this.buyNitro1);
        this.storeView.delBuyNitro2 = new UIEventListener.VoidDelegate(this.buyNitro2);
        this.storeView.delBuyNitro3 = new UIEventListener.VoidDelegate(this.buyNitro3);
        this.storeView.delClose = new UIEventListener.VoidDelegate(this.Cancel);

        this.DisableLevelView();
    }

    private void BuySuccess(String msg)
    {
        ToastWidget.Toast(GameObject.FindGameObjectWithTag("PanelRoot"), msg);
        Debug.Log("Buy Success");
    }


    private void buyNitro1(GameObject button)
    {
        this.EnableLevelView();
        // Reaches the running Android activity through the Unity player class, so this path needs
        // an Android build.
        AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = jo.GetStatic<AndroidJavaObject>("currentActivity");

        //show a video
        activity.CallStatic("showVideoAd");
        // The purchase starts right after the ad is requested, without waiting for the ad's
        // result.
        BuyInfoModel.Buy(ShopInfoManager.GetShopInfoByShopType(ShopInfoManager.ShopType.SHOP_N2O.ToString())[0].BuyInfo, null, new Constant.VoidStringDelegate(this.BuySuccess), null);
        this.Close();
    }

    private void buyNitro2(GameObject button)
    {
        this.EnableLevelView();
        // Needs at least three SHOP_N2O entries, because buttons 2 and 3 use indexes 1 and 2.
        List<ShopInfo> shopInfos = ShopInfoManager.GetShopInfoByShopType(ShopInfoManager.ShopType.SHOP_N2O.ToString());
        BuyInfoModel.Buy(shopInfos[1].BuyInfo, null, new Constant.VoidStringDelegate(this.BuySuccess), null);
        this.Close();
    }

    private void buyNitro3(GameObject button)
    {
        this.EnableLevelView();
        List<ShopInfo> shopInfos = ShopInfoManager.GetShopInfoByShopType(ShopInfoManager.ShopType.SHOP_N2O.ToString());
        BuyInfoModel.Buy(shopInfos[2].BuyInfo, null, new Constant.VoidStringDelegate(this.BuySuccess), null);
        this.Close();
    }

    private void Cancel(GameObject button)
    {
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
        // The view never turns off its scale flag, so this branch plays the fade and removes the
        // dialog 0.2 s later.
        if (storeView.ScaleAble)
        {
            this.storeView.MoveOut();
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
        // The back key closes through Cancel.
        this.storeView.delClose(button);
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
