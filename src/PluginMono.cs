/*
 * Receives result messages sent back by the native SDK and turns them into game state changes.
 * Start registers this GameObject's name with UserExternalCall as the callback target, starts SDK
 * initialisation and, on mobile, sets up Bugly crash reporting. Each incoming string is split by
 * PluginUtil.stringToDictionary into a numeric code and a msg text. The code, matched against
 * UserResultCode, selects a branch that does one of four things: raises an ILScriptManager event
 * carrying msg, parses msg into static DeviceUtil or UpdateUtil fields, starts a hot update, or
 * only logs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameScript.Sdk;

public class PluginMono : MonoBehaviour
{
	public static string ResultKey_CTSD = "ResultKey_CTSD";
	public static string ResultKey_STCD = "ResultKey_STCD";
	public static string ResultKey_CTSL = "ResultKey_CTSL";
	public static string ResultKey_STCL = "ResultKey_STCL";
	/// <summary>
	/// These are the codes the SDK puts in the code field. The switch in UserExternalCall compares
	/// them as ints, so each value must equal the number the native side sends. Codes 4, 50 and 51
	/// match no case, like any number not listed here, and are dropped with no log beyond the entry
	/// line.
	/// </summary>
	public enum UserResultCode
	{
		ACTION_RET_INIT_SUCCESS = 0, // 初始化成功
		ACTION_RET_INIT_FAIL = 1, // 初始化失败
		ACTION_RET_LOGIN_SUCCESS = 2, // 登录成功  
		ACTION_RET_LOGIN_TIMEOUT = 3, // 登录超时
		ACTION_RET_LOGIN_NO_NEED = 4, // 无需登录
		ACTION_RET_LOGIN_FAIL = 5, // 登录失败
		ACTION_RET_LOGIN_CNACEL = 6, // 取消登录
		ACTION_RET_LOGOUT_SUCCESS = 7, // 注销成功 
		ACTION_RET_LOGOUT_FAIL = 8, // 注销失败
		kPlatformEnter = 9, 		//平台进入回调
		kPlatformBack = 10, 		//平台退出回调
		kPausePage = 11, 		//暂停回调
		kExitPage = 12, 		//退出游戏回调
		kAntiAddictionQuery = 13, //访问防沉迷回调
		kRealNameRegister = 14,   //实名注册回调
		ACTION_RET_SWICHACCOUNT_SUCCESS = 15, // 切换账户成功回调
		ACTION_RET_SWICHACCOUNT_FAIL = 16, // 切换账户失败回调
		ACTION_RET_GETDEVICEDANDCHANNELID = 17, //渠道号和设备号
		ACTION_RET_ENCRTPTNERPARAMS = 18, //加密业务参数
		ACTION_RET_DECRYPTNETPARAMS = 19, //解密网络返回
		ACTION_RET_GETSDCARDFREESPACE = 20, //获取SD卡剩余空间
		ACTION_RET_NEEDUPDATE = 21,   //获取是否需要更新，当需要强制更新时需要有下载回调
		ACTION_RET_DOWNLOADPROGRESS = 22,   //  获取返回类型为 progress:`下载进度`
		ACTION_RET_WITHOUTFORCEUPGRADE = 23,
		ACTION_RET_DOWNLOADFAIL = 24, //下载apk失败
		ACTION_RET_DOWNLOADCOMPLETE = 25,   //下载apk完成
		ACTION_RET_FEEDBACK_NEWREPLY = 26,//反馈新回复回调
		ACTION_RET_TONGZHI_TOUCHUAN = 27,// 通知透传类型
		ACTION_RET_TONGZHI_CLICK = 28,// 通知点击跳转类型
		ACTION_RET_IOS_NEEDUPDATE = 29, //iOS审核是否需要更新
		ACTION_RET_PAY_RESOULT = 30, //IOS支付结果回调
		ACTION_RET_AD_REWARD= 31, //广告观看完成回调
		ACTION_RET_AD_COMPLETION=32, //激励广告视频缓存完成回调
		ACTION_RET_AD_LOAD= 33, //激励广告服务器视频请求完成回调
		ACTION_RET_AD_SHOW= 34, //激励广告开始播放回调
		ACTION_RET_AD_CLICK= 35, //激励广告点击回调
		ACTION_RET_AD_CLOSE= 36,  //激励广告播放结束回调
		ACTION_RET_SHARE_SUCCESS=37, //分享成功回调
		ACTION_RET_SHARE_FAIL=38, //分享失败回调
        ACTION_RET_WXMINIPROGRAM_SUCCESS=39, //分享微信小程序成功回调
		ACTION_RET_WXMINIPROGRAM_FAIL=40,   //分享微信小程序失败回调
		ACTION_RET_PREPARE_PAY_SUCCESS=41, //预下单成功回调
		ACTION_RET_PREPARE_PAY_FAIL=42, //预下单失败回调
		ACTION_RET_SAVE_TO_ALBUM_SUCCESS=43, //保存图片到相册成功回调
		ACTION_RET_SAVE_TO_ALBUM_FAIL=44, //保存图片到相册失败回调
		ACTION_RET_HAS_INCOMPLATEORDER=45,//同步未完成订单
		ACTION_RET_FORCE_UPGRADE_NO_PERMISSION=46,//强更检测无存储权限
		ACTION_RET_CASH_SUCCESS=47,//提现成功
		ACTION_RET_CASH_FAILURE=48,//提现失败
		ACTION_RET_CASH_CANCEL=49,//提现取消
		ACTION_RET_ANTI_FORCE_OUT = 50, //防沉迷拦截强制退出游戏
		ACTION_RET_BANNER_SHOW = 51, //Banner 加载成功展示
	}
   /// <summary>
   /// Registration comes before InitSDK, so the SDK already holds this GameObject's name and the
   /// method name when initialisation starts and can report code 0 or 1. The method name is a plain
   /// string, so renaming UserExternalCall breaks the link without a compile error.
   /// </summary>
   private void Start()
    {
        Debug.Log("PluginMono Start()");        
        Logger.Log("初始化SDKMono");

        PluginUserBridge.Instance().registerActionCallback(gameObject.name, "UserExternalCall");
        PluginUserBridge.Instance().InitSDK();

        InitBugly();
    }

    /// <summary>
    /// This runs only on mobile platforms. It switches on Bugly debug mode, sets error-severity log
    /// messages for automatic reporting and enables Bugly's exception handler. On other platforms
    /// no crash reporting is configured here.
    /// </summary>
    private void InitBugly()
    {
        if (Application.isMobilePlatform)
        {
            //bugly
            BuglyAgent.ConfigDebugMode(true);
            BuglyAgent.ConfigAutoReportLogLevel(LogSeverity.LogError);
            BuglyAgent.EnableExceptionHandler();
        }
    }

    /// <summary>
    /// This is the single entry point for every SDK result. The message must have the form
    /// 'code=&lt;n&gt;&amp;msg=&lt;text&gt;', optionally followed by '&amp;info=&lt;text&gt;',
    /// which is parsed but not used here.
    /// </summary>
    public void UserExternalCall(string msg)
    {
        Logger.Log("UserExternalCall(" + msg + ")");

        Dictionary<string, string> result = PluginUtil.stringToDictionary(msg);
        // A null message yields an empty dictionary, so this lookup throws KeyNotFoundException. A
        // code that is not an integer makes Convert.ToInt32 throw FormatException. In both cases
        // nothing below runs and the exception leaves this method.
        int code = Convert.ToInt32(result["code"]);
        // Every branch reads the msg field, not info; for example 'code=2&msg=abc' raises
        // SDKLoginSuccess with 'abc'.
        string info = result["msg"];
        switch (code)
        {
            // Init success needs no action; init failure is only written to the error log.
            case (int) UserResultCode.ACTION_RET_INIT_SUCCESS:
                break;
            case (int) UserResultCode.ACTION_RET_INIT_FAIL:
                Debug.LogError("SDK Init Fail");
                break;
            case (int) UserResultCode.ACTION_RET_LOGIN_SUCCESS:
                Logger.Log("Login Success");
                ILScriptManager.Instance().TriggerHandler(UIEventDefineSDK.SDKLoginSuccess, info);
                break;
            // Timeout, failure and cancellation share one branch, so an SDKLoginFail handler can
            // tell them apart only from the msg text.
            case (int) UserResultCode.ACTION_RET_LOGIN_TIMEOUT:                
            case (int) UserResultCode.ACTION_RET_LOGIN_FAIL:
            case (int) UserResultCode.ACTION_RET_LOGIN_CNACEL:
                Logger.Log("Login Fail");
                ILScriptManager.Instance().TriggerHandler(UIEventDefineSDK.SDKLoginFail, info);
                break;
            case (int) UserResultCode.ACTION_RET_LOGOUT_SUCCESS:
                Logger.Log("Logout Sucess");
                ILScriptManager.Instance().TriggerHandler(UIEventDefineSDK.LogOffSuccess, info);
                break;
            case (int) UserResultCode.ACTION_RET_LOGOUT_FAIL:
                Logger.Log("Logout Fail");
                ILScriptManager.Instance().TriggerHandler(UIEventDefineSDK.LogOffFail, info);
                break;
            // Platform enter and back, pause, exit, anti-addiction and real-name codes are only
            // logged and change no state.
            case (int) UserResultCode.kPlatformEnter:
                Logger.Log("PlatformEnter");
                break;
            case (int) UserResultCode.kPlatformBack:
                Logger.Log("kPlatformBack");
                break;
            case (int) UserResultCode.kPausePage:
                Logger.Log("kPausePage");
                break;
            case (int) UserResultCode.kExitPage:
                Logger.Log("kExitPage");
                break;
            case (int) UserResultCode.kAntiAddictionQuery:
                Logger.Log("kAntiAddictionQuery");
                break;
            case (int) UserResultCode.kRealNameRegister:
                Logger.Log("kRealNameRegister");
                break;
            case (int) UserResultCode.ACTION_RET_SWICHACCOUNT_SUCCESS:
                Logger.Log("Logout Sucess");
                ILScriptManager.Instance().TriggerHandler(UIEventDefineSDK.AccountSwitchSuccess, info);
                break;
            case (int) UserResultCode.ACTION_RET_SWICHACCOUNT_FAIL:
                Logger.Log("kAccountSwitchFail");
                ILScriptManager.Instance().TriggerHandler(UIEventDefineSDK.AccountSwitchFail, info);
                break;
            // msg carries up to six 'name:value' fields separated by four backquotes. In order
            // they are device id, channel, IMEI id, info, login channel and, optionally, phone
            // number. Splitting with StringSplitOptions.None keeps empty fields, so each field
            // stays at its position.
            case (int) UserResultCode.ACTION_RET_GETDEVICEDANDCHANNELID:
                string[] splitDch = {"````"};
                string[] dchNode = info.Split(splitDch, StringSplitOptions.None);
                Logger.Log("GetDeviceAndChannelId:" + info + "," + dchNode.Length);
                try
                {
                    if (dchNode.Length >= 5)
                    {
                        DeviceUtil.deviceId = dchNode[0].Split(':')[1];
                        DeviceUtil.channel = dchNode[1].Split(':')[1];
                        DeviceUtil.imeiId = dchNode[2].Split(':')[1];
                        DeviceUtil.info = dchNode[3].Split(':')[1];
                        DeviceUtil.loginChannel = dchNode[4].Split(':')[1];

                        // A sixth field is read only when there are exactly six; with seven or
                        // more it is skipped. The value is lower-cased, and when it is empty or
                        // the text 'null', phoneNum keeps whatever it held before.
                        if (dchNode.Length == 6)
                        {
                            string phoneNumber = dchNode[5].Split(':')[1].ToLower();
                            if (!string.IsNullOrEmpty(phoneNumber) && !phoneNumber.Equals("null"))
                            {
                                DeviceUtil.phoneNum = phoneNumber;
                            }
                        }


                        Logger.Log(" DeviceUtil.deviceId:" + DeviceUtil.deviceId 
                                                           + "  DeviceUtil.channel:" + DeviceUtil.channel 
                                                           + "  DeviceUtil.imeiId:" + DeviceUtil.imeiId 
                                                           + "  DeviceUtil.info:" + DeviceUtil.info 
                                                           + "  DeviceUtil.loginChannel:" + DeviceUtil.loginChannel
                                                           + "  DeviceUtil.phoneNum:" + DeviceUtil.phoneNum);
                    }
                }
                catch (Exception e)
                {
                    // Fields assigned before the throwing one have already been written at this
                    // point. ResetToDefault is called for any such failure, and the exception is
                    // logged rather than passed on.
                    DeviceUtil.ResetToDefault();
                    Debug.LogError("UserExternalCall() => Error!!! : " + e);
                }
                break;
            // Encryption and decryption results are accepted and ignored.
            case (int) UserResultCode.ACTION_RET_ENCRTPTNERPARAMS:
                break;
            case (int) UserResultCode.ACTION_RET_DECRYPTNETPARAMS:
                break;
            // msg must be 'name:value' with a long value; for example 'free:524288' stores 524288.
            // The size is written before checkFreeSizeComplite is set, so code that waits on the
            // flag sees the new size. A bad value throws and leaves the flag unset.
            case (int) UserResultCode.ACTION_RET_GETSDCARDFREESPACE:
                string[] splitFree = info.Split(':');
                long freeSize = long.Parse(splitFree[1]);
                UpdateUtil.freeSize = freeSize;
                UpdateUtil.checkFreeSizeComplite = true;
                break;
            // Version data is four comma-separated 'name:value' fields read by position: version
            // number (int), version name, description and size (long). For
            // 'v:12,n:1.2,d:fix,s:2048', version becomes 12 and size 2048. Any other field count,
            // such as a description containing a comma, leaves the previous values, yet updateStep
            // still moves to forceUpdateCheck.
            case (int) UserResultCode.ACTION_RET_NEEDUPDATE:
                string[] splitVersion = info.Split(',');
                Logger.Log("versionInfo:" + info);
                if (splitVersion.Length == 4)
                {
                    UpdateUtil.version = int.Parse(splitVersion[0].Split(':')[1]);
                    UpdateUtil.versionName = splitVersion[1].Split(':')[1];
                    UpdateUtil.description = splitVersion[2].Split(':')[1];
                    UpdateUtil.size = long.Parse(splitVersion[3].Split(':')[1]);
                }
                UpdateUtil.updateStep = UpdateStep.forceUpdateCheck;
                break;
            // msg is split on single backquotes and used only when there are exactly three pieces.
            // The first is ignored, the second becomes the description and the third the download
            // URL. updateStep becomes forceUpdate for any count, and earlier values are kept when
            // the count differs.
            case (int) UserResultCode.ACTION_RET_IOS_NEEDUPDATE:
                string[] splitNeedUpdateInfo = info.Split('`');
                Logger.Log("needUpdateInfo:" + info);
                if (splitNeedUpdateInfo.Length == 3)
                {
                    UpdateUtil.description = splitNeedUpdateInfo[1];
                    UpdateUtil.downloadUrl = splitNeedUpdateInfo[2];
                }
                UpdateUtil.updateStep = UpdateStep.forceUpdate;
                break;
            // The value after the first colon must be an int; for example 'p:45' sets progress to
            // 45. A msg without a colon already throws IndexOutOfRangeException in the log line.
            case (int) UserResultCode.ACTION_RET_DOWNLOADPROGRESS:
                string[] splitprogress = info.Split(':');
                Logger.Log("progress:"+splitprogress[1]);
                UpdateUtil.progress = int.Parse(splitprogress[1]);
                break;
            // No forced upgrade is needed, so the hot update is started directly.
            case (int) UserResultCode.ACTION_RET_WITHOUTFORCEUPGRADE:
                UpdateManager.getInstance().StartHotUpdate();
                break;
            case (int) UserResultCode.ACTION_RET_FORCE_UPGRADE_NO_PERMISSION:
                ILScriptManager.Instance().TriggerHandler(UIEventDefineSDK.forceUpgradeNoPermission, info);
                break;
            // Download outcomes are reported through the numeric updateStage, 4 on failure and 3
            // on completion; msg is not read.
            case (int) UserResultCode.ACTION_RET_DOWNLOADFAIL:
                UpdateUtil.updateStage = 4;
                break;
            case (int) UserResultCode.ACTION_RET_DOWNLOADCOMPLETE:
                UpdateUtil.updateStage = 3;
                break;
            // Feedback and notification codes forward msg unchanged to their own events.
            case (int) UserResultCode.ACTION_RET_FEEDBACK_NEWREPLY:
            {
                Logger.Log("UserExternalCall ACTION_RET_FEEDBACK_NEWREPLY: " + info);
                ILScriptManager.Instance().TriggerHandler(UIEventDefineSDK.OnFeedBackNewReply, info);
                break;
            }
            case (int) UserResultCode.ACTION_RET_TONGZHI_TOUCHUAN:
            {
                ILScriptManager.Instance().TriggerHandler(UIEventDefineSDK.TongZhiTouChuan, info);
                break;
            }
            case (int) UserResultCode.ACTION_RET_TONGZHI_CLICK:
            {
                ILScriptManager.Instance().TriggerHandler(UIEventDefineSDK.TongZhiClick, info);
                break;
            }
            // Only the first comma-separated field decides. Exactly '0' raises PayFinish with an
            // empty string; anything else, including an empty msg, raises PayFail with the whole
            // msg. So '0,abc' succeeds and '1,abc' fails.
            case (int) UserResultCode.ACTION_RET_PAY_RESOULT:
            {
                string[] splitPayInfo = info.Split(','); // 0：支付成功
                if (splitPayInfo[0] == "0")
                {
                    ILScriptManager.Instance().TriggerHandler(UIEventDefineSDK.PayFinish, string.Empty);
                }
                else
                {
                    ILScriptManager.Instance().TriggerHandler(UIEventDefineSDK.PayFail, info);
                }
                break;                
            }           
            // Each ad, cash and share code below is logged and mapped to one event carrying msg
            // unchanged.
            case (int)UserResultCode.ACTION_RET_AD_REWARD:
            {
                Logger.Log("AD_REWARD : " + info);
                ILScriptManager.Instance().TriggerHandler(UIEventDefineSDK.AdReward, info);
                break;
            }
            case (int)UserResultCode.ACTION_RET_AD_COMPLETION:
            {
                Logger.Log("AD_COMPLETION : " + info);
                ILScriptManager.Instance().TriggerHandler(UIEventDefineSDK.AdComplate, info);
                break;
            }
            case (int)UserResultCode.ACTION_RET_AD_LOAD:
            {
                Logger.Log("AD_LOAD : " + info);
                ILScriptManager.Instance().TriggerHandler(UIEventDefineSDK.AdLoad, info);
                break;
            }
            case (int)UserResultCode.ACTION_RET_AD_SHOW:
            {
                Logger.Log("AD_SHOW : " + info);
                ILScriptManager.Instance().TriggerHandler(UIEventDefineSDK.AdShow, info);
                break;
            }
            case (int)UserResultCode.ACTION_RET_AD_CLICK:
            {
                Logger.Log("AD_CLICK : " + info);
                ILScriptManager.Instance().TriggerHandler(UIEventDefineSDK.AdClick, info);
                break;
            }
            case (int)UserResultCode.ACTION_RET_AD_CLOSE:
            {
                Logger.Log("AD_CLOSE : " + info);
                ILScriptManager.Instance().TriggerHandler(UIEventDefineSDK.AdClose, info);
                break;
            }
            case (int)UserResultCode.ACTION_RET_CASH_SUCCESS:
            {
                Logger.Log("CASH_SUCCESS : " + info);
                ILScriptManager.Instance().TriggerHandler(UIEventDefineSDK.cashSuccess, info);
                break;
            }
            case (int)UserResultCode.ACTION_RET_CASH_FAILURE:
            {
                Logger.Log("CASH_FAILURE : " + info);
                ILScriptManager.Instance().TriggerHandler(UIEventDefineSDK.cashFailure, info);
                break;
            }
            case (int)UserResultCode.ACTION_RET_CASH_CANCEL:
            {
                Logger.Log("CASH_CANCEL : " + info);
                ILScriptManager.Instance().TriggerHandler(UIEventDefineSDK.cashCancel, info);
                break;
            }
            case (int) UserResultCode.ACTION_RET_SHARE_SUCCESS: // 分享回调
            {
                Logger.Log("分享回调成功" + info);
                ILScriptManager.Instance().TriggerHandler(UIEventDefineSDK.ShareSuccess, info);
                break;
            }
            case (int) UserResultCode.ACTION_RET_SHARE_FAIL: // 分享回调
            {
                Logger.Log("分享回调失败" + info);
                ILScriptManager.Instance().TriggerHandler(UIEventDefineSDK.ShareFail, info);
                break;
            }
            // Only the text before the first comma is forwarded, and with no comma the whole msg
            // is; for example 'id1,more' sends 'id1'.
            case (int) UserResultCode.ACTION_RET_HAS_INCOMPLATEORDER: 
            {
                string[] subInfo = info.Split(',');
                ILScriptManager.Instance().TriggerHandler(UIEventDefineSDK.SyncIncompleteOrders,subInfo[0]);
                break;
            }
            case (int) UserResultCode.ACTION_RET_WXMINIPROGRAM_SUCCESS:
            {
                Logger.LogError("=========微信小程序分享回调 : " + info);
                ILScriptManager.Instance().TriggerHandler(UIEventDefineSDK.ShareWXMiniProgramSuccess, info);
                break;
            }
            case (int) UserResultCode.ACTION_RET_WXMINIPROGRAM_FAIL:
            {
                Logger.LogError("=========微信小程序分享回调 : " + info);
                ILScriptManager.Instance().TriggerHandler(UIEventDefineSDK.ShareWXMiniProgramFail, info);
                break;
            }
            // Prepare-pay and save-to-album results likewise log and forward msg unchanged.
            case (int) UserResultCode.ACTION_RET_PREPARE_PAY_SUCCESS:
            {
                Logger.Log("=========prepare pay ACTION_RET_PREPARE_PAY_SUCCESS 回调 : " + info);
                ILScriptManager.Instance().TriggerHandler(UIEventDefineSDK.PreparePaySuccess,info);
                break;
            }
            
            case (int) UserResultCode.ACTION_RET_PREPARE_PAY_FAIL:
            {
                Logger.Log("=========prepare pay ACTION_RET_PREPARE_PAY_FAIL 回调 : " + info);
                ILScriptManager.Instance().TriggerHandler(UIEventDefineSDK.PreparePayFail,info);
                break;
            }
            
            case (int) UserResultCode.ACTION_RET_SAVE_TO_ALBUM_SUCCESS:
            {
                Logger.Log("=========ACTION_RET_SAVE_TO_ALBUM_SUCCESS回调 : " + info);
                ILScriptManager.Instance().TriggerHandler(UIEventDefineSDK.SaveImageToAlbumSuccess,info);
                break;
            }
            
            case (int) UserResultCode.ACTION_RET_SAVE_TO_ALBUM_FAIL:
            {
                Logger.Log("=========ACTION_RET_SAVE_TO_ALBUM_FAIL回调 : " + info);
                ILScriptManager.Instance().TriggerHandler(UIEventDefineSDK.SaveImageToAlbumFail,info);
                break;
            }
                
        }
    }
}
