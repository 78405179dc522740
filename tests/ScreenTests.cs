/*
 * These tests cover the exam page view, the title bar, and the tournament (award rank) view. They
 * drive each screen with simulated clicks, swipes, the back key and frame steps. The tournament
 * tests point the game at a local HTTP endpoint first. Tournament starts a GameServer and keeps it
 * in server so Dispose can stop it. Answer instead returns a raw listener that replies with canned
 * JSON. Open clears AwardRankManager.IsLoaded so the match list is fetched again, then steps
 * frames until the grid holds the expected number of items.
 */
using System;
using com.unity3d.player;
using UnityEngine;
using Xunit;
using static World;

public class ScreenTests : IDisposable
{
    /// <summary>
    /// Only Tournament sets this field, so it is null in every other test; that is why Dispose uses
    /// ?.
    /// </summary>
    GameServer server;

    public ScreenTests()
    {
        MainScene();
    }

    public void Dispose()
    {
        server?.Stop();
        UnityPlayerActivity.Paid = false;
    }

    static T Item<T>(GameObject grid, string name) where T : Component => grid.transform.FindChild(name).GetComponent<T>();

    static ExamView Exam()
    {
        ExamController.Create(CommonController.instance);
        PlayerLoop.Run(0.2f);
        return GameObject.Find("ViewExam").GetComponent<ExamView>();
    }

    /// <summary>
    /// Server sets the server_url preference before the view opens, so the view fetches its list
    /// from this server. The test then expects five matches from it.
    /// </summary>
    AwardRankView Tournament()
    {
        server = Server();
        return Open(5);
    }

    static AwardRankView Open(int matches)
    {
        // If IsLoaded were left true from an earlier test, the controller could skip the request
        // and the grid would not match the count waited for.
        AwardRankManager.IsLoaded = false;
        AwardRankController.Create(CommonController.instance);
        var v = GameObject.Find("ViewAwardRank").GetComponent<AwardRankView>();
        // The list arrives over HTTP, so building the items can take several frames; Pump fails
        // the test if the count is never reached.
        Pump(() => v.itemGrid.transform.childCount == matches);
        return v;
    }

    [Fact]
    public void ExamPagesWrapByArrowsAndSwipes()
    {
        // Giving exam level 8 two stars lets the last page show two lit stars and one unlit star.
        PlayerPrefs.SetInt("LevelStars" + (LevelInfoData.LV_EXAM_BEGIN + 8), 2);
        var v = Exam();
        var last = Item<ItemExamWidget>(v.itemGrid, "ItemExam8");
        Assert.Equal(LevelInfoManager.GetExamChapter().LevelInfos[8].Name, last.labelName.text);
        Assert.Equal(new[] { "star_on", "star_on", "star_off" }, Array.ConvertAll(last.imgStars, s => s.spriteName));

        var arrow = v.imgPrev.GetComponentInChildren<UISprite>();
        // The previous arrow starts dimmed and becomes fully opaque once it is clicked.
        Assert.True(arrow.alpha < 1);
        Click(v.imgPrev);
        Assert.Equal(1f, arrow.alpha);
        Assert.Equal(8, GameSettings.IndexExamPage);
        // Wrapping from page 0 back to page 8 moves item 0 one ItemWidth to the right of item 8,
        // so the strip looks continuous.
        Assert.Equal(last.transform.localPosition.x + v.ItemWidth, Item<ItemExamWidget>(v.itemGrid, "ItemExam0").transform.localPosition.x);
        Click(v.imgNext);
        Assert.Equal(0, GameSettings.IndexExamPage);
        // A 300-pixel swipe to the left turns one page, but the 50-pixel swipe below does not.
        Swipe(1000, 700);
        Assert.Equal(1, GameSettings.IndexExamPage);
        Swipe(1000, 950);
        Assert.Equal(1, GameSettings.IndexExamPage);
        // Each swipe from 700 to 1000 goes back one page, first with the mouse and then by touch,
        // so page 1 becomes 0 and then wraps to 8.
        Swipe(700, 1000, true);
        Swipe(700, 1000);
        Assert.Equal(8, GameSettings.IndexExamPage);
    }

    [Fact]
    public void ExamPageComesBackAndStartGoesToCarSelect()
    {
        var v = Exam();
        Click(v.imgNext);
        Click(v.imgNext);
        var scene = CommonController.instance;
        Back();
        PlayerLoop.Run(0.2f);
        // Back leaves the exam screen: the view and the old controller are destroyed and a new
        // CommonController instance exists.
        Assert.True(v == null && scene == null && CommonController.instance != null);

        v = Exam();
        // Reopening restores the page from GameSettings.IndexExamPage, so page 2 shows its dot as
        // on and the scroll sits at -2 × ItemWidth.
        Assert.Equal(2, GameSettings.IndexExamPage);
        Assert.Equal("index_on", v.itemIndex.transform.FindChild("dot2").GetComponent<UISprite>().spriteName);
        Assert.Equal(-2 * v.ItemWidth, v.viewScroll.transform.localPosition.x);
        Click(Item<ItemExamWidget>(v.itemGrid, "ItemExam2").btnStart);
        PlayerLoop.Step();
        Assert.Equal(2, CarController.entry);
        Assert.Equal("CarSelectScene", Application.loadedLevelName);
    }

