/*
 * Declares the full set of native SDK operations that game code calls, covering login, payment,
 * ads, sharing, feedback, analytics and download reports, so each platform class implements them
 * behind one type. Nearly every member returns void; isFeedBackEnable is the only one whose
 * signature hands a value back.
 */
using UnityEngine;

public abstract class PluginUserBridgeInterface
{
    public abstract void Pay(string extension, string mClientMoney, string productId, string itemName, string desc,
        string roleId, string level, string roleName, string severId, string severName, string merchantName,
        string vipLevel, string notifyUrl, string coinName, string phoneIp, string mTradeNo, string signStr);

    public abstract void refreshToken();
    public abstract void visitorLogin();
    public abstract void login();
    public abstract void loginWithLoginType(string loginType);
    public abstract void bind();
    public abstract void logoff();
    public abstract void swichAccount();
    public abstract void getDeviceAndChannelId();
    public abstract void getSdcardFreeSpace();
    public abstract void gotoDownloadApk();
    public abstract void gotoInstallApk();
    /// <summary>
    /// Android sends these two names to a separate Java class by static call; Windows only logs
    /// them.
    /// </summary>
    public abstract void registerActionCallback(string gameObject, string functionName);
    public abstract void InitSDK();

    public abstract void onCDNResourceDownloadReport(string downloadId, string url, string host, string ip,
        DownloadStatusType downloadStatus, string erroMsg, long totalCost, DownloadResourceType downloadResourceType,
        long downloadedSize, long expectedSize, long fileSize, int retryCnt, string xKsCache);

    /// <summary>
    /// 0 is also what Android returns when the Java call throws, and what Windows always returns.
    /// </summary>
    public abstract int isFeedBackEnable();
    public abstract void regsitcFeedBack(string userId);
    public abstract void showUserFeedback();
    public abstract void setGameId(string gameId);

    public abstract void encryptNetParams(byte[] data, string requestNo);

    public abstract void decryptNetParams(byte[] data, string requestNo);

    public abstract void Share(string imagePath, string platform);
    public abstract void Save2Album(string imagePath);
    public abstract void ShareWXMiniProgram(string title, string desc, byte[] thumbData, string userId);

    public abstract void LoadAD();
    /// <summary>
    /// Android forwards all three values as strings, iOS passes only cacheNext, and Windows fires
    /// reward, complete and close events at once.
    /// </summary>
    public abstract void ShowAD(bool cacheNext, int adPosition, int type);
    public abstract void OnShowAdBtn(int adPosition);
    public abstract void ShowBanner();
    public abstract void CloseBanner();
    public abstract void ShowInfoFeedAd();
    public abstract void CloseInfoFeedAd();

    public abstract void SetSlotIds(string slotIds);
    /// <summary>
    /// Android leaves these three empty; iOS forwards them to native functions.
    /// </summary>
    public abstract void syncIncompleteOrders();
    public abstract void PreparePay(string productId, int money);
    public abstract void PrePareSyncIncompleteOrders();

    public abstract void Cash(int money, string url, string biz_content);
    public abstract void ShowCash();

    public abstract void OpenAppSetting();
    public abstract void LogGameDetail(string eventType, string fieldStr, string valueStr);
    public abstract void SetLogDefalutParams(string fieldStr, string valueStr);
}
