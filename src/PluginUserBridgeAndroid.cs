/*
 * Forwards each bridge operation to a Java object through Unity's JNI wrappers. Most calls go to
 * one activity object, read from a static field of a Java class and then cached in a static field
 * here. Only registerActionCallback targets a different Java class, through a static call.
 * Non-string arguments are turned into strings before crossing, except byte arrays. Some methods
 * wrap the call in try/catch and log failures, while the rest let JNI exceptions reach the caller,
 * and only four check first that the app runs on Android.
 */
using System;
using UnityEngine;

public class PluginUserBridgeAndroid : PluginUserBridgeInterface
{
    /// <summary>
    /// Holds the Java activity once fetched; being static, it is shared by every instance of this
    /// bridge.
    /// </summary>
    private static AndroidJavaObject mLxPluginUserJavaObj;

    public static AndroidJavaObject MLxPluginUserJavaObj
    {
        get
        {
            // Only a null cache triggers a lookup, so if the Java static field is still null the
            // lookup simply repeats on the next access.
            if (mLxPluginUserJavaObj == null)
            {
                // The using block disposes only the class wrapper; the object read from it stays
                // referenced by the cache and is never disposed here.
                using (AndroidJavaClass clsUnityPlayer = new AndroidJavaClass("com.ks.game.activity.PluginActivity"))
                {
                    mLxPluginUserJavaObj = clsUnityPlayer.GetStatic<AndroidJavaObject>("activity");
                    Debug.Log("crash MLxPluginUserJavaObj ==== 11111111111");
                }
            }

            return mLxPluginUserJavaObj;
        }
    }

    public override void Pay(string extension, string mClientMoney, string productId, string itemName, string desc,
        string roleId, string level, string roleName, string severId, string severName, string merchantName,
        string vipLevel, string notifyUrl, string coinName, string phoneIp, string mTradeNo, string signStr)
    {
        // Returns without calling Java when not on Android; only Pay, refreshToken,
        // showUserFeedback and encryptNetParams have this check.
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }

