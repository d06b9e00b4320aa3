using System;
using System.Runtime.InteropServices;
using UnityEngine;

public class PluginUserBridgeIos : PluginUserBridgeInterface
{
    public PluginUserBridgeIos()
    {
    }

    public override void bind()
    {
        Debug.Log("[PluginUserBridgeIos] bind()");
        _bind();
    }

    public override void decryptNetParams(byte[] data, string requestNo)
    {
        Debug.Log("[PluginUserBridgeIos] decryptNetParams(byte[] data, string requestNo)");
        _decryptNetParams(data, requestNo);
    }

    public override void encryptNetParams(byte[] data, string requestNo)
    {
        Debug.Log("[PluginUserBridgeIos] encryptNetParams(byte[] data, string requestNo)");
        _encryptNetParams(data, requestNo);
    }

    public override void getDeviceAndChannelId()
    {
        Debug.Log("[PluginUserBridgeIos] getDeviceAndChannelId()");
        _getDeviceAndChannelId();
    }

    public override void getSdcardFreeSpace()
    {
        Debug.Log("[PluginUserBridgeIos] getSdcardFreeSpace()");
        _getSdcardFreeSpace();
    }

    public override void gotoDownloadApk()
    {
        Debug.Log("[PluginUserBridgeIos] gotoDownloadApk()");
        _gotoDownloadApk();
    }

    public override void gotoInstallApk()
    {
        Debug.Log("[PluginUserBridgeIos] gotoInstallApk()");
        _gotoInstallApk();
    }

    public override int isFeedBackEnable()
    {
        Debug.Log("[PluginUserBridgeIos] isFeedBackEnable()");
        return _isFeedBackEnable();
    }

    public override void LoadAD()
    {
        _loadAD();
    }

    public override void ShowAD(bool cacheNext, int adPosition, int type)
    {
        Debug.Log("[PluginUserBridgeIos] ShowAD()");
        _ShowAD(cacheNext);
    }

    public override void OnShowAdBtn(int adPosition)
    {
        Debug.Log("[PluginUserBridgeIos] OnShowAdBtn()");
    }

    public override void ShowBanner()
    {
        Debug.Log("[PluginUserBridgeIos] ShowBanner()");
    }

    public override void CloseBanner()
    {
        Debug.Log("[PluginUserBridgeIos] CloseBanner()");
    }

    public override void ShowInfoFeedAd()
    {
        Debug.Log("[PluginUserBridgeIos] ShowInfoFeedAd()");
    }

    public override void CloseInfoFeedAd()
    {
        Debug.Log("[PluginUserBridgeIos] CloseInfoFeedAd()");
    }

    public override void SetSlotIds(string slotIds)
    {
        Debug.Log("[PluginUserBridgeIos] SetSlotIds()");
    }

    public override void OpenAppSetting()
    {
        Debug.Log("[PluginUserBridgeIos] OpenAppSetting()");
    }

    public override void LogGameDetail(string eventType, string fieldStr, string valueStr)
    {
        Debug.Log("[PluginUserBridgeIos] LogGameDetail(string eventType, string fieldStr, string valueStr)");
        _LogGameDetail(eventType, fieldStr, valueStr);
    }

    public override void SetLogDefalutParams(string fieldStr, string valueStr)
    {
        Debug.Log("[PluginUserBridgeIos] SetLogDefalutParams()");
    }

    public override void login()
    {
        Debug.Log("[PluginUserBridgeIos] login()");
        _login();
    }

    public override void loginWithLoginType(string loginType)
    {
        Debug.Log("[PluginUserBridgeIos] loginWithLoginType()");
        _loginWithLoginType(loginType);
    }

    public override void logoff()
    {
        Debug.Log("[PluginUserBridgeIos] logoff()");
        _logoff();
    }

    public override void InitSDK()
    {
    }

