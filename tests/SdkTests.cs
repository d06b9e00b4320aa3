/*
 * Exercises PluginUser, PluginMono and ILScriptManager through the test engine hooks. The
 * constructor resets the domain and the recorded Java calls, points the data paths at a temp
 * folder and the packaged StreamingAssets, and subscribes Record to Debug.OnLog, which keeps every
 * logged line and, separately, each script line with its prefix removed. Tests compare those
 * script lines with strings built by Event, or the Java calls rendered by JavaCalls, in the order
 * the calls were made. Setting Application.platform to Android makes PluginUser call Java instead
 * of answering at once. Dispose unsubscribes, reloads the domain, resets DeviceUtil and deletes
 * the temp folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GameScript.Sdk;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

/// <summary>
/// The SDK bridge (PluginUser, PluginUserBridge, PluginMono) and the script host (ILScriptManager,
/// DefaultSetting), with the script assembly stand-in loaded from the packaged bundle.
/// </summary>
public class SdkTests : IDisposable
{
    /// <summary>
    /// A fresh folder name per test instance, so persistent data written by one test is never seen
    /// by another.
    /// </summary>
    private readonly string dir = Path.Combine(Path.GetTempPath(), "sdk_" + Guid.NewGuid().ToString("N"));
    private readonly List<string> script = new List<string>();
    private readonly List<string> log = new List<string>();

    public SdkTests()
    {
        // Static state is reset before each test because the assertions compare complete lists of
        // calls and lines, and any leftovers would appear in them.
        Domain.Reload();
        AndroidJava.Calls.Clear();
        Application.persistentDataPath = dir;
        // Scripts come from the bundle in the repository's build output; the test that needs no
        // script points this at the temp folder instead.
        Application.streamingAssetsPath = Path.Combine(TestPaths.Repo, "build", "StreamingAssets");
        // OnLog is static, so the handler must be removed in Dispose or it would keep adding to
        // this instance's lists during later tests.
        Debug.OnLog += Record;
    }

    public void Dispose()
    {
        Debug.OnLog -= Record;
        Domain.Reload();
        // DeviceUtil's fields are set by the device-info test and are restored so later tests see
        // the defaults.
        DeviceUtil.ResetToDefault();
        if (Directory.Exists(dir))
        {
            Directory.Delete(dir, true);
        }
    }

    private void Record(LogType type, string line)
    {
        log.Add(line);
        // The prefix "[EdenScript] " is 13 characters, so "[EdenScript] LevelManager.FakeWin()" is
        // stored as "LevelManager.FakeWin()".
        if (line.StartsWith("[EdenScript] "))
        {
            script.Add(line.Substring(13));
        }
    }

    /// <summary>
    /// Only tests that expect script lines call this; the Java-only tests skip it. The frame and
    /// resource manager start before the script host.
    /// </summary>
    private static void StartScript()
    {
        GameFrame.Instance().Startup();
        ResManager.getInstance().Startup();
        ILScriptManager.Instance().Startup();
    }

    private static string Event(UIEventDefineSDK type, string msg)
    {
        // Event(type, "0,0") gives "EventManager.TriggerHandler_String(n, 0,0)", where n is the
        // enum's numeric value, which matches how the script logs SDK events.
        return "EventManager.TriggerHandler_String(" + (int)type + ", " + msg + ")";
    }

    private string[] JavaCalls()
    {
        // Keeps only the text after the last dot of each call's key, then joins the arguments with
        // commas, showing byte arrays as "bytes"; a key ending in ".login" with no arguments
        // becomes "login()".
        return AndroidJava.Calls.Select(c => c.Key.Split('.').Last() + "(" + string.Join(",", c.Value.Select(a => a is byte[] ? "bytes" : a.ToString())) + ")").ToArray();
    }

    [Fact]
    public void DesktopLoginsAndAdsAnswerAtOnceAndPayReportsNothing()
    {
        StartScript();
        PluginUser user = PluginUser.getInstance();
        user.login();
        user.visitorLogin();
        user.loginWithLoginType("wx");
        user.ShowAD(true, 1, 2);
        user.Pay("ext", 600, "p1", "gems", "desc", "r1", 3, "name", "s1", "server", "shop", 2, "url", "coin", "ip", "t1", "sign");
        user.regsitcFeedBack("u1");
        user.showUserFeedback();
        user.setGameId("g1");

        string login = Event(UIEventDefineSDK.SDKLoginSuccess, "0,0");
        // On desktop each login entry point answers at once with SDKLoginSuccess and "0,0", and
        // ShowAD reports reward, complete and close in that order.
        Assert.Equal(new[] { login, login, login, Event(UIEventDefineSDK.AdReward, "0,,2"), Event(UIEventDefineSDK.AdComplate, "0,,2"), Event(UIEventDefineSDK.AdClose, "0,,2") }, script.ToArray());
        // Pay produces no script line, and the feedback and game-id calls leave nothing in the log
        // either.
        Assert.DoesNotContain(log, l => l.Contains("regsitcFeedBack") || l.Contains("showUserFeedback") || l.Contains("setGameId"));
    }

    [Fact]
    public void OnAndroidEachCallReachesJavaByNameWithItsArguments()
    {
        Application.platform = RuntimePlatform.Android;
        PluginUser user = PluginUser.getInstance();
        user.login();
        user.loginWithLoginType("wx");
        user.switchAccount();
        user.ShowAD(true, 1, 2);
        user.Pay("ext", 600, "p1", "gems", "desc", "r1", 3, "name", "s1", "server", "shop", 2, "url", "coin", "ip", "t1", "sign");
        user.LogGameEvent("level", new Dictionary<string, string> { { "id", "7" }, { "star", "3" } });
        user.Cash(5, "u", "biz");
        user.regsitcFeedBack("u1");
        user.setGameId("g1");
        user.Save2Album("a.png");
        user.setListener(new GameObject("Listener").AddComponent<PluginMono>(), "OnSdk");

        // The expected names show how calls are renamed on the Java side: switchAccount becomes
        // switchLogin, Save2Album becomes ScanAlbum, ShowAD's bool becomes 1, LogGameEvent sends
        // the event name, then every key, then every value, and setListener sends the receiver's
        // GameObject name.
        Assert.Equal(new[]
        {
            "login()", "loginWithLoginType(wx)", "switchLogin()", "ShowAD(1,1,2)",
            "Pay(ext,600,p1,gems,desc,r1,3,name,s1,server,shop,2,url,coin,ip,t1,sign)",
            "LogGameDetail(level,id,star,7,3)", "Cash(5,u,biz)", "regsitcFeedBack(u1)", "setGameId(g1)", "ScanAlbum(a.png)",
            "registerActionResultCallback(Listener,OnSdk)",
        }, JavaCalls());
    }

    [Fact]
    public void PluginMonoRegistersItsCallbackBeforeInitSdk()
    {
        Application.platform = RuntimePlatform.Android;
        new GameObject("SdkReceiver").AddComponent<PluginMono>();
        // Adding the component is not enough; one frame must run before anything reaches Java.
        PlayerLoop.RunFrame(0.02f);
        // The callback is registered under the object's name with UserExternalCall before InitSDK
        // is called.
        Assert.Equal(new[] { "registerActionResultCallback(SdkReceiver,UserExternalCall)", "InitSDK()" }, JavaCalls());
    }

    [Fact]
    public void UserExternalCallHandsEachSdkResultToTheScript()
    {
        StartScript();
        var mono = new GameObject("PluginMono").AddComponent<PluginMono>();
        // Codes map to events, with several codes (3, 5, 6) sharing SDKLoginFail; the msg passes
        // through unchanged, so "code=5&msg=m5" yields the SDKLoginFail line with "m5".
        var sent = new Dictionary<int, UIEventDefineSDK>
        {
            { 2, UIEventDefineSDK.SDKLoginSuccess }, { 3, UIEventDefineSDK.SDKLoginFail }, { 5, UIEventDefineSDK.SDKLoginFail },
            { 6, UIEventDefineSDK.SDKLoginFail }, { 7, UIEventDefineSDK.LogOffSuccess }, { 8, UIEventDefineSDK.LogOffFail },
            { 15, UIEventDefineSDK.AccountSwitchSuccess }, { 16, UIEventDefineSDK.AccountSwitchFail },
            { 31, UIEventDefineSDK.AdReward }, { 32, UIEventDefineSDK.AdComplate }, { 33, UIEventDefineSDK.AdLoad },
            { 34, UIEventDefineSDK.AdShow }, { 35, UIEventDefineSDK.AdClick }, { 36, UIEventDefineSDK.AdClose },
            { 37, UIEventDefineSDK.ShareSuccess }, { 38, UIEventDefineSDK.ShareFail },
            { 47, UIEventDefineSDK.cashSuccess }, { 48, UIEventDefineSDK.cashFailure }, { 49, UIEventDefineSDK.cashCancel },
        };
        foreach (KeyValuePair<int, UIEventDefineSDK> pair in sent)
        {
            mono.UserExternalCall("code=" + pair.Key + "&msg=m" + pair.Key);
        }
        // Code 30 depends on the msg: a leading 0 gives PayFinish with an empty message, and any
        // other value gives PayFail with the whole msg.
        mono.UserExternalCall("code=30&msg=0,order");
        mono.UserExternalCall("code=30&msg=1,order");
        // Code 45 forwards only the first comma-separated order, "o1".
        mono.UserExternalCall("code=45&msg=o1,o2");

        string[] expected = sent.Select(p => Event(p.Value, "m" + p.Key))
            .Concat(new[] { Event(UIEventDefineSDK.PayFinish, ""), Event(UIEventDefineSDK.PayFail, "1,order"), Event(UIEventDefineSDK.SyncIncompleteOrders, "o1") }).ToArray();
        Assert.Equal(expected, script.ToArray());
        // A string without a code= part must throw, not be ignored.
        Assert.ThrowsAny<Exception>(() => mono.UserExternalCall("no code here"));
    }

    [Fact]
    public void UserExternalCallStoresDeviceSpaceAndUpdateAnswers()
    {
        var mono = new GameObject("PluginMono").AddComponent<PluginMono>();
        // Device info arrives as key:value pairs separated by four backticks; the keys d, c, i, n,
        // l and p fill deviceId, channel, imeiId, info, loginChannel and phoneNum.
        mono.UserExternalCall("code=17&msg=d:dev1````c:ch1````i:imei1````n:info1````l:lc1````p:13800000000");
        Assert.Equal(new[] { "dev1", "ch1", "imei1", "info1", "lc1", "13800000000" },
            new[] { DeviceUtil.deviceId, DeviceUtil.channel, DeviceUtil.imeiId, DeviceUtil.info, DeviceUtil.loginChannel, DeviceUtil.phoneNum });
        // A message without the p pair is still accepted and replaces deviceId.
        mono.UserExternalCall("code=17&msg=d:dev2````c:ch2````i:imei2````n:info2````l:lc2");
        Assert.Equal("dev2", DeviceUtil.deviceId);
        // A pair without a colon leaves deviceId at "y" instead of dev3, and the test pins that
        // result.
        mono.UserExternalCall("code=17&msg=d:dev3````no colon````i:x````n:x````l:x");
        Assert.Equal("y", DeviceUtil.deviceId);

        // Code 20 stores the number after free: and marks the free-size check as finished.
        mono.UserExternalCall("code=20&msg=free:1048576");
        Assert.Equal(1048576, UpdateUtil.freeSize);
        Assert.True(UpdateUtil.checkFreeSizeComplite);

        // Code 21 parses comma-separated key:value pairs, reads size as a long and moves the step
        // to forceUpdateCheck.
        mono.UserExternalCall("code=21&msg=version:12,name:1.2,desc:fixes,size:5000");
        Assert.Equal(new object[] { 12, "1.2", "fixes", 5000L, UpdateStep.forceUpdateCheck },
            new object[] { UpdateUtil.version, UpdateUtil.versionName, UpdateUtil.description, UpdateUtil.size, UpdateUtil.updateStep });
        // Code 29 splits on single backticks, ignores the first part, takes the description and
        // download URL, and sets forceUpdate.
        mono.UserExternalCall("code=29&msg=x`ios notes`https://store/app");
        Assert.Equal(new object[] { "ios notes", "https://store/app", UpdateStep.forceUpdate },
            new object[] { UpdateUtil.description, UpdateUtil.downloadUrl, UpdateUtil.updateStep });
        mono.UserExternalCall("code=22&msg=progress:42");
        Assert.Equal(42, UpdateUtil.progress);
        // Codes 24 and 25 carry no message and set updateStage to 4 and to 3.
        mono.UserExternalCall("code=24&msg=");
        Assert.Equal(4, UpdateUtil.updateStage);
        mono.UserExternalCall("code=25&msg=");
        Assert.Equal(3, UpdateUtil.updateStage);

        Assert.Null(UpdateManager.getInstance().updatePot);
        // Code 23 creates updatePot, which was null before, and switches the step to hotUpdate.
        mono.UserExternalCall("code=23&msg=");
        Assert.NotNull(UpdateManager.getInstance().updatePot);
        Assert.Equal(UpdateStep.hotUpdate, UpdateUtil.updateStep);
    }

    [Fact]
    public void ScriptManagerForwardsEachCallToTheScript()
    {
        StartScript();
        ILScriptManager manager = ILScriptManager.Instance();
        manager.TriggerHandler(UIEventDefineSDK.ShareSuccess, "shared");
        manager.PlaySound("click");
        manager.CheatDataToServer(8, 2);
        manager.SetItemData(4, 100, false, true);
        manager.CloseDB();
        manager.CloseSocket();
        manager.FakeWin();
        manager.AddUIPrefab("panel", new GameObject("PanelPrefab"));
        manager.LateUpdate();
        manager.FixedUpdate();
        manager.OnApplicationPause(true);
        manager.EnterGame();

        // Each host method forwards to a named script method, in call order: CheatDataToServer
        // goes to JumpLevelTo, EnterGame to MainGameScript.Startup, the bools appear as False and
        // True, and the prefab appears by its object name.
        Assert.Equal(new[]
        {
            Event(UIEventDefineSDK.ShareSuccess, "shared"), "SoundManager.PlayByName(click)", "DBGameLogManager.JumpLevelTo(8, 2)",
            "Bag.SetItemDataBridge(4, 100, False, True)", "DBHelper.CloseDB()", "SocialSession.Close()", "LevelManager.FakeWin()",
            "UIResourceManager.AddUIPrefab(panel, PanelPrefab)", "MainGameScript.LateUpdate()", "MainGameScript.FixedUpdate()",
            "MainGameScript.OnApplicationPause(True)", "MainGameScript.Startup()",
        }, script.ToArray());
    }

    [Fact]
    public void WithoutTheScriptAssetEveryForwardDoesNothing()
    {
        // Pointing streaming assets at the temp folder leaves no script bundle to load; the host
        // still reports Ready, yet every forward logs nothing.
        Application.streamingAssetsPath = dir;
        StartScript();
        ILScriptManager manager = ILScriptManager.Instance();
        Assert.True(manager.Ready);
        manager.TriggerHandler(UIEventDefineSDK.PayFinish, "");
        manager.CheatDataToServer(1, 1);
        // This two-argument call still compiles and runs without a script loaded.
        manager.SetItemData(1, 1);
        manager.AddUIPrefab("p", new GameObject("p"));
        manager.LateUpdate();
        manager.EnterGame();
        Assert.Empty(script);
    }

    [Fact]
    public void EventTriggersStackAndTheListenerIsRegisteredByName()
    {
        var target = new GameObject("Target");
        var got = new List<string>();
        ILScriptManager.Instance().AddEventTrigger(target, EventTriggerType.PointerDown, d => got.Add("first"));
        ILScriptManager.Instance().AddEventTrigger(target, EventTriggerType.PointerDown, d => got.Add("second"));
        ExecuteEvents.Execute(target, new PointerEventData(null), ExecuteEvents.pointerDownHandler);
        // Two triggers for the same event on one object both run, in the order they were added;
        // the second does not replace the first.
        Assert.Equal(new[] { "first", "second" }, got.ToArray());

        Application.platform = RuntimePlatform.Android;
        ILScriptManager.Instance().setPluginUserListener(new GameObject("Receiver").AddComponent<PluginMono>(), "OnResult");
        // Registers through the same Java call as PluginUser.setListener, naming the receiver by
        // its GameObject name.
        Assert.Equal("registerActionResultCallback(Receiver,OnResult)", JavaCalls().Last());
    }

    [Fact]
    public void DefaultSettingSetsTheFrameRateAndClosesDbThenSocketOnQuit()
    {
        StartScript();
        new GameObject("Setting").AddComponent<DefaultSetting>();
        // The frame rate is set as soon as the component is added, with no frame run.
        Assert.Equal(60, Application.targetFrameRate);
        PlayerLoop.Broadcast("OnApplicationPause", true);
        Application.Quit();
        // Pausing forwards to the script, and quitting closes the database before the socket.
        Assert.Equal(new[] { "MainGameScript.OnApplicationPause(True)", "DBHelper.CloseDB()", "SocialSession.Close()" }, script.ToArray());
    }
}
