using UnityEngine;

/// <summary>
/// Gives the SDK bridge of the platform the game runs on: Android, iPhone, or the Windows bridge
/// everywhere else (editor and desktop).
/// </summary>
public static class PluginUserBridge
{
    private static PluginUserBridgeInterface bridge;

    public static PluginUserBridgeInterface Instance()
    {
        if (bridge == null)
        {
            switch (Application.platform)
            {
                case RuntimePlatform.Android:
                    bridge = new PluginUserBridgeAndroid();
                    break;
                case RuntimePlatform.IPhonePlayer:
                    bridge = new PluginUserBridgeIos();
                    break;
                default:
                    bridge = new PluginUserBridgeWindows();
                    break;
            }
        }
        return bridge;
    }
}