    public override void onCDNResourceDownloadReport(string downloadId, string url, string host, string ip,
        DownloadStatusType downloadStatus, string erroMsg, long totalCost, DownloadResourceType downloadResourceType,
        long downloadedSize, long expectedSize, long fileSize, int retryCnt, string xKsCache)
    {
        Debug.Log(
            "[PluginUserBridgeIos] onCDNResourceDownloadReport(string downloadId, string url, string host, string ip, string downloadStatus, string erroMsg, long totalCost, string downloadResourceType, long downloadedSize, long expectedSize, long fileSize, int retryCnt, string xKsCache)");
        _onCDNResourceDownloadReport(downloadId, url, host, ip, (int) downloadStatus, erroMsg, totalCost,
            (int) downloadResourceType, downloadedSize, expectedSize, fileSize, retryCnt, xKsCache);
    }

    public override void regsitcFeedBack(string userId)
    {
        Debug.Log("[PluginUserBridgeIos] regsitcFeedBack(string userId)");
        _regsitcFeedBack(userId);
    }

    public override void setGameId(string gameId)
    {
        Debug.Log("[PluginUserBridgeIos] setGameId(string gameId)");
        _setGameId(gameId);
    }

    public override void showUserFeedback()
    {
        Debug.Log("[PluginUserBridgeIos] showUserFeedback()");
        _showUserFeedback();
    }

    public override void swichAccount()
    {
        Debug.Log("[PluginUserBridgeIos] swichAccount()");
        _swichAccount();
    }


    public override void Pay(string extension, string mClientMoney, string productId, string itemName, string desc,
        string roleId, string level, string roleName, string severId, string severName, string merchantName,
        string vipLevel, string notifyUrl, string coinName, string phoneIp, string mTradeNo, string signStr)
    {
        _pay(extension, mClientMoney, productId, itemName, desc, roleId, level, roleName, severId, severName,
            merchantName, vipLevel, notifyUrl, coinName, phoneIp, mTradeNo, signStr);
    }

    public override void refreshToken()
    {
        Debug.Log("[refreshToken]");
        _refreshToken();
    }

    public override void visitorLogin()
    {
        Debug.Log("[PluginUserBridgeIos] visitorLogin()");
        _visitorLogin();
    }

    public override void registerActionCallback(string gameObjectName, string functionName)
    {
        Debug.Log(
            "[PluginUserBridgeIos] registerActionCallback(PluginType type, string gameObjectName, string functionName)");
        _registerActionCallback(gameObjectName, functionName);
    }

    public override void Share(string imagePath, string platform)
    {
        int index = Int32.Parse(platform);
        Debug.Log("[share]" + platform);
        _share(imagePath, index);
    }

    public override void Save2Album(string imagePath)
    {
        Debug.Log("[save2Album]");
        _save2Album(imagePath);
    }

    public override void ShareWXMiniProgram(string title, string desc, byte[] thumbData, string userId)
    {
        _shareWXMiniProgram(title, desc, thumbData, userId);
    }

    public override void syncIncompleteOrders()
    {
        _syncIncompleteOrders();
    }

    public override void PreparePay(string productId, int money)
    {
        _preparePay(productId, money);
    }

    public override void PrePareSyncIncompleteOrders()
    {
        _PrePareSyncIncompleteOrders();
    }

    public override void ShowCash()
    {
        Debug.Log("[PluginUserBridgeIos] ShowCash()");
    }

    public override void Cash(int money, string url, string biz_content)
    {
        Debug.Log("[PluginUserBridgeIos] Cash()");
    }
#if UNITY_IOS || UNITY_TVOS

    #region SDK Method

    [DllImport("__Internal")]
    private static extern void _bind();

    [DllImport("__Internal")]
    private static extern void _decryptNetParams(byte[] data, string requestNo);

    [DllImport("__Internal")]
    private static extern void _encryptNetParams(byte[] data, string requestNo);

    [DllImport("__Internal")]
    private static extern void _getDeviceAndChannelId();

    [DllImport("__Internal")]
    private static extern void _getSdcardFreeSpace();

    [DllImport("__Internal")]
    private static extern void _gotoDownloadApk();

    [DllImport("__Internal")]
    private static extern void _gotoInstallApk();

    [DllImport("__Internal")]
    private static extern int _isFeedBackEnable();

    [DllImport("__Internal")]
    private static extern void _login();

    [DllImport("__Internal")]
    private static extern void _loginWithLoginType(string type);

    [DllImport("__Internal")]
    private static extern void _logoff();

