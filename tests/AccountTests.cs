/*
 * Tests for the player account, the platform SDK bridge and the lobby buttons, run against the
 * game's scene and a local server world. The constructor resets the shared singletons to a Windows
 * develop build, empties the log of Android SDK calls and starts the scene on its own data folder,
 * so no test sees another test's saved account or calls. Each test acts through Scene.command
 * strings (click, type, send, show) and then reads the state the game left in dotaClient,
 * platformSys, the SDK call log or the server world.
 */
using System.IO;
using DotaHttp;
using LitJson;
using UnityEngine;
using Xunit;

public class AccountTests
{
    /// <summary>
    /// xUnit builds one instance per test, so each test gets its own folder name. The name is kept
    /// in a field so a test can start the scene again on the same data and see what was saved.
    /// </summary>
    readonly string dataRoot = Path.Combine(Path.GetTempPath(), "game-tests", Path.GetRandomFileName());

    public AccountTests()
    {
        // The platform and SDK objects are singletons that outlive a test, so every setting a test
        // may have changed is reset before the scene starts.
        Application.platform = RuntimePlatform.WindowsPlayer;
        platformSys.Ins.pf_id = platformCfg.PF_ID.develop;
        platformSys.Ins.curPlatform.describ.id = null;
        DlBillingAndroid.Instance.calls.Clear();
        Scene.start(dataRoot);
    }

    /// <summary>
    /// The SDK tests vary only these two settings: the runtime platform and the platform id.
    /// </summary>
    static void onAndroid(platformCfg.PF_ID id)
    {
        Application.platform = RuntimePlatform.Android;
        platformSys.Ins.pf_id = id;
    }

    [Fact]
    public void SavedAccountSurvivesARestart()
    {
        userInfo acc = new userInfo();
        acc.setup();
        // On an empty data folder the account is expected to be a first-time one.
        Assert.Equal(userInfo.accType.ct_first, acc.userAccType);

        // After the restart below, this guest reply's id comes back as the account, and its key is
        // not expected to appear as the password.
        acc.initNetAcc(JsonMapper.ToObject<json_guest>("{\"d\":{\"id\":\"g7\",\"token\":\"t1\",\"key\":\"k9\"}}"));
        // Starting again on the same folder stands for a restart of the game.
        Scene.start(dataRoot);
        acc = new userInfo();
        acc.setup();
        Assert.Equal(userInfo.accType.ct_guest, acc.userAccType);
        Assert.Equal("g7", acc.strAccount);
        Assert.Equal("", acc.password);

        acc.initNetAcc(JsonMapper.ToObject<json_login>("{\"d\":{\"id\":\"a2\",\"token\":\"t2\"}}"));
        Assert.Equal("t2", acc.token);
        // The typed email and password and then the bound account a3 with token t3 are saved.
        // After the restart the account is an email one holding the bound token, and the typed
        // password is not kept.
        acc.uiCopy_email = "me@example.org";
        acc.uiCopy_password = "pw";
        acc.backupBand("a3", "t3");
        acc.backupAccount();
        Scene.start(dataRoot);
        acc = new userInfo();
        acc.setup();
        Assert.Equal(userInfo.accType.ct_email, acc.userAccType);
        Assert.Equal("me@example.org", acc.email);
        Assert.Equal("t3", acc.token);
        Assert.Equal("", acc.password);
    }

    [Fact]
    public void SdkBridgeReachesTheAndroidSdkOnlyOutsideDevelopBuilds()
    {
        // On Windows, and on Android with the develop id, neither init nor payment reaches the
        // SDK, so the log stays empty.
        SDK.TBInit();
        onAndroid(platformCfg.PF_ID.develop);
        SDK.TBInit();
        SDK.TBPayRMB_Order(6, "o1", "s1", "gems", "n1", "g1");
        Assert.Empty(DlBillingAndroid.Instance.calls);

        onAndroid(platformCfg.PF_ID.pp);
        // With the pp id on Android, init is expected to make exactly these four calls, in this
        // order.
        SDK.TBInit();
        Assert.Equal(new[] { "SDKInit(PlatformMsg, u9_init_succ, u9_init_fail)", "SDKshowDownjoyIconAfterLoginedForU3d(True)",
            "SDKsetInitLocationForU3d(" + DlBillingAndroid.LOCATION_LEFT_CENTER_VERTICAL + ")", "SDKLogin(u9_login_succ, u9_login_fail, u9_login_sysfail)" },
            DlBillingAndroid.Instance.calls);
        DlBillingAndroid.Instance.calls.Clear();
        SDK.TBPayRMB_Order(6, "o1", "s1", "gems", "n1", "g1");
        // A fractional price keeps its fraction in the payment call.
        SDK.TBPayRMB_Order(6.5f, "o2", "s1", "gems", "n1", "g1");
        SDK.TBPayRMB_Order_Efun("p1", "pl", "s1", "9", "r1", "o3");
        SDK.TBInit_Shop();
        Assert.Equal("SDKPayment(u9_SDKPayment_succ, u9_SDKPayment_fail, u9_SDKPayment_sysfail, 6, gems, o1, s1, g1)", DlBillingAndroid.Instance.calls[0]);
        Assert.Contains(", 6.5, ", DlBillingAndroid.Instance.calls[1]);
        // The Efun call is expected to order its arguments differently from the bridge method and
        // to add fixed values of its own.
        Assert.Equal("SDKTBPayRMB_Order_Efun(p1, s1, r1, 9, remark, pl, 12)", DlBillingAndroid.Instance.calls[2]);
        Assert.Contains("60 diamonds", DlBillingAndroid.Instance.calls[3]);
        Assert.DoesNotContain("stamina", DlBillingAndroid.Instance.calls[3]);

        // The share call still reaches the SDK after the platform goes back to Windows, because
        // the pp id stays set.
        Application.platform = RuntimePlatform.WindowsPlayer;
        SDK.TBu9ToMomoShareToFeed("hi", "cb", "img.png", "s");
        Assert.Equal("SDKMomoShare(hi, img.png)", DlBillingAndroid.Instance.calls[4]);
    }

