using UnityEngine;

/// <summary>
/// Gives the SDK bridge of the platform the game runs on: Android, iPhone, or the Windows bridge
/// everywhere else (editor and desktop).
/// </summary>
public static class PluginUserBridge
{
    private static PluginUserBridgeInterface bridge;
    private static RuntimePlatform bridgePlatform;

    public static PluginUserBridgeInterface Instance()
    {
        if (bridge == null || bridgePlatform != Application.platform)
        {
            bridgePlatform = Application.platform;
            switch (bridgePlatform)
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
