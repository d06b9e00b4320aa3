/*
 * Gives game code one place to drive the native SDK through a lazily created shared instance whose
 * methods forward to PluginUserBridge. Some methods first convert ints to strings, flatten a
 * dictionary into comma lists, or return early when not running on Android. Apart from
 * isFeedBackEnable, the methods return nothing. Outcomes of actions such as login, pay, ads or
 * sharing reach the game as result codes handled by PluginMono.UserExternalCall.
 */
using System.Collections.Generic;
using UnityEngine;

public class PluginUser 
{
	static PluginUser _instance = null;
	private string registed = "-1";

    /// <summary>
    /// Creates the instance on the first call and returns that same one on every later call.
    /// </summary>
    public static PluginUser getInstance()
    {  
        if (_instance == null)  
        {  
			_instance = new PluginUser();
        }  
        return _instance;  
    }
    
	/// <summary>
	/// Registers by the GameObject's name and a method name, the same pairing PluginMono.Start uses
	/// for its own callback. The component passed in serves only to reach its GameObject.
	/// </summary>
	public void setListener(MonoBehaviour gameObject, string functionName)
	{
		string name = gameObject.gameObject.name;
		PluginUserBridge.Instance().registerActionCallback(name, functionName);
	}
	
	/// <summary>
	/// Every argument reaches the bridge as a string; the three ints go through ToString, so 600
	/// becomes '600'. Because every argument passed is a string, swapping two of them still
	/// compiles, so the order must be kept by hand.
	/// </summary>
	public void Pay(string extension, int mClientMoney, string pruductId, string itemName, string desc, string roleId, int level, 
	string roleName, string severId, string severName, string merchantName, int vipLevel, string notifyUrl, string coinName,
	string phoneIp, string mTradeNo, string signStr)
	{
		PluginUserBridge.Instance().Pay(extension, mClientMoney.ToString(), pruductId, itemName, desc, roleId, level.ToString(),
		roleName, severId, severName, merchantName, vipLevel.ToString(), notifyUrl, coinName, phoneIp, mTradeNo, signStr);
	}

	public void PreparePay(string productId, int money)
	{
		PluginUserBridge.Instance().PreparePay(productId, money);
	}
	
	public void SyncIncompleteOrders()
	{
		PluginUserBridge.Instance().syncIncompleteOrders();
	}

	public void PrePareSyncIncompleteOrders()
	{
		PluginUserBridge.Instance().PrePareSyncIncompleteOrders();
	}
	
	public void visitorLogin()
	{
		PluginUserBridge.Instance().visitorLogin();
	}
	
	public void refreshToken()
	{
		PluginUserBridge.Instance().refreshToken();
	}

    public void login()
    {
        PluginUserBridge.Instance().login();
    }

    public void loginWithLoginType(string loginType)
    {
        PluginUserBridge.Instance().loginWithLoginType(loginType);
    }

    public void bind()
    {
        PluginUserBridge.Instance().bind();
    }

    public void logoff()
    {
        PluginUserBridge.Instance().logoff();
    }

    public void switchAccount()
    {
        PluginUserBridge.Instance().swichAccount();
    }
	
	public void getDeviceAndChannelId()
    {
        PluginUserBridge.Instance().getDeviceAndChannelId();
    }
	
	public void getSdcardFreeSpace()
    {
        PluginUserBridge.Instance().getSdcardFreeSpace();
    }
	
	public void gotoDownloadApk()
    {
        PluginUserBridge.Instance().gotoDownloadApk();
    }
	
	public void gotoInstallApk()
    {
        PluginUserBridge.Instance().gotoInstallApk();
    }

	public void LogMissionPlayInfo(string level, string record, string userid)
	 {
	}
	 
	 /// <summary>
	 /// Forwards only on Android and only for a user id other than '-1'; other platforms and that
	 /// id return without a call.
	 /// </summary>
	 public void regsitcFeedBack(string userId)
	 {
		if (Application.platform != RuntimePlatform.Android)
	    {
	        return;
	    }
	
	    if (userId == "-1")
	    {
	        return;
	    }

	    if (registed == userId)
	    {
	        return;
	    }

		PluginUserBridge.Instance().regsitcFeedBack(userId);
	 }
	 
	 /// <summary>
	 /// Shows the feedback UI only on Android; elsewhere it returns at once.
	 /// </summary>
	 public void showUserFeedback()
	{
		if (Application.platform != RuntimePlatform.Android)
	    {
	        return;
	    }        
		PluginUserBridge.Instance().showUserFeedback();
	}

	
	/// <summary>
	/// The game id is forwarded only on Android.
	/// </summary>
	public void setGameId(string gameId)
	{
		if (Application.platform != RuntimePlatform.Android)
	    {
	        return;
	    }
		PluginUserBridge.Instance().setGameId(gameId);
	}
	
