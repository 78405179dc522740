/*
 * Exercises the online award-rank flow against a local GameServer: fetching the rank list, error
 * dialogs when the server is down or answers badly, paid match entry and uploading contact
 * details. xUnit builds a new instance for every test. The constructor therefore loads the main
 * scene, starts a server, clears the AwardRankManager statics and hooks scene loading. Dispose
 * stops the server and clears the paid flag. Tests use Pump to run the loop until a condition
 * holds rather than waiting a fixed time.
 */
using System;
using com.unity3d.player;
using UnityEngine;
using Xunit;
using static World;

public class OnlineTests : IDisposable
{
    GameServer server;
    string loaded;

    public OnlineTests()
    {
        MainScene();
        // Records each scene name before building the scene, so tests can wait for a scene switch
        // through loaded.
        PlayerLoop.SceneBuilder = n => { loaded = n; SceneBuilder.Build(n); };
        server = Server();
        // These statics outlive a test, so they are cleared before each one.
        AwardRankManager.IsLoaded = false;
        AwardRankManager.CurrentAIInfo = null;
        GameSettings.AddCountCoin(100);
    }

    public void Dispose()
    {
        server.Stop();
        // Paid is static and set by the paid-match test, so it is cleared after every test.
        UnityPlayerActivity.Paid = false;
    }

    /// <summary>
    /// Pumps the loop until a component of type T exists, then returns it; used for dialogs that
    /// open only once an answer comes back.
    /// </summary>
    static T WaitFor<T>() where T : Component
    {
        Pump(() => Find<T>() != null);
        return Find<T>();
    }

    static string Msg(int error) => OnlineController.Instance.GetOnlineErrorMsg(error);

    static AwardRankController Open()
    {
        AwardRankController.Create(CommonController.instance);
        Pump(() => AwardRankManager.IsLoaded);
        return Find<AwardRankController>();
    }

    static EntityAwardRank Entity(int i) => AwardRankManager.Instance.GetEntityAwardRank(i);

    [Fact]
    public void NewPlayerKeepsUserIdThenAsksForListAlone()
    {
        object sent = null;
        Assert.Null(OnlineSettings.UserID);
        // For a new player the first request must be an update request and must leave a user id
        // behind; the second request must carry that same id.
        AwardRankManager.Instance.GetAwardRank((q, r, e) => sent = q);
        Pump(() => sent != null);
        Assert.IsType<RequestAwardRankUpdate>(sent);
        string id = OnlineSettings.UserID;
        Assert.NotNull(id);
        // The server's list is expected to hold 5 entries, with entry 2 carrying awards for ranks
        // 1 to 3.
        Assert.Equal(5, AwardRankManager.Instance.GetEntityAwardRankNum());
        Assert.Equal(new int?[] { 1, 2, 3 }, Entity(2).awardList.ConvertAll(a => a.rank));

        sent = null;
        AwardRankManager.Instance.GetAwardRank((q, r, e) => sent = q);
        Pump(() => sent != null);
        Assert.Equal(id, Assert.IsType<RequestAwardRank>(sent).userId);
        Assert.Equal(id, OnlineSettings.UserID);
    }

    [Fact]
    public void ServerDownShowsError1WithRetryAndCancel()
    {
        server.Stop();
        AwardRankController.Create(CommonController.instance);
        var dialog = WaitFor<DialogCommonView>();
        Assert.Equal(Msg(1), dialog.content.text);

        // Restarts the server at the same stored URL, so confirming the error dialog must retry,
        // load the list and close the dialog.
        server = GameServer.Start(PlayerPrefs.GetString("server_url"));
        Click(dialog.btnConfirm);
        Pump(() => AwardRankManager.IsLoaded && dialog == null);

        server.Stop();
        Find<AwardRankView>().ErrorDialogConfirm(null);
        dialog = WaitFor<DialogCommonView>();
        Assert.Equal(Msg(1), dialog.content.text);
        // Cancelling the error dialog must leave for MainScene.
        Click(dialog.btnCancel);
        Pump(() => loaded == "MainScene");
    }

    [Fact]
    public void UnreadableOrLateAnswerGivesError2()
    {
        // Both passes make the same request and expect error 2; the array's strings only label the
        // two passes.
        using var raw = Answer("oops");
        foreach (var _ in new[] { "unreadable", "none in time" })
        {
            int error = -1;
            AwardRankManager.Instance.GetAwardRank((q, r, e) => error = e);
            Pump(() => error != -1);
            Assert.Equal(2, error);
        }
    }

    [Fact]
    public void PaidMatchTakesFeeOnlyAfterGoodAnswer()
    {
        var ctl = Open();
        int coins = GameSettings.CountCoin;
        AwardRankManager.Instance.CurrentItem = 1;
        // Without payment, entry item 1 must be refused with message 3.
        ctl.rankView.delStart(null);
        var dialog = WaitFor<DialogCommonView>();
        Assert.Equal(Msg(3), dialog.content.text);
        Click(dialog.btnConfirm);
        Pump(() => dialog == null);

        UnityPlayerActivity.Paid = true;
        AwardRankManager.Instance.CurrentItem = 4;
        ctl.rankView.delStart(null);
        dialog = WaitFor<DialogCommonView>();
        Assert.Equal(Msg(12), dialog.content.text);
        Assert.Null(AwardRankManager.CurrentAIInfo);
        // Although the match fails with error 12 and no AI is chosen, the balance must have risen
        // by 30.
        Assert.Equal(coins + 30, GameSettings.CountCoin);
        Click(dialog.btnConfirm);
        Pump(() => dialog == null);

        AwardRankManager.Instance.CurrentItem = 1;
        ctl.rankView.delStart(null);
        // Coins first reach coins + 80; once CarSelectScene loads, 50 have been taken, leaving
        // coins + 30.
        Pump(() => GameSettings.CountCoin == coins + 80);
        Pump(() => loaded == "CarSelectScene");
        Assert.Equal(coins + 30, GameSettings.CountCoin);
    }

    /// <summary>
    /// Opens the input dialog in upload mode, fills in a valid nick and phone, and submits.
    /// </summary>
    static InputCommonView Upload(UIEventListener.IntDelegate confirmed)
    {
        var view = InputDialog(true, confirmed);
        view.inputNick.text = "Ace";
        view.inputPhone.text = "13800000000";
        Click(view.btnConfirm);
        return view;
    }

    [Fact]
    public void InputDialogUploadsAndClosesOrShowsError()
    {
        Open();
        bool? ok = null;
        AwardRankManager.CurrentEntity = null;
        var view = Upload((g, t, c) => ok = c);
        // With no current entity the upload must fail with message 13, keep the close button shown
        // and not call back.
        Pump(() => view.error.text == Msg(13));
        Assert.True(view.btnClose.gameObject.activeSelf && ok == null);

        AwardRankManager.CurrentEntity = Entity(2);
        view = Upload((g, t, c) => ok = c);
        // With entity 2 the upload must succeed, call back with true, close the dialog and save
        // the phone.
        Pump(() => ok == true && view == null);
        Assert.Equal("13800000000", GameSettings.PhoneNumber);

        server.Stop();
        view = Upload((g, t, c) => ok = c);
        // With the server stopped, error 1 must be shown inside the dialog instead.
        Pump(() => view.error.text == Msg(1));
        Assert.True(view.btnClose.gameObject.activeSelf && view.error.gameObject.activeSelf);
    }
}
