/*
 * Implements the bridge with no native SDK behind it. Most methods only write a log line or do
 * nothing. Login, loginWithLoginType, visitorLogin, ShowAD and Cash instead raise the matching
 * success events through ILScriptManager, so game code listening for those events carries on as if
 * an SDK had answered. Nothing is stored between calls.
 */
using UnityEngine;
using GameScript.Sdk;
public class PluginUserBridgeWindows : PluginUserBridgeInterface
{
    public PluginUserBridgeWindows()
    {
    }

    public override void bind()
    {
        Debug.Log("[PluginUserBridgeWindows] bind()");
    }

    /// <summary>
    /// The data array is neither read nor changed, here or in encryptNetParams.
    /// </summary>
    public override void decryptNetParams(byte[] data, string requestNo)
    {
        Debug.Log("[PluginUserBridgeWindows] decryptNetParams(byte[] data, string requestNo)");
    }

    public override void encryptNetParams(byte[] data, string requestNo)
    {
        Debug.Log("[PluginUserBridgeWindows] encryptNetParams(byte[] data, string requestNo)");
    }

    public override void getDeviceAndChannelId()
    {
        // Logs only; no device or channel data is produced.
        Debug.Log("[PluginUserBridgeWindows] getDeviceAndChannelId()");
    }

    public override void getSdcardFreeSpace()
    {
        Debug.Log("[PluginUserBridgeWindows] getSdcardFreeSpace()");
    }

    public override void gotoDownloadApk()
    {
        // gotoDownloadApk and gotoInstallApk only log.
        Debug.Log("[PluginUserBridgeWindows] gotoDownloadApk()");
    }

    public override void gotoInstallApk()
    {
        Debug.Log("[PluginUserBridgeWindows] gotoInstallApk()");
    }

    public override int isFeedBackEnable()
    {
        Debug.Log("[PluginUserBridgeWindows] isFeedBackEnable()");
        // Always 0, the same value the Android bridge returns on failure.
        return 0;
    }

    public override void LoadAD()
    {
        Debug.Log("[PluginUserBridgeWindows] LoadAD()");
    }

    public override void ShowAD(bool cacheNext, int adPosition, int type)
    {
        Debug.Log("[PluginUserBridgeWindows] ShowAD() ："+ adPosition);
        // Raises reward, complete and close in that order with payload "0,," plus type, so type 2
        // gives "0,,2". adPosition is only logged and cacheNext is ignored, so each call is
        // reported as rewarded, completed and closed at once.
        ILScriptManager.Instance().TriggerHandler(UIEventDefineSDK.AdReward, "0,," + type);
        ILScriptManager.Instance().TriggerHandler(UIEventDefineSDK.AdComplate, "0,," + type);
        ILScriptManager.Instance().TriggerHandler(UIEventDefineSDK.AdClose, "0,," + type);
    }

    public override void ShowBanner()
    {
        // The banner and feed-ad show and close calls below only log.
        Debug.Log("[PluginUserBridgeWindows] ShowBanner()");
    }

    public override void CloseBanner()
    {
        Debug.Log("[PluginUserBridgeWindows] CloseBanner()");
    }

    public override void ShowInfoFeedAd()
    {
        Debug.Log("[PluginUserBridgeWindows] ShowInfoFeedAd()");
    }

    public override void CloseInfoFeedAd()
    {
        Debug.Log("[PluginUserBridgeWindows] CloseInfoFeedAd()");
    }

    public override void SetSlotIds(string slotIds)
    {
        Debug.Log("[PluginUserBridgeWindows] SetSlotIds()");
    }

    public override void OnShowAdBtn(int adPosition)
    {
        // Only logs the position; no event is raised for the button.
        Debug.Log("[PluginUserBridgeWindows] OnShowAdBtn():"+adPosition);
    }

    public override void ShowCash()
    {
        Debug.Log("[PluginUserBridgeWindows] ShowCash()");
    }

    public override void Cash(int money, string url, string biz_content)
    {
        Debug.Log("[PluginUserBridgeWindows] Cash()");
        // Reports success with "0" whatever money, url and biz_content hold; none of them are
        // used.
        ILScriptManager.Instance().TriggerHandler(UIEventDefineSDK.cashSuccess, "0");

    }

    public override void OpenAppSetting()
    {
        Debug.Log("[PluginUserBridgeWindows] OpenAppSetting()");
    }

    /// <summary>
    /// Does nothing, not even logging, unlike most methods here.
    /// </summary>
    public override void LogGameDetail(string eventType, string fieldStr, string valueStr)
    {
    }

