/*
 * These tests cover purchases, gifts, chapter unlocks, ad video rewards and the welcome scene's
 * platform calls, each starting from a freshly loaded main scene. UnityPlayerActivity.Paid is a
 * static switch that tests set to true so a payment succeeds. Dispose sets it back to false
 * because the value outlives the test instance. Confirm presses the confirm button of the common
 * dialog that a buy opens. Log captures console output so a test can check which platform calls
 * were written. Test parallelization is disabled for the assembly because all tests share this
 * static game state.
 */
using System;
using System.IO;
using com.unity3d.player;
using UnityEngine;
using Xunit;
using static World;

public class PlatformTests : IDisposable
{
    public PlatformTests()
    {
        MainScene();
    }

    public void Dispose()
    {
        // Without this reset, a later test would start with payments already succeeding and its
        // unpaid checks would fail.
        UnityPlayerActivity.Paid = false;
    }

    static DialogCommonView Confirm()
    {
        // One frame lets the dialog opened by the caller's last action exist before it is searched
        // for by tag.
        PlayerLoop.Step();
        var d = GameObject.FindGameObjectWithTag("DialogCommon").GetComponent<DialogCommonView>();
        Click(d.btnConfirm);
        // Running 0.3 seconds of frames lets what the confirm started finish before the caller
        // checks balances.
        PlayerLoop.Run(0.3f);
        return d;
    }

    static string Log(Action run)
    {
        var log = new StringWriter();
        TextWriter old = Console.Out;
        Console.SetOut(log);
        // The finally block restores the console even if run throws, so later tests do not keep
        // writing into this writer.
        try { run(); } finally { Console.SetOut(old); }
        return log.ToString();
    }

    [Fact]
    public void StorePacksAreConfirmedThenCreditedOnlyWhenPaid()
    {
        int coins = GameSettings.CountCoin, n2o = GameSettings.CountN2O;
        string text = null;
        // Both language values go through the same flow, but text keeps only the last run's dialog
        // content, so the assertion below checks the language 1 wording with a price of 12 and
        // 1500 coins.
        foreach (int language in new[] { 0, 1 })
        {
            PlayerPrefs.SetInt("language", language);
            var coin = ComponentConstant.CreateCoinsStore(null, null, null).GetComponent<DialogCoinsStoreView>();
            PlayerLoop.Step();
            coin.delBuyCoins2(null);
            text = Confirm().content.text;
        }
        Assert.Equal(string.Format(i18n.GetString(600), 12f, string.Format(i18n.GetString(602), 1500)), text);
        // Paid is still false, so confirming shows the dialog but credits no coins.
        Assert.Equal(coins, GameSettings.CountCoin);

        UnityPlayerActivity.Paid = true;
        var nitro = ComponentConstant.CreateNitroStore(null, null, null).GetComponent<DialogNitroStoreView>();
        PlayerLoop.Step();
        // With Paid true, nitro pack 3 must add exactly 150 N2O and leave coins untouched.
        nitro.delBuyNitro3(null);
        Confirm();
        Assert.Equal(n2o + 150, GameSettings.CountN2O);
        Assert.Equal(coins, GameSettings.CountCoin);
    }

    [Fact]
    public void GiftDialogShowsLocalPricesAndPaidGiftAddsCoinsAndN2O()
    {
        var view = ComponentConstant.CreateGiftDialog(73, null, null, null).GetComponent<GiftDialogView>();
        Assert.Equal(string.Format(i18n.GetString(513), 12f), view.labelPriceNow.text);
        Assert.Equal(string.Format(i18n.GetString(512), 15f), view.labelPriceOld.text);
        Assert.Equal(string.Format(i18n.GetString(511), 10, 3f), view.labelN2O.text);
        Click(view.btnConfirm);
        Confirm();
        // The confirm went through while unpaid, so gift 73 stays unclaimed.
        Assert.False(ShopInfoData.datas[73].IsGot);

        // Switching the pay way changes the price labels from a formatted number to a currency
        // string such as "USD 12".
        PlayerPrefs.SetInt("pay_way", Payment.PAY_WAY_INTOUCH);
        view = ComponentConstant.CreateGiftDialog(73, null, null, null).GetComponent<GiftDialogView>();
        Assert.Equal(string.Format(i18n.GetString(513), "USD 12"), view.labelPriceNow.text);
        int coins = GameSettings.CountCoin, n2o = GameSettings.CountN2O;
        UnityPlayerActivity.Paid = true;
        Click(view.btnConfirm);
        Confirm();
        Assert.Equal(new[] { coins + 1200, n2o + 10 }, new[] { GameSettings.CountCoin, GameSettings.CountN2O });
        // Unity's overloaded == makes a destroyed view compare equal to null, so this checks that
        // the dialog closed itself after the paid gift.
        Assert.True(ShopInfoData.datas[73].IsGot && view == null);
    }

