namespace GameScript.Sdk
{
    /// <summary>
    /// The SDK results the host hands to the script's EventManager; the script receives the value
    /// as an int.
    /// </summary>
    public enum UIEventDefineSDK
    {
        SDKLoginSuccess = 1,
        SDKLoginFail,
        LogOffSuccess,
        LogOffFail,
        AccountSwitchSuccess,
        AccountSwitchFail,
        PreparePaySuccess,
        PreparePayFail,
        PayFinish,
        PayFail,
        SyncIncompleteOrders,
        AdLoad,
        AdShow,
        AdClick,
        AdReward,
        AdComplate,
        AdClose,
        cashSuccess,
        cashFailure,
        cashCancel,
        ShareSuccess,
        ShareFail,
        ShareWXMiniProgramSuccess,
        ShareWXMiniProgramFail,
        SaveImageToAlbumSuccess,
        SaveImageToAlbumFail,
        forceUpgradeNoPermission,
        OnFeedBackNewReply,
        TongZhiTouChuan,
        TongZhiClick,
    }
}
