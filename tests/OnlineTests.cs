using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using com.unity3d.player;
using UnityEngine;
using Xunit;

public class OnlineTests : IDisposable
{
    GameServer server;
    string url = Url(FreePort());
    string loaded;

    public OnlineTests()
    {
        World.MainScene();
        PlayerLoop.SceneBuilder = n => { loaded = n; SceneBuilder.Build(n); };
        server = GameServer.Start(url);
        PlayerPrefs.SetString("server_url", url);
        AwardRankManager.IsLoaded = false;
        AwardRankManager.CurrentAIInfo = null;
        GameSettings.AddCountCoin(100);
    }

    public void Dispose()
    {
        server.Stop();
        UnityPlayerActivity.Paid = false;
    }

    static int FreePort()
    {
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    static string Url(int port) => "http://127.0.0.1:" + port + "/";

    static void Pump(Func<bool> done)
    {
        for (int i = 0; i < 1000 && !done(); i++)
        {
            PlayerLoop.Step();
            Thread.Sleep(10);
        }
        Assert.True(done());
    }

    static T Find<T>() where T : Component
    {
        foreach (var root in PlayerLoop.Roots)
        {
            var c = root.GetComponentInChildren<T>();
            if (c != null)
                return c;
        }
        return null;
    }

    static T WaitFor<T>() where T : Component
    {
        Pump(() => Find<T>() != null);
        return Find<T>();
    }

    static void Click(Component button) => UIEventListener.Get(button.gameObject).onClick(button.gameObject);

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
        AwardRankManager.Instance.GetAwardRank((q, r, e) => sent = q);
        Pump(() => sent != null);
        Assert.IsType<RequestAwardRankUpdate>(sent);
        string id = OnlineSettings.UserID;
        Assert.NotNull(id);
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

        server = GameServer.Start(url);
        Click(dialog.btnConfirm);
        Pump(() => AwardRankManager.IsLoaded && dialog == null);

        server.Stop();
        Find<AwardRankView>().ErrorDialogConfirm(null);
        dialog = WaitFor<DialogCommonView>();
        Assert.Equal(Msg(1), dialog.content.text);
        Click(dialog.btnCancel);
        Pump(() => loaded == "MainScene");
    }

    [Fact]
    public void UnreadableOrLateAnswerGivesError2()
    {
        var raw = new HttpListener();
        raw.Prefixes.Add(Url(FreePort()));
        raw.Start();
        PlayerPrefs.SetString("server_url", raw.Prefixes.First());
        Task.Run(() =>
        {
            var context = raw.GetContext();
            context.Request.InputStream.CopyTo(Stream.Null);
            context.Response.Close(Encoding.ASCII.GetBytes("oops"), false);
        });
        foreach (var _ in new[] { "unreadable", "none in time" })
        {
            int error = -1;
            AwardRankManager.Instance.GetAwardRank((q, r, e) => error = e);
            Pump(() => error != -1);
            Assert.Equal(2, error);
        }
        raw.Close();
    }

    [Fact]
    public void FreeMatchFetchesOpponentsAndGoesToCarSelect()
    {
        var ctl = Open();
        int coins = GameSettings.CountCoin;
        AwardRankManager.Instance.CurrentItem = 0;
        ctl.rankView.delStart(null);
        Pump(() => loaded == "CarSelectScene");
        Assert.Equal(2, AwardRankManager.CurrentAIInfo.aiList.Count);
        Assert.Equal(coins, GameSettings.CountCoin);
    }

    [Fact]
    public void PaidMatchTakesFeeOnlyAfterGoodAnswer()
    {
        var ctl = Open();
        int coins = GameSettings.CountCoin;
        AwardRankManager.Instance.CurrentItem = 1;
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
        Assert.Equal(coins + 30, GameSettings.CountCoin);
        Click(dialog.btnConfirm);
        Pump(() => dialog == null);

        AwardRankManager.Instance.CurrentItem = 1;
        ctl.rankView.delStart(null);
        Pump(() => GameSettings.CountCoin == coins + 80);
        Pump(() => loaded == "CarSelectScene");
        Assert.Equal(coins + 30, GameSettings.CountCoin);
    }

    [Fact]
    public void ClaimUploadsContactDataAndMarksMatchWritten()
    {
        var ctl = Open();
        GameSettings.HeroName = "Ace";
        GameSettings.RealName = "Li Lei";
        GameSettings.PhoneNumber = "13800000000";
        Assert.Equal(2, AwardRankManager.Instance.CurrentItem);
        ctl.rankView.delStart(null);
        Pump(() => Entity(2).GetPrefabValue(EntityAwardRank.InterfaceEnum.writeAwardInfo));
        lock (server.awardInfos)
            Assert.Equal("Li Lei", server.awardInfos[OnlineSettings.UserID + "/1203"].realName);
        Assert.Equal(0, AwardRankManager.Instance.GetFitFirstIndex());
    }

    InputCommonView InputDialog(Action<bool> confirmed)
    {
        var go = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefab/Component/InputUserInfoCommon"));
        go.transform.parent = GameObject.FindGameObjectWithTag("PanelRoot").transform;
        var view = go.GetComponent<InputCommonView>();
        view.InitDialog(null, "t", "h", "", "", "", true, true, true, true, 1, (g, t, ok) => confirmed(ok));
        PlayerLoop.Step();
        view.inputNick.text = "Ace";
        view.inputName.text = "Li Lei";
        view.inputPhone.text = "13800000000";
        return view;
    }

    [Fact]
    public void InputDialogUploadsAndClosesOrShowsError()
    {
        Open();
        AwardRankManager.CurrentEntity = Entity(2);
        bool? ok = null;
        var view = InputDialog(c => ok = c);
        view.DelConfirmAdditional(null, true);
        Pump(() => ok == true && view == null);
        Assert.Equal("13800000000", GameSettings.PhoneNumber);

        server.Stop();
        view = InputDialog(c => ok = c);
        view.DelConfirmAdditional(null, true);
        Pump(() => view.error.text == Msg(1));
        Assert.True(view.btnClose.gameObject.activeSelf && view.error.gameObject.activeSelf);
    }
}