    [DllImport("__Internal")]
    private static extern void _onCDNResourceDownloadReport(string downloadId, string url, string host, string ip,
        int downloadStatus, string erroMsg, long totalCost, int downloadResourceType, long downloadedSize,
        long expectedSize, long fileSize, int retryCnt, string xKsCache);

    [DllImport("__Internal")]
    private static extern void _regsitcFeedBack(string userId);

    [DllImport("__Internal")]
    private static extern void _setGameId(string gameId);

    [DllImport("__Internal")]
    private static extern void _showUserFeedback();

    [DllImport("__Internal")]
    private static extern void _swichAccount();

    [DllImport("__Internal")]
    private static extern void _visitorLogin();

    [DllImport("__Internal")]
    private static extern void _registerActionCallback(string gameObjectName, string functionName);

    [DllImport("__Internal")]
    private static extern void _LogGameDetail(string eventType, string fieldStr, string valueStr);

    [DllImport("__Internal")]
    private static extern void _refreshToken();

    [DllImport("__Internal")]
    private static extern void _share(string path, int platform);

    [DllImport("__Internal")]
    private static extern bool _save2Album(string path);

    [DllImport("__Internal")]
    private static extern bool _shareWXMiniProgram(string title, string desc, byte[] thumbData, string userId);


    [DllImport("__Internal")]
    private static extern void _syncIncompleteOrders();

    [DllImport("__Internal")]
    private static extern void _preparePay(string productId, int money);

    [DllImport("__Internal")]
    private static extern void _ShowAD(bool cacheNext);


    [DllImport("__Internal")]
    private static extern void _loadAD();

    [DllImport("__Internal")]
    private static extern void _pay(string extension, string mClientMoney, string productId, string itemName,
        string desc, string roleId, string roleName, string severId, string severName, string level,
        string merchantName, string vipLevel, string notifyUrl, string coinName, string phoneIp, string mTradeNo,
        string signStr);

    [DllImport("__Internal")]
    private static extern void _PrePareSyncIncompleteOrders();

    #endregion

#else

    private static void _bind()
    {
    }

    private static void _decryptNetParams(byte[] data, string requestNo)
    {
    }

    private static void _encryptNetParams(byte[] data, string requestNo)
    {
    }

    private static void _getDeviceAndChannelId()
    {
    }

    private static void _getSdcardFreeSpace()
    {
    }

    private static void _gotoDownloadApk()
    {
    }

    private static void _gotoInstallApk()
    {
    }

    private static int _isFeedBackEnable()
    {
        return 0;
    }

    private static void _login()
    {
    }

    private static void _loginWithLoginType(string type)
    {
    }

    private static void _logoff()
    {
    }

    private static void _onCDNResourceDownloadReport(string downloadId, string url, string host, string ip,
        int downloadStatus, string erroMsg, long totalCost, int downloadResourceType, long downloadedSize,
        long expectedSize, long fileSize, int retryCnt, string xKsCache)
    {
    }

    private static void _regsitcFeedBack(string userId)
    {
    }

    private static void _setGameId(string gameId)
    {
    }

    private static void _showUserFeedback()
    {
    }

    private static void _swichAccount()
    {
    }

    private static void _visitorLogin()
    {
    }

    private static void _registerActionCallback(string gameObjectName, string functionName)
    {
    }

    private static void _LogGameDetail(string eventType, string fieldStr, string valueStr)
    {
    }

    private static void _refreshToken()
    {
    }

    private static void _share(string path, int platform)
    {
    }

    private static bool _save2Album(string path)
    {
        return false;
    }

    private static bool _shareWXMiniProgram(string title, string desc, byte[] thumbData, string userId)
    {
        return false;
    }

    private static void _syncIncompleteOrders()
    {
    }

    private static void _preparePay(string productId, int money)
    {
    }

    private static void _ShowAD(bool cacheNext)
    {
    }

    private static void _loadAD()
    {
    }

    private static void _pay(string extension, string mClientMoney, string productId, string itemName,
        string desc, string roleId, string roleName, string severId, string severName, string level,
        string merchantName, string vipLevel, string notifyUrl, string coinName, string phoneIp, string mTradeNo,
        string signStr)
    {
    }

    private static void _PrePareSyncIncompleteOrders()
    {
    }

#endif
}