    [Fact]
    public void TitleBarShowsWealthAndRefreshesAfterABuy()
    {
        var t = Exam().titleBar;
        // The title bar is anchored at its drawer's in offset, while the coin shop panel starts at
        // its out offset, which means hidden.
        Assert.Equal(t.GetComponent<DrawerAnimationWidget>().positionOffSetIn, t.GetComponent<UIAnchor>().pixelOffset);
        Assert.Equal(t.panelCoinShop.positionOffSetOut, t.panelCoinShop.GetComponent<UIAnchor>().pixelOffset);
        Assert.Equal(new[] { GameSettings.CountCoin + "", GameSettings.CountN2O + "", ArchiveInfoManager.SkillPoint + "" },
            new[] { t.btnCoin.label.text, t.btnN2O.label.text, t.btnArchivement.label.text });
        int coins = GameSettings.CountCoin;
        UnityPlayerActivity.Paid = true;
        // With Paid true, buying the first coin shop item and confirming must raise coins and
        // refresh the title bar label.
        Click(Item<ItemNewStoreGoodsWidget>(t.containerCoinShopItems, "ItemNewStoreGoods0").btnBuy);
        PlayerLoop.Step();
        Click(GameObject.FindGameObjectWithTag("DialogCommon").GetComponent<DialogCommonView>().btnConfirm);
        PlayerLoop.Run(0.3f);
        Assert.True(GameSettings.CountCoin > coins);
        Assert.Equal(GameSettings.CountCoin + "", t.btnCoin.label.text);
    }

    [Fact]
    public void TitleBarButtonsOpenStoresAndArchive()
    {
        var t = Exam().titleBar;
        Click(t.btnCoin);
        Click(t.btnN2O);
        Click(t.btnArchivement);
        PlayerLoop.Step();
        Assert.NotNull(GameObject.Find("DialogCoinStore"));
        Assert.NotNull(GameObject.Find("DialogNitroStore"));
        Assert.NotNull(GameObject.FindGameObjectWithTag("DialogArchive"));
    }

    /// <summary>
    /// While a shop panel is slid in, the first Back only slides the panel out and keeps the view;
    /// the second Back closes the view.
    /// </summary>
    [Fact]
    public void BackWithAShopPanelInOnlyClosesPanels()
    {
        var v = Exam();
        var anchor = v.titleBar.panelN2OShop.GetComponent<UIAnchor>();
        v.titleBar.panelN2OShop.In();
        PlayerLoop.Run(0.3f);
        Back();
        PlayerLoop.Run(0.3f);
        Assert.True(v != null);
        Assert.Equal(v.titleBar.panelN2OShop.positionOffSetOut, anchor.pixelOffset);
        Back();
        PlayerLoop.Run(0.2f);
        Assert.True(v == null);
    }

    [Fact]
    public void TournamentPagesWrapFromTheFitPageAndBackLeaves()
    {
        var v = Tournament();
        // The view opens on the fit page, item 2, which is the claimable "Spring Cup" match. Item
        // 1 shows a fee of 50, and item 3 hides its start button.
        Assert.Equal(2, AwardRankManager.Instance.CurrentItem);
        var claim = Item<ItemAwardRankWidget>(v.itemGrid, "ItemAwardRank2");
        Assert.Equal(new[] { "Spring Cup", i18n.GetString(754), i18n.GetString(755), i18n.GetString(758) },
            new[] { claim.labelName.text, claim.labelState.text, claim.labelFee.text, claim.btnStart.label.text });
        Assert.Equal(string.Format(i18n.GetString(750), 1, "Tablet"), claim.gridAwards.transform.GetChild(0).GetComponent<UILabel>().text);
        var paid = Item<ItemAwardRankWidget>(v.itemGrid, "ItemAwardRank1");
        Assert.Equal(string.Format(i18n.GetString(756), 50), paid.labelFee.text);
        Assert.False(Item<ItemAwardRankWidget>(v.itemGrid, "ItemAwardRank3").btnStart.gameObject.activeSelf);

        // With five matches, paging wraps: next and a swipe go from 2 to 4, next wraps from 4 to
        // 0, and a back swipe wraps from 0 to 4.
        Click(v.imgNext);
        Swipe(1000, 700);
        Assert.Equal(4, AwardRankManager.Instance.CurrentItem);
        Click(v.imgNext);
        Assert.Equal(0, AwardRankManager.Instance.CurrentItem);
        Swipe(700, 1000);
        Assert.Equal(4, AwardRankManager.Instance.CurrentItem);

        // Closing the coin panel with Back must leave paging working, so next still wraps from 4
        // to 0.
        v.titleBar.panelCoinShop.In();
        PlayerLoop.Run(0.3f);
        Back();
        PlayerLoop.Run(0.3f);
        Click(v.imgNext);
        Assert.Equal(0, AwardRankManager.Instance.CurrentItem);
        Back();
        PlayerLoop.Run(0.2f);
        // Leaving the screen clears IsLoaded, so the next visit fetches the list again.
        Assert.True(v == null && !AwardRankManager.IsLoaded);
    }

