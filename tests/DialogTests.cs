/*
 * Drives the game's dialogs as a player would. Each test loads the main scene, opens dialogs
 * through ComponentConstant or a prefab, steps the player loop, clicks buttons or sends Back, and
 * then checks labels, callbacks and that closed dialogs are gone. Callbacks append letters to a
 * string, so one assertion shows both which ones ran and in what order. Closing waits with
 * PlayerLoop.Run(0.3f) before checking, and a destroyed dialog is detected by comparing it with
 * null, as with Unity objects.
 */
using UnityEngine;
using Xunit;
using static World;

public class DialogTests
{
    /// <summary>
    /// Builds a bare controller and pushes it as its own view, giving dialogs a parent screen that
    /// a second Back can close.
    /// </summary>
    static AbstractController Screen()
    {
        var s = new GameObject("screen").AddComponent<AbstractController>();
        s.PushView(s);
        return s;
    }

    [Fact]
    public void CommonDialogRunsItsCallbacksAndGoes()
    {
        MainScene();
        string got = "";
        // Runs once confirming and once cancelling, so got must end as "c" followed by "x".
        foreach (bool confirm in new[] { true, false })
        {
            var c = ComponentConstant.CreateDialog(null, null, "T", "M", g => got += "c", g => got += "x");
            var v = c.GetComponent<DialogCommonView>();
            // Texts are read after one Step; the confirm label must show string 3 whatever
            // callbacks are passed.
            PlayerLoop.Step();
            Assert.Equal(new[] { "T", "M", i18n.GetString(3) }, new[] { v.title.text, v.content.text, v.labelConfirm.text });
            // While a dialog is open the level view must be disabled, and closing the dialog must
            // enable it again.
            Assert.False(CommonController.instance.levelViewEnabled);
            Click(confirm ? v.btnConfirm : v.btnCancel);
            // 0.3 seconds of frames lets the close finish, after which the destroyed dialog
            // compares equal to null.
            PlayerLoop.Run(0.3f);
            Assert.True(c == null && CommonController.instance.levelViewEnabled);
        }
        Assert.Equal("cx", got);

        // An alert is expected to hide its cancel button and move the confirm button to x = 0.
        var a = ComponentConstant.CreateAlert(null, Screen(), "T", "M", null, null).GetComponent<DialogCommonView>();
        Assert.False(a.btnCancel.gameObject.activeSelf);
        Assert.Equal(0, a.btnConfirm.transform.localPosition.x);
    }

    [Fact]
    public void BackKeyReachesOnlyTheTopView()
    {
        MainScene();
        var screen = Screen();
        string got = "";
        var c = ComponentConstant.CreateDialog(null, screen, "T", "M", null, g => got += "x");
        PlayerLoop.Step();
        // The first Back must close only the dialog and run its cancel callback; the screen stays
        // open until the second Back.
        Back();
        PlayerLoop.Run(0.3f);
        Assert.True(c == null && screen != null && got == "x");
        Back();
        // No Run is used here, because the screen is expected to be gone right after Back.
        Assert.True(screen == null);
    }

    [Fact]
    public void RateLoadingAndHintDialogs()
    {
        MainScene();
        string got = "";
        // The title is passed as null, yet the test expects a non-empty title.
        var r = ComponentConstant.CreateRateDialog(null, null, null, "M", g => got += "c", g => got += "x");
        var rv = r.GetComponent<DialogRateView>();
        PlayerLoop.Step();
        Assert.NotEmpty(rv.title.text);
        Click(rv.btnConfirm);
        PlayerLoop.Run(0.3f);
        Assert.True(r == null && got == "c");

        var l = ComponentConstant.CreateDialogLoading(null, null, null, "wait");
        var lv = l.GetComponent<DialogLoadingView>();
        // A tenth of a second of frames must have turned the loading icon, so its z angle is no
        // longer 0.
        PlayerLoop.Run(0.1f);
        Assert.Equal("wait", lv.content.text);
        Assert.NotEqual(0, lv.iconLoading.transform.localEulerAngles.z);
        Assert.False(CommonController.instance.carViewEnabled);
        // Loading the main scene again must leave the loading dialog alive; only Close removes it,
        // after one more Step.
        Application.LoadLevel("MainScene");
        PlayerLoop.Step();
        Assert.True(l != null);
        l.Close();
        PlayerLoop.Step();
        Assert.True(l == null);

        // Built straight from its prefab rather than through ComponentConstant, so the test passes
        // its own close callback, which must run Remove when the close button is clicked.
        var h = (GameObject)Object.Instantiate(Resources.Load("Prefab/Component/DialogNewHint"));
        var hv = h.GetComponent<NewDialogHintView>();
        hv.InitDialog(null, g => h.GetComponent<NewDialogHintController>().Remove(), "hint");
        Assert.Equal("hint", hv.content.text);
        Click(hv.btnClose);
        PlayerLoop.Step();
        Assert.True(h == null);
    }