        // Passes all seventeen strings in declaration order, so the Java method must take them
        // positionally in exactly this order.
        MLxPluginUserJavaObj.Call("Pay", extension, mClientMoney, productId, itemName, desc, roleId, level, roleName,
            severId, severName, merchantName, vipLevel, notifyUrl, coinName, phoneIp, mTradeNo, signStr);
    }

    public override void refreshToken()
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }

        MLxPluginUserJavaObj.Call("refreshToken");
    }

    public override void visitorLogin()
    {
        MLxPluginUserJavaObj.Call("visitorLogin");
    }

    public override void login()
    {
        MLxPluginUserJavaObj.Call("login");
    }

    public override void loginWithLoginType(string loginType)
    {
        MLxPluginUserJavaObj.Call("loginWithLoginType", loginType);
    }

    public override void bind()
    {
        MLxPluginUserJavaObj.Call("bind");
    }

    public override void logoff()
    {
        MLxPluginUserJavaObj.Call("logoff");
    }

    public override void swichAccount()
    {
        // The Java method name differs from this method's name, so renaming either side breaks the
        // call.
        MLxPluginUserJavaObj.Call("switchLogin");
    }

    public override void getDeviceAndChannelId()
    {
        MLxPluginUserJavaObj.Call("getDeviceAndChannelId");
    }

    public override void getSdcardFreeSpace()
    {
        MLxPluginUserJavaObj.Call("getSdcardFreeSpace");
    }

    public override void gotoDownloadApk()
    {
        MLxPluginUserJavaObj.Call("gotoDownloadApk");
    }

    public override void gotoInstallApk()
    {
        MLxPluginUserJavaObj.Call("gotoInstallApk");
    }

    public override void LoadAD()
    {
        MLxPluginUserJavaObj.Call("LoadAD");
    }

    public override void ShowAD(bool cacheNext, int adPosition, int type)
    {
        // All three values go as strings: cacheNext true with adPosition 3 and type 1 sends "1",
        // "3", "1".
        MLxPluginUserJavaObj.Call("ShowAD", cacheNext ? "1" : "0", adPosition.ToString(), type.ToString());
    }

    public override void OnShowAdBtn(int adPosition)
    {
        MLxPluginUserJavaObj.Call("OnShowAdBtn", adPosition.ToString());
    }

    public override void ShowBanner()
    {
        MLxPluginUserJavaObj.Call("ShowBanner");
    }

    public override void CloseBanner()
    {
        MLxPluginUserJavaObj.Call("CloseBanner");
    }

    public override void ShowInfoFeedAd()
    {
        MLxPluginUserJavaObj.Call("ShowInfoFeedAd");
    }

    public override void CloseInfoFeedAd()
    {
        MLxPluginUserJavaObj.Call("CloseInfoFeedAd");
    }

    public override void SetSlotIds(string slotIds)
    {
        MLxPluginUserJavaObj.Call("SetSlotIds", slotIds);
    }

    public override void ShowCash()
    {
        MLxPluginUserJavaObj.Call("ShowCash");
    }

    public override void Cash(int money, string url, string biz_content)
    {
        // money goes as its decimal string, so 100 becomes "100".
        MLxPluginUserJavaObj.Call("Cash", money.ToString(), url, biz_content);
    }

    public override void OpenAppSetting()
    {
        MLxPluginUserJavaObj.Call("OpenAppSetting");
    }

    /// <summary>
    /// Failures are caught and logged with all three arguments, so this call does not throw to the
    /// caller.
    /// </summary>
    public override void LogGameDetail(string eventType, string fieldStr, string valueStr)
    {
        try
        {
            MLxPluginUserJavaObj.Call("LogGameDetail", eventType, fieldStr, valueStr);
        }
        catch (Exception err)
        {
            Debug.LogError("PluginUserBridge.LogGameDetail() => eventType:" + eventType + " fieldStr:" + fieldStr +
                           " valueStr:" + valueStr + "     Error!!! " + err);
        }
    }

    public override void SetLogDefalutParams(string fieldStr, string valueStr)
    {
        try
        {
            // The Java side is called SetDefaultParams, not by this method's spelling.
            MLxPluginUserJavaObj.Call("SetDefaultParams", fieldStr, valueStr);
        }
        catch (Exception err)
        {
            Debug.LogError("PluginUserBridge.SetLogDefalutParams() => fieldStr:" + fieldStr + " valueStr:" +
                           valueStr + "     Error!!! " + err);
        }
    }

    public override void InitSDK()
    {
        try
        {
            MLxPluginUserJavaObj.Call("InitSDK");
        }
        catch (Exception err)
        {
            Debug.LogError("PluginUserBridge.InitSDK() => Error!!!  " + err);
        }
    }

    public override void onCDNResourceDownloadReport(string downloadId, string url, string host, string ip,
        DownloadStatusType downloadStatus, string erroMsg, long totalCost, DownloadResourceType downloadResourceType,
        long downloadedSize, long expectedSize, long fileSize, int retryCnt, string xKsCache)
    {
        try
        {
            // Enums are sent through ToString, which yields the member name, or the number for an
            // undefined value; the longs and retryCnt go as decimal strings, so 1048576 becomes
            // "1048576".
            MLxPluginUserJavaObj.Call("onCDNResourceDownloadReport", downloadId, url, host, ip,
                downloadStatus.ToString(), erroMsg, totalCost.ToString(), downloadResourceType.ToString(),
                downloadedSize.ToString(), expectedSize.ToString(), fileSize.ToString(), retryCnt.ToString(),
                xKsCache);
        }
        catch (Exception err)
        {
            Debug.LogError("PluginUserBridge.onCDNResourceDownloadReport() => Error!!! " + err);
        }
    }

    public override int isFeedBackEnable()
    {
        try
        {
            // Reads an int from Java; any exception is logged and control falls through to return
            // 0, so 0 stands for both disabled and failed.
            return MLxPluginUserJavaObj.Call<int>("isFeedBackEnable");
        }
        catch (Exception err)
        {
            Debug.LogError("PluginUserBridge.isFeedBackEnable() => Error!!! " + err);
        }

        return 0;
    }

    public override void regsitcFeedBack(string userId)
    {
        try
        {
            MLxPluginUserJavaObj.Call("regsitcFeedBack", userId);
        }
        catch (Exception err)
        {
            Debug.LogError("PluginUserBridge.regsitcFeedBack() => Error!!! " + err);
        }
    }

    public override void showUserFeedback()
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }

        try
        {
            MLxPluginUserJavaObj.Call("showUserFeedback");
        }
        catch (Exception err)
        {
            Debug.LogError("PluginUserBridge.showUserFeedback() => Error!!! " + err);
        }
    }

    public override void setGameId(string gameId)
    {
        try
        {
            MLxPluginUserJavaObj.Call("setGameId", gameId);
        }
        catch (Exception err)
        {
            Debug.LogError("PluginUserBridge.setGameId() => Error!!! " + err);
        }
    }

    /// <summary>
    /// The byte array is passed to Java as is, and nothing is returned here; decryptNetParams below
    /// has no platform check.
    /// </summary>
    public override void encryptNetParams(byte[] data, string requestNo)
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }

        MLxPluginUserJavaObj.Call("encryptNetParams", data, requestNo);
    }

    public override void decryptNetParams(byte[] data, string requestNo)
    {
        MLxPluginUserJavaObj.Call("decryptNetParams", data, requestNo);
    }

    /// <summary>
    /// Cached wrapper for the separate Java class used only by registerActionCallback; it is
    /// created on the first call and never released here.
    /// </summary>
    private static AndroidJavaClass mAndroidJavaClass;

    public override void registerActionCallback(string gameObjectName, string functionName)
    {
        if (mAndroidJavaClass == null)
        {
            mAndroidJavaClass = new AndroidJavaClass("com.ks.game.unity.MessageHandle");
        }

        // A static call that does not touch the cached activity object.
        mAndroidJavaClass.CallStatic("registerActionResultCallback", gameObjectName, functionName);
    }

    public override void Share(string imagePath, string platform)
    {
        try
        {
            // The Java name is ShareIamge; the catch drops the exception itself and logs only the
            // arguments.
            MLxPluginUserJavaObj.Call("ShareIamge", imagePath, platform);
        }
        catch (Exception)
        {
            Debug.LogError("PluginUserBridge.ShareIamge() => imagePath:" + imagePath + " platform:" + platform);
        }
    }

    public override void Save2Album(string imagePath)
    {
        // Calls ScanAlbum expecting a bool and discards it, so callers cannot see whether saving
        // succeeded.
        MLxPluginUserJavaObj.Call<bool>("ScanAlbum", imagePath);
    }

    public override void ShareWXMiniProgram(string title, string desc, byte[] thumbData, string userId)
    {
        MLxPluginUserJavaObj.Call("shareWXMiniProgram", title, desc, thumbData, userId);
    }

    /// <summary>
    /// These three order-related methods do nothing on Android.
    /// </summary>
    public override void syncIncompleteOrders()
    {
    }

    public override void PreparePay(string productId, int money)
    {
    }

    public override void PrePareSyncIncompleteOrders()
    {
    }
}