    [Fact]
    public void TournamentPagingStopsAtTheEndsWithThreeMatches()
    {
        string match = "{\"matchId\": 1, \"matchName\": \"Cup\", \"costValue\": 0, \"state\": 1, \"awardList\": [], \"rankList\": []}";
        // Answer replies to the first request only with this body of three identical matches;
        // later requests get no reply.
        using var raw = Answer("{\"status\": 0, \"userUpdateRsp\": {\"status\": 0, \"userId\": \"u1\"}, \"matchQueryRsp\": {\"status\": 0, \"matchList\": ["
            + match + ", " + match + ", " + match + "]}}");
        var v = Open(3);
        // With this three-match list, paging stops at the last and first items and hides the arrow
        // at each end instead of wrapping as the five-match list does.
        Click(v.imgNext);
        Click(v.imgNext);
        Click(v.imgNext);
        Assert.Equal(2, AwardRankManager.Instance.CurrentItem);
        Assert.False(v.imgNext.gameObject.activeSelf);
        Click(v.imgPrev);
        Click(v.imgPrev);
        Click(v.imgPrev);
        Assert.Equal(0, AwardRankManager.Instance.CurrentItem);
        Assert.False(v.imgPrev.gameObject.activeSelf);
    }

    [Fact]
    public void TournamentStartClaimsOrEnters()
    {
        GameSettings.RealName = "Li Lei";
        var v = Tournament();
        var claim = Item<ItemAwardRankWidget>(v.itemGrid, "ItemAwardRank2");
        // Starting the claimable match sends the award info with RealName; the button hides once
        // the reply has been handled, which Pump waits for.
        Click(claim.btnStart);
        Pump(() => !claim.btnStart.gameObject.activeSelf);
        Assert.True(AwardRankManager.Instance.GetEntityAwardRank(2).GetPrefabValue(EntityAwardRank.InterfaceEnum.writeAwardInfo));
        // The test reads the server's recorded award info under a lock on the collection itself.
        lock (server.awardInfos)
            Assert.Equal("Li Lei", server.awardInfos[OnlineSettings.UserID + "/1203"].realName);
        Assert.Equal(0, AwardRankManager.Instance.GetFitFirstIndex());

        int coins = GameSettings.CountCoin;
        // Going from item 2 back to 0 and starting that match enters the race: CarSelectScene
        // loads with entry 4 and two AI opponents, and coins stay the same.
        Click(v.imgPrev);
        Click(v.imgPrev);
        Click(Item<ItemAwardRankWidget>(v.itemGrid, "ItemAwardRank0").btnStart);
        Pump(() => Application.loadedLevelName == "CarSelectScene");
        Assert.Equal(4, CarController.entry);
        Assert.Equal(2, AwardRankManager.CurrentAIInfo.aiList.Count);
        Assert.Equal(coins, GameSettings.CountCoin);
    }

    [Fact]
    public void RankOverlayShowsTheMatchAndCloseReturnsToPages()
    {
        var v = Tournament();
        var c = v.GetComponent<AwardRankController>();
        Click(v.titleBar.btnSingleLine);
        var o = c.awardRankView;
        Assert.Equal("Spring Cup", o.labelTitle.text);
        Assert.Equal(3, o.gridRanks.transform.childCount);
        Assert.Equal(string.Format(i18n.GetString(760), 2), o.labelUserRank.text);
        // While the rank overlay is open the pages cannot move, and Back leaves both the overlay
        // and the view in place.
        Assert.False(v.IsMoveable);
        Back();
        Assert.True(o != null && v != null);

        Click(o.btnClose);
        PlayerLoop.Step();
        // Only the close button removes the overlay; it clears the controller's reference and
        // makes paging movable again, so a swipe goes from 2 to 3.
        Assert.True(o == null && c.awardRankView == null && v.IsMoveable);
        Swipe(1000, 700);
        Assert.Equal(3, AwardRankManager.Instance.CurrentItem);
    }

    [Fact]
    public void RankOverlayBeforeTheListLoadsSaysNotRankedAndCloses()
    {
        // Answer with no bodies never replies, so the list stays empty and Open waits for zero
        // items.
        using var raw = Answer();
        var v = Open(0);
        var c = v.GetComponent<AwardRankController>();
        PlayerLoop.Step();
        Click(v.titleBar.btnSingleLine);
        var o = c.awardRankView;
        // With no list loaded the overlay shows the not-ranked text, and closing it takes effect
        // without an extra frame.
        Assert.Equal(i18n.GetString(759), o.labelUserRank.text);
        Click(o.btnClose);
        Assert.True(c.awardRankView == null && v.IsMoveable);
    }
}