    public override void SetLogDefalutParams(string fieldStr, string valueStr)
    {
        Debug.Log("[PluginUserBridgeWindows] SetLogDefalutParams()");
    }

    public override void login()
    {
        Debug.Log("[PluginUserBridgeWindows] login()");
        // Fires login success with "0,0" immediately, with no prompt and no account data.
        ILScriptManager.Instance().TriggerHandler(UIEventDefineSDK.SDKLoginSuccess, "0,0");
    }

    public override void loginWithLoginType(string loginType)
    {
        Debug.Log("[PluginUserBridgeWindows] loginWithLoginType() : " + loginType);
        // loginType changes nothing beyond the log line; the same "0,0" success event is raised.
        ILScriptManager.Instance().TriggerHandler(UIEventDefineSDK.SDKLoginSuccess, "0,0");
    }

    public override void logoff()
    {
        // Logs only and raises no event, unlike the login methods.
        Debug.Log("[PluginUserBridgeWindows] logoff()");
    }

    public override void InitSDK()
    {
        // Logs only; no other method here depends on it having run.
        Debug.Log("[PluginUserBridgeWindows] InitSDK()");
    }

    public override void onCDNResourceDownloadReport(string downloadId, string url, string host, string ip,
        DownloadStatusType downloadStatus, string erroMsg, long totalCost, DownloadResourceType downloadResourceType,
        long downloadedSize, long expectedSize, long fileSize, int retryCnt, string xKsCache)
    {
        // Logs a fixed text; none of the report's arguments appear in the output.
        Debug.Log(
            "[PluginUserBridgeWindows] onCDNResourceDownloadReport(string downloadId, string url, string host, string ip, string downloadStatus, string erroMsg, long totalCost, string downloadResourceType, long downloadedSize, long expectedSize, long fileSize, int retryCnt, string xKsCache)");
    }

    public override void registerActionCallback(string gameObjectName, string functionName)
    {
        // Stores nothing, so the names are not kept for any later callback.
        Debug.Log(
            "[PluginUserBridgeWindows] registerActionCallback(PluginType type, string gameObjectName, string functionName)");
    }

    public override void regsitcFeedBack(string userId)
    {
        // userId is ignored.
        Debug.Log("[PluginUserBridgeWindows] regsitcFeedBack(string userId)");
    }

    public override void setGameId(string gameId)
    {
        Debug.Log("[PluginUserBridgeWindows] setGameId(string gameId)");
    }

    public override void showUserFeedback()
    {
        Debug.Log("[PluginUserBridgeWindows] showUserFeedback()");
    }

    public override void swichAccount()
    {
        // Logs only; no new login event is raised.
        Debug.Log("[PluginUserBridgeWindows] swichAccount()");
    }

    /// <summary>
    /// Pay only logs and never raises a payment event.
    /// </summary>
    public override void Pay(string extension, string mClientMoney, string productId, string itemName, string desc,
        string roleId, string level, string roleName, string severId, string severName, string merchantName,
        string vipLevel, string notifyUrl, string coinName, string phoneIp, string mTradeNo, string signStr)
    {
        Debug.Log("[PluginUserBridgeWindows] Pay()");
    }

    public override void refreshToken()
    {
        // Logs only; no token event is raised.
        Debug.Log("[PluginUserBridgeWindows] refreshToken()");
    }

    public override void visitorLogin()
    {
        Debug.Log("[PluginUserBridgeWindows] visitorLogin()");
        // Raises the same "0,0" login success as login.
        ILScriptManager.Instance().TriggerHandler(UIEventDefineSDK.SDKLoginSuccess, "0,0");
    }

    public override void Share(string imagePath, string platform)
    {
        // Logs only; neither the path nor the platform is used.
        Debug.Log("[PluginUserBridgeWindows] Share()");
    }

    /// <summary>
    /// Empty, without even a log line.
    /// </summary>
    public override void Save2Album(string imagePath)
    {
    }

    public override void ShareWXMiniProgram(string title, string desc, byte[] thumbData, string userId)
    {
        Debug.Log("[PluginUserBridgeWindows] ShareWXMiniProgram()");
    }

    /// <summary>
    /// These order methods do nothing; PreparePay between them only logs.
    /// </summary>
    public override void syncIncompleteOrders()
    {
    }

    public override void PreparePay(string productId, int money)
    {
        Debug.Log("[PluginUserBridgeWindows] PreparePay()");
    }

    public override void PrePareSyncIncompleteOrders()
    {
    }
}
