using System.IO;
using UnityEngine;
using glacier.Download;

/// <summary>
/// Runs the start of the game: the forced client update the SDK asks for on Android and iPhone,
/// the hot update of resources (UpdatePot), then the loading stage that enters the game.
/// </summary>
public class UpdateManager : IUpdateListener
{
    /// <summary>A plain settings file in StreamingAssets whose first line is the update server's URL.</summary>
    public const string SERVER_SETTING_FILE = "UpdateServer.txt";

    private static UpdateManager instance;
    public UpdatePot updatePot;
    private bool loadStageStarted;

    public static UpdateManager getInstance()
    {
        if (instance == null)
        {
            instance = new UpdateManager();
        }
        return instance;
    }

    /// <summary>
    /// On Android and iPhone the SDK answers first (NEEDUPDATE, IOS_NEEDUPDATE or
    /// WITHOUTFORCEUPGRADE, through PluginMono); elsewhere the hot update starts at once.
    /// </summary>
    public void Startup()
    {
        Logger.Log("UpdateManager Startup");
        GameFrame.Instance().AddUpdateListener(this);
        // The SDK's own answer (GETSDCARDFREESPACE), early or late, is the one the disk check uses.
        if (!UpdateUtil.checkFreeSizeComplite)
        {
            UpdateUtil.freeSize = UpdateUtil.GetDriveFreeSize();
        }
        if (Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer)
        {
            StartHotUpdate();
        }
        else
        {
            PluginUser.getInstance().getSdcardFreeSpace();
        }
    }

    public void StartHotUpdate()
    {
        if (updatePot != null)
        {
            return;
        }
        UpdateUtil.updateStep = UpdateStep.hotUpdate;
        GameObject potObj = new GameObject("UpdatePot");
        Object.DontDestroyOnLoad(potObj);
        updatePot = potObj.AddComponent<UpdatePot>();
        updatePot.downloadServerURL = ReadServerUrl();
        updatePot.channel = DeviceUtil.channel;
        updatePot.deviceId = DeviceUtil.deviceId;
        updatePot.localResVersion = ReadResVersion();
        Logger.Log("StartHotUpdate server:" + updatePot.downloadServerURL + " resource_version:" + updatePot.localResVersion);
    }

    private static string ReadServerUrl()
    {
        string file = PathUtil.StreamingAssetPath() + SERVER_SETTING_FILE;
        string[] lines = File.Exists(file) ? File.ReadAllLines(file) : new string[0];
        if (lines.Length == 0)
        {
            Logger.LogError("UpdateManager: no server URL in " + file);
            return string.Empty;
        }
        return lines[0].Trim();
    }

    /// <summary>
    /// The resource version from the "version" file an update unpacked, else the packaged one, else 0.
    /// </summary>
    private static int ReadResVersion()
    {
        string file = PathUtil.getUpdatePath(DownloadConst.VERSION_FILE_NAME);
        if (file == string.Empty)
        {
            file = PathUtil.StreamingAssetPath() + DownloadConst.VERSION_FILE_NAME;
        }
        int version = 0;
        if (File.Exists(file))
        {
            int.TryParse(File.ReadAllText(file).Trim(), out version);
        }
        return version;
    }

    public void FrameUpdate(float deltaTime)
    {
        LoadingPanel panel = LoadingPanel.Instance;
        if (panel == null)
        {
            return;
        }
        switch (UpdateUtil.updateStep)
        {
            case UpdateStep.forceUpdateCheck:
                // The client update is offered only when there is room for it.
                if (UpdateUtil.freeSize <= UpdateUtil.size)
                {
                    panel.ShowTipPanel("您的手机磁盘空间不足，请清理后再试", () => { Application.Quit(); });
                    UpdateUtil.updateStep = UpdateStep.none;
                }
                else
                {
                    UpdateUtil.updateStep = UpdateStep.forceUpdate;
                }
                break;
            case UpdateStep.forceUpdate:
                if (UpdateUtil.updateStage == 0)
                {
                    UpdateUtil.updateStage = 1;
                }
                panel.UpdateForceState(deltaTime);
                break;
            case UpdateStep.hotUpdate:
                if (updatePot != null)
                {
                    panel.UpdatePotState(updatePot, updatePot.state, deltaTime);
                }
                break;
        }
    }

    /// <summary>
    /// The loading stage, once: the manifest is read again when the update brought one, the script
    /// assembly is loaded and the game entered.
    /// </summary>
    public void initLoadStageResource()
    {
        if (loadStageStarted)
        {
            return;
        }
        loadStageStarted = true;
        UpdateUtil.updateStep = UpdateStep.readyToGame;
        if (PathUtil.getUpdatePath("simplemanifest") != string.Empty)
        {
            ResManager.getInstance().Reset();
        }
        ILScriptManager.Instance().Startup();
        LoadingPanel.Instance.OnEnterGame();
        ILScriptManager.Instance().EnterGame();
    }

    public void DisposeData()
    {
    }
}
