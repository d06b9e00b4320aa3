using UnityEngine;

public enum PluginType
{
    /// <summary>
    /// User is explicitly 1, so a PluginType left at its default of 0 matches no member.
    /// </summary>
    User = 1,
}
 
public interface PluginIResult
{
    ///已废弃
    void initFail();
    /// <summary>
    /// 初始化结果
    /// </summary>
    void LoginSuccess(string result);
    /// <summary>
    /// 公共返回
    /// </summary>
    void returnToMain();
    /// <summary>
    /// 退出
    /// </summary>
    void exitApp();
    /// <summary>
    /// 支付成功
    /// </summary>
    void purchaseSucess(string serverOrderID);
    /// <summary>
    /// 支付失败
    /// </summary>
    void purchaseFailed(string serverOrderID);
    /// <summary>
    /// 取消支付
    /// </summary>
    void purchaseCannel(string serverOrderID);
    ///用来给运营需求实现，对游戏数据有依赖性的特殊接口
    void callBack(string result);
}