    [Fact]
    public void PaidBigGiftGivesN2OAndThreeCars()
    {
        int n2o = GameSettings.CountN2O;
        UnityPlayerActivity.Paid = true;
        var view = ComponentConstant.CreateBigGiftDialog(74, null, null, null).GetComponent<BigGiftDialogView>();
        Click(view.btnConfirm);
        PlayerLoop.Run(0.1f);
        Assert.Equal(n2o + 1000, GameSettings.CountN2O);
        // Cars 7, 8 and 9 must all be unlocked by the same big gift that adds 1000 N2O.
        Assert.All(new[] { 7, 8, 9 }, id => Assert.False(CarInfoManager.GetCarInfoById(id).IsLocked()));
    }

    [Fact]
    public void ChapterUnlockBuysOnceAtATimeAndMayRetryAfterAFailure()
    {
        ChapterInfo chapter = ChapterInfoData.datas[ChapterInfoData.CPT_9];
        int done = 0;
        // The first request is made while unpaid; its callback is expected never to run.
        chapter.UnlockChapter(null, g => done++);
        UnityPlayerActivity.Paid = true;
        string log = Log(() =>
        {
            // This second request comes while the first is outstanding; it must not reach payment
            // (no "pay " in the console) and must not call back.
            chapter.UnlockChapter(null, g => done += 10);
            PlayerLoop.Step();
        });
        Assert.DoesNotContain("pay ", log);
        Assert.True(chapter.IsLocked() && done == 0);

        // A fresh request after that frame is accepted, unlocks the chapter and runs only its own
        // callback, so done ends at exactly 1.
        chapter.UnlockChapter(null, g => done++);
        PlayerLoop.Step();
        Assert.False(chapter.IsLocked());
        Assert.Equal(1, done);
    }

    [Fact]
    public void ExamFreeCoinsVideoRewardsOnlyAShownVideo()
    {
        ExamController.Create(CommonController.instance);
        PlayerLoop.Run(0.2f);
        var exam = GameObject.Find("ViewExam").GetComponent<ExamView>();
        int coins = GameSettings.CountCoin, n2o = GameSettings.CountN2O;
        Click(exam.btnFreeCoins);
        Confirm();
        Assert.Equal(coins + 300, GameSettings.CountCoin);
        // The title bar label must show the new total right away, not on a later refresh.
        Assert.Equal(coins + 300 + "", exam.titleBar.btnCoin.label.text);

        CommonSceneAdsHandler.instance.OnFreeN2OConfirm(null);
        // The reward is not applied inside OnVideoClosed; N2O rises by 3 only on the next frame.
        CommonSceneAdsHandler.instance.OnVideoClosed("false");
        Assert.Equal(n2o, GameSettings.CountN2O);
        PlayerLoop.Step();
        Assert.Equal(n2o + 3, GameSettings.CountN2O);
    }

    [Fact]
    public void CoinStoreFreeVideoGivesThreeGrowingRewardsADay()
    {
        int coins = GameSettings.CountCoin;
        var view = ComponentConstant.CreateCoinsStore(null, null, null).GetComponent<DialogCoinsStoreView>();
        PlayerLoop.Step();
        for (int i = 0; i < 3; i++)
        {
            Click(view.btnBuyFree);
            // Each free-video claim gets a second of frames to finish before the next click.
            PlayerLoop.Run(1f);
        }
        // Across the three claims the coins must grow by 1800 in total; afterwards the label shows
        // an hh:mm:ss countdown and the button's click handler is removed.
        Assert.Equal(coins + 1800, GameSettings.CountCoin);
        Assert.Matches(@"^\d\d:\d\d:\d\d$", view.labelGetCoins.text);
        Assert.Null(UIEventListener.Get(view.btnBuyFree.gameObject).onClick);
    }

    [Fact]
    public void WelcomeSendsFirstLaunchOnceAndWifiPassportOnlyOnRIA()
    {
        string Welcome()
        {
            return Log(() =>
            {
                Application.LoadLevel("Welcome");
                PlayerLoop.Step();
                PlayerLoop.Step();
            });
        }
        // The first launch logs the FirstLaunch event and, with no channel set, no WIFI passport
        // request.
        string log = Welcome();
        Assert.Contains("UMeng event FirstLaunch", log);
        Assert.DoesNotContain("requestWIFIPassport", log);

        PlayerPrefs.SetString("channel", "RIA");
        // The second launch runs without a reset in between, so FirstLaunch is not sent again,
        // while the RIA channel adds the passport request.
        log = Welcome();
        Assert.DoesNotContain("FirstLaunch", log);
        Assert.Contains("requestWIFIPassport", log);
    }
}
