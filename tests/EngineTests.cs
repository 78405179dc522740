using System;
using System.IO;
using UnityEngine;
using Xunit;

public class EngineTests
{
    static ExamView OpenExam()
    {
        World.MainScene();
        GameSettings.IndexExamPage = 2;
        ExamController.Create(CommonController.instance);
        return GameObject.Find("ViewExam").GetComponent<ExamView>();
    }

    static void Swipe(float x0, float x1, float y, bool mouse)
    {
        if (mouse)
            PlayerLoop.Mouse(new Vector3(x0, y, 0), true, true, false);
        else
            PlayerLoop.Touch(new Vector2(x0, y), TouchPhase.Began);
        PlayerLoop.Step();
        if (mouse)
            PlayerLoop.Mouse(new Vector3(x1, y, 0), false, false, true);
        else
            PlayerLoop.Touch(new Vector2(x1, y), TouchPhase.Ended);
        PlayerLoop.Step();
    }

    [Fact]
    public void ExamScreenIsBuiltWiredAwakenedThenStartedAndFilledOverFrames()
    {
        var view = OpenExam();
        Assert.NotNull(view.titleBar.GetComponent<UIPanel>());
        Assert.Equal("TitleBarInfo", view.titleBar.gameObject.tag);
        Assert.Equal("continue", view.soundContinue.name);
        Assert.Single(view.imgLoadingArray);
        Assert.Null(view.imgPrev.GetComponent<UIEventListener>());

        PlayerLoop.Step();
        Assert.NotNull(UIEventListener.Get(view.imgPrev.gameObject).onClick);
        Assert.Empty(view.itemGrid.GetComponentsInChildren<ItemExamWidget>());
        PlayerLoop.Step();
        Assert.Equal(9, view.itemGrid.GetComponentsInChildren<ItemExamWidget>().Length);
        Assert.True(view.imgLoadingArray[0].activeSelf);
        PlayerLoop.Step();
        Assert.False(view.imgLoadingArray[0].activeSelf);

        float x = view.itemGrid.transform.localPosition.x + view.itemGrid.transform.FindChild("ItemExam2").localPosition.x;
        Assert.Equal(-x, view.viewScroll.transform.localPosition.x);
        Assert.Equal(x, view.viewScroll.GetComponent<UIPanel>().clipRange.x);
    }

    [Fact]
    public void SwipesByTouchOrMouseTurnPagesAndArrowTweensRestart()
    {
        var view = OpenExam();
        PlayerLoop.Run(0.1f);
        var alpha = view.imgPrev.GetComponentInChildren<TweenAlpha>();
        var sprite = alpha.GetComponent<UISprite>();
        PlayerLoop.Run(0.5f);
        Assert.InRange(sprite.alpha, 0.55f, 0.75f);
        PlayerLoop.Run(0.6f);
        Assert.Equal(0.3f, sprite.alpha, 3);

        Swipe(1000, 700, 100, false);
        Assert.Equal(3, GameSettings.IndexExamPage);
        Assert.InRange(sprite.alpha, 0.95f, 1f);
        Swipe(700, 1000, 100, true);
        Assert.Equal(2, GameSettings.IndexExamPage);
        Swipe(1000, 950, 100, false);
        Swipe(1000, 700, 1000, false);
        Assert.Equal(2, GameSettings.IndexExamPage);
    }

    [Fact]
    public void EscapeLoadsTheMainSceneAnewAndTheDestroyedScreenEqualsNull()
    {
        var view = OpenExam();
        var handler = CommonSceneAdsHandler.instance;
        PlayerLoop.Run(0.1f);
        PlayerLoop.Key(KeyCode.Escape);
        PlayerLoop.Step();
        PlayerLoop.Run(0.06f);
        Assert.True(view != null && handler == CommonSceneAdsHandler.instance);
        PlayerLoop.Run(0.06f);
        Assert.True(view == null && !view && view.Equals(null));
        Assert.True(handler == null && CommonSceneAdsHandler.instance != null);
        Assert.Equal("MainScene", Application.loadedLevelName);
        Assert.Single(GameObject.FindGameObjectsWithTag("PanelRoot"));

        ExamController.Create(CommonController.instance);
        Assert.NotNull(GameObject.Find("ViewExam"));
    }

    [Fact]
    public void CoinStoreRepeatsItsTimerOnScaledTimeAndClosesAfterItsInvoke()
    {
        World.MainScene();
        DialogCoinsStoreView.savedDate = DateTime.Now.Date.ToString();
        DialogCoinsStoreView.savedCount = 3;
        var store = ComponentConstant.CreateCoinsStore(null, null, null);
        var view = store.GetComponent<DialogCoinsStoreView>();
        Assert.Equal(new[] { "300", "500", "1000" }, Array.ConvertAll(view.freeLabels, l => l.text));
        Assert.Equal("BgShopCurrentReward", view.freeSprites[0].spriteName);
        PlayerLoop.Step();
        Assert.Contains(":", view.labelGetCoins.text);

        DialogCoinsStoreView.savedCount = 1;
        Time.timeScale = 2;
        PlayerLoop.Run(0.4f);
        Assert.Contains(":", view.labelGetCoins.text);
        PlayerLoop.Run(0.12f);
        Assert.DoesNotContain(":", view.labelGetCoins.text);

        UIEventListener.Get(view.btnClose.gameObject).onClick(view.btnClose.gameObject);
        PlayerLoop.Run(0.08f);
        Assert.True(store != null);
        PlayerLoop.Run(0.04f);
        Assert.True(store == null);
    }

    [Fact]
    public void PrefsAreKeptInTheFileTheHostNames()
    {
        string file = Path.GetTempFileName();
        World.MainScene();
        PlayerLoop.PrefsFile(file);
        GameSettings.AddCountCoin(5);
        int coins = GameSettings.CountCoin;
        World.MainScene();
        Assert.NotEqual(coins, GameSettings.CountCoin);
        PlayerLoop.PrefsFile(file);
        Assert.Equal(coins, GameSettings.CountCoin);
        File.Delete(file);
    }
}