    [Fact]
    public void BuyWithCoinDialogShowsWhatIsLacking()
    {
        MainScene();
        string got = "";
        var c = ComponentConstant.CreateBuyDialog(null, null, Screen(), "Unlock", 1500, ShopInfoData.datas[0], g => got += "c", g => got += "x");
        var v = c.GetComponent<DialogBuyWithCoinView>();
        PlayerLoop.Step();
        Assert.Equal(string.Format(i18n.GetString(523), GameSettings.CountCoin), v.labelCurrentCoin.text);
        // The lacking amount is the price minus the current coins; for example, with 400 coins,
        // string 524 is formatted with 1500 and 1100.
        Assert.Equal(string.Format(i18n.GetString(524), 1500, 1500 - GameSettings.CountCoin), v.labelLackCoin.text);
        // Back on this dialog counts as cancel and must run the "x" callback.
        Back();
        PlayerLoop.Run(0.3f);
        Assert.True(c == null && got == "x");
    }

    [Fact]
    public void InputDialogChecksSavesAndCallsBack()
    {
        MainScene();
        string got = "";
        var v = InputDialog(false, (g, t, ok) => got += t + "" + ok);
        // The first UILabel inside the nickname input must show string 36.
        Assert.Equal(i18n.GetString(36), v.inputNickName.GetComponentsInChildren<UILabel>()[0].text);
        v.inputNick.text = "";
        // An empty nick with this phone must mark both the nick and phone fields, leave the name
        // mark hidden and show error string 212, without closing the dialog.
        v.inputPhone.text = "12345678901";
        Click(v.btnConfirm);
        Assert.True(v.spriteNickCheck.gameObject.activeSelf && v.spritePhoneCheck.gameObject.activeSelf);
        Assert.False(v.spriteNameCheck.gameObject.activeSelf);
        Assert.Equal(i18n.GetString(212), v.error.text);

        v.inputNick.text = "Racer";
        // With a valid nick and phone, the dialog closes and calls back with true, and the values
        // are saved; the real name stays empty because its field was never set.
        v.inputPhone.text = "13812345678";
        Click(v.btnConfirm);
        PlayerLoop.Run(0.3f);
        Assert.True(v == null && got == "7True");
        Assert.Equal(new[] { "Racer", "", "13812345678" }, new[] { GameSettings.HeroName, GameSettings.RealName, GameSettings.PhoneNumber });

        // Closing without confirming must call back with false, so got grows to "7True7False".
        Click(InputDialog(false, (g, t, ok) => got += t + "" + ok).btnClose);
        Assert.Equal("7True7False", got);
    }

    [Fact]
    public void ArchiveDialogPagesRanksAndClosesOnMask()
    {
        MainScene();
        var v = ComponentConstant.CreateArchiveDialog(null, null, g => ComponentConstant.RemoveDialogArchive()).GetComponent<ArchiveDialogView>();
        var ranks = ArchiveInfoData.datas;
        // The test needs a rank above the current one, because the score label is checked against
        // the next rank's skill points.
        int cur = ArchiveInfoManager.GetCurrentArchivement().Id;
        Assert.Equal(string.Format(i18n.GetString(275), ranks[cur].ArchiveName), v.labelArchivement.text);
        Assert.Equal(string.Format(i18n.GetString(283), ArchiveInfoManager.SkillPoint, ranks[cur + 1].SkillPoint), v.labelScore.text);
        Assert.Equal(string.Format(i18n.GetString(280), WealthLevelData.datas[WealthManager.GetCurrentWealth().id].GetWealthName()), v.labelWealth.text);
        // The current rank's name sits in the first slot, wrapped in colour markup.
        Assert.Equal("[FFE400]" + ranks[cur].ArchiveName + "[-]", v.labelArchiveName[0].text);
        // Next, the middle icon and Previous each change which rank names and which selected rank
        // are shown; the rank ids expected below are fixed, so they hold only for the rank this
        // scene starts at.
        Click(v.btnNext);
        Assert.Equal(ranks[3].ArchiveName, v.labelArchiveName[0].text);
        Click(v.btnIconMiddle);
        Assert.Equal(string.Format(i18n.GetString(275), ranks[4].ArchiveName), v.labelArchivement.text);
        Click(v.btnPrevious);
        Assert.Equal(ranks[2].ArchiveName, v.labelArchiveName[2].text);
        // Clicking the mask runs the close callback, and the dialog must be gone after one Step.
        Click(v.mask);
        PlayerLoop.Step();
        Assert.True(v == null);
    }

    [Fact]
    public void GiftAndStoreDialogsOpenAndCloseOnBack()
    {
        MainScene();
        var p = Screen();
        AbstractController[] all = {
            ComponentConstant.CreateGiftDialog(73, null, p, null),
            ComponentConstant.CreateBigGiftDialog(74, null, p, null),
            ComponentConstant.CreateCoinsStore(null, null, p),
            ComponentConstant.CreateNitroStore(null, null, p) };
        Assert.Equal(i18n.GetString(514), all[0].GetComponent<GiftDialogView>().btnConfirm.label.text);
        Assert.Equal(i18n.GetString(3), all[1].GetComponent<BigGiftDialogView>().btnConfirm.label.text);
        // The nitro label must show "x " followed by shop item 3's amount.
        Assert.Equal("x " + ShopInfoData.datas[3].GoodAmountOrId, all[3].GetComponent<DialogNitroStoreView>().labelCountNitro1.text);
        PlayerLoop.Step();
        // Back must close the topmost dialog first, so the loop goes from the last one opened,
        // index 3, down to 0, and each dialog must be gone after its own Back.
        for (int i = 3; i >= 0; i--)
        {
            Back();
            PlayerLoop.Run(0.3f);
            Assert.True(all[i] == null);
        }
    }
}
