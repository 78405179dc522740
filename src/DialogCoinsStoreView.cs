/*
 * Fills the coin store with the first three SHOP_COIN entries and shows only the first buy row. It
 * keeps the free daily reward in PlayerPrefs as a date string plus a count of rewards claimed that
 * day. OnGetCoins pays 300, 500 or 1000 coins when the count is 0, 1 or 2, and then raises the
 * count. UpdateFreeCoins resets the count on a new day and highlights the reward slot at the
 * current count. UpdateLeftTime runs every second once InitDialog is called. After three claims on
 * the same day it removes the free button's handler and shows the time left until midnight.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DialogCoinsStoreView : AbstractView
{
    private CommonController commonController = null;
    public UITexture mask;
    public UILabel labelGetCoins;//ui get coins left time

    public GameObject panMain;

    /// <summary>
    /// freeSprites and freeLabels are parallel arrays. The loop in UpdateFreeCoins walks
    /// freeSprites' length, so freeLabels must be at least that long.
    /// </summary>
    public UISprite[] freeSprites;
    public UILabel[] freeLabels;
    public UILabel labelCountCoin1;
    public UILabel labelCountCoin2;
    public UILabel labelCountCoin3;

    public UIEventListener.VoidDelegate delBuyFree;
    public UIEventListener.VoidDelegate delBuyCoins1;
    public UIEventListener.VoidDelegate delBuyCoins2;
    public UIEventListener.VoidDelegate delBuyCoins3;
    public UIEventListener.VoidDelegate delClose;
    public LabelButtonWidget btnBuyFree;
    public LabelButtonWidget btnBuyCoins1;
    public LabelButtonWidget btnBuyCoins2;
    public LabelButtonWidget btnBuyCoins3;
    public ImageButtonWidget btnClose;
    /// <summary>
    /// Set to false when the game's time scale is below 1. The controller reads it through
    /// ScaleAble to choose between an animated close and an immediate one.
    /// </summary>
    private bool scaleAble = true;

    private static string KEY_GETDATE = "key_get_free_coins_date";
    private static string KEY_GETCOUNT = "key_get_free_coins_count";

    public void InitDialog(CommonController commonController)
    {
        this.commonController = commonController;
        List<ShopInfo> shopInfos = ShopInfoManager.GetShopInfoByShopType(ShopInfoManager.ShopType.SHOP_COIN.ToString());
        // Shows the amount as "x " followed by GoodAmountOrId.
        this.labelCountCoin1.text = "x " + shopInfos[0].GoodAmountOrId;
        this.labelCountCoin2.text = "x " + shopInfos[1].GoodAmountOrId;
        this.labelCountCoin3.text = "x " + shopInfos[2].GoodAmountOrId;
        this.btnBuyCoins1.label.text = "观看广告获得";
        // PharseCurrency is divided by 100 before formatting. For example, 600 gives 6 in
        // localized string 496.
        this.btnBuyCoins2.label.text = string.Format(i18n.GetString(496), shopInfos[1].PharseCurrency / 100f);
        this.btnBuyCoins3.label.text = string.Format(i18n.GetString(496), shopInfos[2].PharseCurrency / 100f);

        // Only the first row's parent is shown. The second and third rows are hidden even though
        // their labels are filled.
        this.btnBuyCoins1.transform.parent.gameObject.SetActive(true);
        this.btnBuyCoins2.transform.parent.gameObject.SetActive(false);
        this.btnBuyCoins3.transform.parent.gameObject.SetActive(false);
        UpdateFreeCoins();

        // When time is slowed or paused (timeScale below 1), scaling is turned off here and on the
        // SwitchScaleWidget.
        if (Time.timeScale < 1)
        {
            DisableScale();
        }
        // Calls UpdateLeftTime right away and then once each second for as long as this component
        // runs.
        InvokeRepeating("UpdateLeftTime",0,1);
    }
    public static String savedDate
    {
        get
        {
            // The default is null, so on the first run UpdateFreeCoins treats the reward as never
            // claimed and resets it.
            return PlayerPrefs.GetString(KEY_GETDATE, null);
        }
        set
        {
            PlayerPrefs.SetString(KEY_GETDATE, value);
        }
    }
    public static int savedCount
    {
        get
        {
            return PlayerPrefs.GetInt(KEY_GETCOUNT, 0);
        }
        set
        {
            PlayerPrefs.SetInt(KEY_GETCOUNT, value);
        }
    }
    public void OnGetCoins()
    {
        // A count of 3 or more pays nothing but still raises the count below.
        switch (savedCount)
        {
            case 0:
                GameSettings.AddCountCoin(300);
                ToastWidget.Toast(GameObject.FindGameObjectWithTag("PanelRoot"), "get 300 coins");
                break;
            case 1:
                GameSettings.AddCountCoin(500);
                ToastWidget.Toast(GameObject.FindGameObjectWithTag("PanelRoot"), "get 500 coins");
                break;
            case 2:
                GameSettings.AddCountCoin(1000);
                ToastWidget.Toast(GameObject.FindGameObjectWithTag("PanelRoot"), "get 1000 coins");
                break;
            default:
                break;
        }
        // After the third reward the count becomes 3. UpdateLeftTime uses that value to lock the
        // free button for the rest of the day.
        savedCount++;
        UpdateFreeCoins();
    }
    public void UpdateFreeCoins()
    {
        String lastDate = savedDate;
        int count = savedCount;
        // The day is stored as local midnight turned into a string with the current culture, and
        // compared as a string. A change of culture therefore looks like a new day.
        String now = DateTime.Now.Date.ToString();
        if (lastDate == null || !lastDate.Equals(now))
        {//clean cache
            savedDate = now;
            // The chained assignment also resets the local copy, so slot 0 gets the highlight.
            savedCount = count = 0;
        }
        else
        {
            // On the same day, a used-up count such as 3 highlights slot 0 again.
            if (count > 2)
            {
                count = 0;
            }
        }
        for (int i = 0; i < freeSprites.Length; i++)
        {
            if (i == count)
            {
                freeSprites[i].spriteName = "BgShopCurrentReward";
                freeLabels[i].color = Color.black;

            }
            else
            {
                freeSprites[i].spriteName = "BgShopReward";
                freeLabels[i].color = Color.white;
            }
        }
    }
    private void UpdateLeftTime()
    {
        // Locked only while three rewards are used and the stored date is still today.
        if (savedCount >= 3 && DateTime.Now.Date.ToString().Equals(savedDate)) { 
            // Removing the handler stops presses on the free button from doing anything.
            btnBuyFree.SetDelegate(null);
            int h = DateTime.Now.Hour;
            int m = DateTime.Now.Minute;
            int s = DateTime.Now.Second;
            // Counts down to midnight. For example, at 14:20:05 it shows 09:39:54, because
            // 23-14=9, 59-20=39 and 59-5=54.
            this.labelGetCoins.text = string.Format("{0:D2}:{1:D2}:{2:D2}", 23 - h, 59 - m, 59 - s);
            
        }
        else { 
            // The date has changed while the dialog was open, so a count of 3 is reset for the new
            // day and the highlight is redrawn.
            if (savedCount >= 3)
            {
                savedCount = 0;
                UpdateFreeCoins();
            }
            // The handler is attached again on every tick, which undoes a lock set on an earlier
            // day.
            btnBuyFree.SetDelegate(this.delBuyFree);
            labelGetCoins.text = "看视频获得金币";
        }
    }
    public void DisableScale()
    {
        // Needs a SwitchScaleWidget on panMain.
        this.panMain.GetComponent<SwitchScaleWidget>().scaleAble = false;
        this.scaleAble = false;
    }

    private void Start()
    {
        // Hands the controller's delegates, assigned in its Awake, to the buttons.
        this.btnBuyFree.SetDelegate(this.delBuyFree);
        this.btnBuyCoins1.SetDelegate(this.delBuyCoins1);
        this.btnBuyCoins2.SetDelegate(this.delBuyCoins2);
        this.btnBuyCoins3.SetDelegate(this.delBuyCoins3);
        this.btnClose.SetDelegate(this.delClose);
    }

    public void MoveOut()
    {
        // Each call adds a new TweenAlpha that fades from 1 to 0 over 0.2 s, next to the panel's
        // scale-out.
        this.panMain.GetComponent<SwitchScaleWidget>().Out();

        TweenAlpha tweenAlpha = this.gameObject.AddComponent<TweenAlpha>();
        tweenAlpha.from = 1;
        tweenAlpha.to = 0;
        tweenAlpha.duration = 0.2f;
        tweenAlpha.method = UITweener.Method.EaseOut;
    }

    public CommonController CommonController
    {
        get
        {
            return commonController;
        }
    }

    public bool ScaleAble
    {
        get
        {
            return scaleAble;
        }
    }
}