    [Fact]
    public void UserCentreButtonsOpenTheCentreOrLogInAgain()
    {
        // In the develop build the user centre button grants 1000 coins and makes no SDK call.
        dotaClient.Ins.theMe.coin = 0;
        Scene.command("click UIIndex/GameUserCenterButton");
        Assert.Equal(1000, dotaClient.Ins.theMe.coin);

        onAndroid(platformCfg.PF_ID.pp);
        // On Android with pp, logout sends nothing, and each of the two centre buttons opens the
        // member centre once.
        Scene.command("click UIIndex/MomoLogoutButton");
        Assert.Empty(DlBillingAndroid.Instance.calls);
        Scene.command("click UIIndex/GameUserCenterButton");
        Scene.command("click UIIndex/UserCenterButton");
        Assert.Equal(2, DlBillingAndroid.Instance.calls.FindAll(c => c.StartsWith("SDKEnterMemberCenter(")).Count);

        // Once the current platform has a describ id, the centre button grants coins again and
        // makes no third SDK call.
        platformSys.Ins.curPlatform.describ.id = "22";
        dotaClient.Ins.theMe.coin = 0;
        Scene.command("click UIIndex/GameUserCenterButton");
        Assert.Equal(1000, dotaClient.Ins.theMe.coin);
        Assert.Equal(2, DlBillingAndroid.Instance.calls.Count);
    }

    [Fact]
    public void NativeMessageBecomesThePlatformState()
    {
        // The native message is sent after loadingScene has loaded, and its argument is expected
        // to become the parameter of the current platform state.
        Application.LoadLevel("loadingScene");
        Scene.command("send PlatformMsg XCODE_sendMessage login_ok");
        Assert.Equal("login_ok", platformSys.Ins.curState.param);
    }

    [Fact]
    public void ForumButtonOpensTheForum()
    {
        Scene.command("click UIIndex/ForumButton");
        Assert.Equal("http://localhost/forum", Application.lastURL);
    }

    [Fact]
    public void ActivationCodeGivesItsRewardOnce()
    {
        // The code button plays the DUI9 effect and opens a notice that asks for the activation
        // code.
        Scene.command("click UIIndex/CodeButton");
        Assert.Equal("DUI9", SoundMag.Ins.lastEffect);
        Assert.Contains("Text: " + UIStringMag.inst.jihuma, Scene.command("show Notice"));
        Scene.command("type Notice/Dialog/Input WELCOME1");
        // Redeeming WELCOME1 is expected to leave 1500 coins and 120 diamonds and to show the
        // success notice.
        Scene.command("click Notice/Dialog/OK");
        Assert.Equal(1500, dotaClient.Ins.theMe.coin);
        Assert.Equal(120, dotaClient.Ins.theMe.diamond);
        Assert.Contains(UIStringMag.inst.notice["DHM_OK"], Scene.command("show Notice"));

        // A second try with the same code shows the failure notice and leaves the coins unchanged,
        // so a code pays only once.
        Scene.command("click Notice/Dialog/OK");
        Scene.command("click UIIndex/CodeButton");
        Scene.command("type Notice/Dialog/Input WELCOME1");
        Scene.command("click Notice/Dialog/OK");
        Assert.Contains(UIStringMag.inst.notice["DHM_FAIL"], Scene.command("show Notice"));
        Assert.Equal(1500, dotaClient.Ins.theMe.coin);
    }

    [Fact]
    public void CancelOrAnEmptyCodeSendsNothing()
    {
        Scene.command("click UIIndex/CodeButton");
        Scene.command("type Notice/Dialog/Input WELCOME1");
        // Cancelling, and then confirming with no code typed, closes the notice each time, and the
        // server still marks WELCOME1 as unused.
        Scene.command("click Notice/Dialog/Cancel");
        Scene.command("click UIIndex/CodeButton");
        Scene.command("click Notice/Dialog/OK");
        Assert.Equal("", Scene.command("show Notice"));
        Assert.False((bool)GameServer.Server.Ins.world["codes"]["WELCOME1"]["used"]);
    }
}