	/// <summary>
	/// Unlike the other members this method is static, so it can be called without the instance;
	/// all values pass through unchanged.
	/// </summary>
	public static void onCDNResourceDownloadReport(string downloadId, string url, string host, string ip, DownloadStatusType downloadStatus, string erroMsg,
	long totalCost, DownloadResourceType downloadResourceType, long downloadedSize, long expectedSize, long fileSize, int retryCnt, string xKsCache)
	{
		PluginUserBridge.Instance().onCDNResourceDownloadReport(downloadId, url, host, ip, downloadStatus, erroMsg,
		totalCost, downloadResourceType, downloadedSize, expectedSize, fileSize, retryCnt, xKsCache);
	}

	public int isFeedBackEnable()
	{
		return PluginUserBridge.Instance().isFeedBackEnable();
	}

	public void Share(string imagePath, string platform)
	{
		PluginUserBridge.Instance().Share(imagePath, platform);
	}
	
	public void Save2Album(string imagePath)
	{
		PluginUserBridge.Instance().Save2Album(imagePath);
	}

	public void LoadAD()
	{
		PluginUserBridge.Instance().LoadAD();
	}

	public void LoadBannerAD()
	{
	}

	public void ShowAD(bool cacheNext, int adPosition,int type)
	{
		PluginUserBridge.Instance().ShowAD(cacheNext, adPosition,type);
	}


	public void ShowBannerAD()
	{
		PluginUserBridge.Instance().ShowBanner();
	}
	
	public void CloseBannerAD()
	{
		PluginUserBridge.Instance().CloseBanner();
	}

	public void Cash(int money,string url,string biz_content)
	{
		PluginUserBridge.Instance().Cash(money, url, biz_content);
	}

	public void ShowCash()
	{
		PluginUserBridge.Instance().ShowCash();
	}

	public void OpenAppSetting()
	{
		PluginUserBridge.Instance().OpenAppSetting();
	}
	
	public void ShareWXMiniProgram(string title, string desc, byte[] thumbData, string userId)
	{
		PluginUserBridge.Instance().ShareWXMiniProgram(title, desc, thumbData, userId);
	}

	public void InitPackageTargetKwaiAdPos(string kwaiAppId, string kwaiRewardId, string pangolinAppId,string pangolinRewardId, string gdtAppId, string gdtRewardId)
	{
		Logger.Log("PackageTarget:"+kwaiAppId+ "   "+ kwaiRewardId+ "   "+ pangolinAppId+ "   "+ pangolinRewardId+ "   "+ gdtAppId+ "   "+ gdtRewardId);
	}
	
	public void InitPackageTargetPangolinAdPos(string kwaiAppId, string kwaiRewardId, string pangolinAppId,string pangolinRewardId, string gdtAppId, string gdtRewardId)
	{
		Logger.Log("PackageTarget:"+kwaiAppId+ "   "+ kwaiRewardId+ "   "+ pangolinAppId+ "   "+ pangolinRewardId+ "   "+ gdtAppId+ "   "+ gdtRewardId);
	}
	
	public void InitPackageTargetBytedanceAdPos(string pangolinAppId,string pangolinRewardId)
	{
		Logger.Log("PackageTarget:"+pangolinAppId+ "   "+ pangolinRewardId);
	}
    
    /// <summary>
    /// Builds two parallel comma-joined strings in the dictionary's enumeration order; for example
    /// {a:1, b:2} gives keys 'a,b' and values '1,2'. The trailing comma is cut only when keys is
    /// non-empty, so an empty dictionary sends two empty strings. Commas inside keys or values are
    /// not escaped and cannot be told apart from separators. A null dictionary throws in the
    /// foreach.
    /// </summary>
    public void LogGameEvent(string logEventType, Dictionary<string, string> eventDic)
    {
	    string keys = string.Empty;
	    string values = string.Empty;
	    foreach (var kv in eventDic)
	    {
		    keys += kv.Key + ",";
		    values += kv.Value + ",";
	    }

	    if (keys != string.Empty)
	    {
		    keys = keys.Substring(0, keys.Length - 1);
		    values = values.Substring(0, values.Length - 1);
	    }

	    PluginUserBridge.Instance().LogGameDetail(logEventType, keys, values);
    }
    
    /// <summary>
    /// The ad type crosses to the bridge as its underlying int value.
    /// </summary>
    public void OnShowAdBtn(PHongBao.ADType adType)
    {
        PluginUserBridge.Instance().OnShowAdBtn((int)adType);
    }
}
