/// <summary>
/// Holds process-wide device and channel strings as mutable statics. ResetToDefault writes every
/// field back to the value its initializer gives.
/// </summary>
public class DeviceUtil
{
    public static string loginChannel = "ks";
    public static string channel = "ks";
    public static string deviceId = "y";
    public static string imeiId = "imei";
    public static string info = "info";
    public static string phoneNum = "00000000000";

    public static void ResetToDefault()
    {        
        channel = "ks";        
        loginChannel = "ks";
        deviceId = "y";
        imeiId = "imei";
        info = "info";
        phoneNum = "00000000000";        
    }
}
