/*
 * Drives the Android forced client update from start to finish. Each test builds the launcher
 * scene with Android as the platform and plays the device: it answers the bridge's Java calls by
 * sending SDK messages to PluginMono, then runs frames. It then checks the confirm and tip panels,
 * the loading bar and the Java calls made. Start must install the OnCall hook before BuildScene,
 * so the InitSDK answers reach a scene that is already listening. Dispose clears the hook and
 * reloads the domain, so a later test never inherits this one's device.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The forced client update on Android: the test plays the device, answering the bridge's Java
/// calls through PluginMono.UserExternalCall as the SDK does.
/// </summary>
public class AndroidUpdateTests : IDisposable
{
    /// <summary>
    /// Temp root for this test's StreamingAssets and PersistentData folders; Dispose deletes it
    /// recursively.
    /// </summary>
    private readonly string dir = Path.Combine(Path.GetTempPath(), "android_" + Guid.NewGuid().ToString("N"));
    private readonly LoadingPanel panel;

    public AndroidUpdateTests()
    {
        Launcher.SetPaths(Path.Combine(dir, "StreamingAssets"), Path.Combine(dir, "PersistentData"), Path.Combine(TestPaths.Repo, "src"));
        // Every test begins from this default start: a client update to version 2, named 1.1, of
        // 5000 bytes, with the notes "fixes". The forced-update confirm panel is therefore already
        // up when a test body runs.
        panel = Start("code=21&msg=version:2,name:1.1,desc:fixes,size:5000");
    }

    /// <summary>A fresh start on Android whose SDK sends these answers to InitSDK.</summary>
    private static LoadingPanel Start(params string[] initAnswers)
    {
        Domain.Reload();
        AndroidJava.Calls.Clear();
        Application.platform = RuntimePlatform.Android;
        // The fake device answers synchronously, from inside the Java call itself. InitSDK gets
        // every given answer, in order. gotoDownloadApk gets a 40% progress report.
        AndroidJava.OnCall = (method, args) =>
        {
            if (method == "InitSDK")
            {
                Array.ForEach(initAnswers, Device);
            }
            else if (method == "gotoDownloadApk")
            {
                Device("code=22&msg=progress:40");
            }
        };
        LoadingPanel started = Launcher.BuildScene();
        // Three frames let the scene react to the answers before the test looks at it.
        Frames(3);
        return started;
    }

    public void Dispose()
    {
        AndroidJava.OnCall = null;
        Domain.Reload();
        Directory.Delete(dir, true);
    }

    private static void Device(string message)
    {
        // Delivers a message the way the SDK does, as code=N&msg=... sent to UserExternalCall on
        // PluginMono. In these tests 20 carries free space, 21 the update offer, 22 progress, 24
        // failure and 25 completion.
        GameObject.Find("PluginMono").SendMessage("UserExternalCall", message);
    }

    private static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            PlayerLoop.RunFrame(0.033f);
        }
    }

    private static void Tap(GameObject panelObj)
    {
        EventSystem.Tap(panelObj.transform.Find("btns/yes").gameObject, Vector2.zero, Vector2.zero);
    }

    private string DownloadUntilTheTip(string answer)
    {
        GameObject confirm = GameObject.Find("UpdateConfirmPanel(Clone)");
        Assert.Equal("fixes", confirm.transform.Find("middle/mask/des").GetComponent<Text>().text);
        // 5000 bytes show as 4KB: 5000 / 1024 is about 4.9, and the panel is expected to drop the
        // fraction.
        Assert.Equal("4KB", confirm.transform.Find("btns/yes/size/Text").GetComponent<Text>().text);
        Tap(confirm);
        Assert.Contains(AndroidJava.Calls, c => c.Key.EndsWith(".gotoDownloadApk"));
        Frames(1);
        // The 40% sent back from gotoDownloadApk reaches the bar after one frame: 658 × 0.4 =
        // 263.2, checked to two decimals.
        Assert.Equal(658f * 0.4f, ((RectTransform)panel.transform.Find("loadingBase/bar")).sizeDelta.x, 2);
        Device(answer);
        Frames(1);
        GameObject tip = GameObject.Find("UpdateTipPanel(Clone)");
        return tip.transform.Find("middle/des").GetComponent<Text>().text;
    }

    [Fact]
    public void ForcedUpdatePanelOffersYesAlone()
    {
        GameObject confirm = GameObject.Find("UpdateConfirmPanel(Clone)");
        Assert.False(confirm.transform.Find("btns/no").gameObject.activeSelf);
        Tap(confirm);
        Assert.Equal(2, UpdateUtil.updateStage);
    }

    [Fact]
    public void FreeSpaceTheDeviceSentBeforeTheStartIsTheOneChecked()
    {
        // Here the free-space answer arrives before the update offer. The test expects that 4000
        // to be stored and weighed against the 5000-byte client, which brings up the tip saying
        // the phone lacks disk space.
        Start("code=20&msg=free:4000", "code=21&msg=version:2,name:1.1,desc:fixes,size:5000");
        Assert.Contains(AndroidJava.Calls, c => c.Key.EndsWith(".getSdcardFreeSpace"));
        Assert.Equal(4000, UpdateUtil.freeSize);
        GameObject tip = GameObject.Find("UpdateTipPanel(Clone)");
        Assert.Equal("您的手机磁盘空间不足，请清理后再试", tip.transform.Find("middle/des").GetComponent<Text>().text);
    }

    [Fact]
    public void DownloadedClientIsOfferedForInstall()
    {
        Assert.Equal("下载完成，请安装", DownloadUntilTheTip("code=25&msg="));
        Tap(GameObject.Find("UpdateTipPanel(Clone)"));
        // Call keys are dotted names whose last part is the method, so the install call must be
        // the last Java call made.
        Assert.Equal("gotoInstallApk", AndroidJava.Calls.Last().Key.Split('.').Last());
    }

    [Fact]
    public void FailedDownloadShowsItsTipAndQuits()
    {
        Assert.Equal("下载失败,请检查网络。", DownloadUntilTheTip("code=24&msg="));
        Tap(GameObject.Find("UpdateTipPanel(Clone)"));
        Assert.True(Application.isQuitting);
    }
}
