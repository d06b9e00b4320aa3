using System.IO;
using UnityEngine;
using glacier.Download;

/// <summary>
/// Where packaged and updated resources live.
/// </summary>
public static class PathUtil
{
    /// <summary>
    /// StreamingAssets with a trailing slash, ready for "AssetBundles/" to be appended.
    /// </summary>
    public static string StreamingAssetPath()
    {
        return Application.streamingAssetsPath + "/";
    }

    /// <summary>
    /// The bundle folder of this platform, with a trailing slash.
    /// </summary>
    public static string GetPlatformFolder()
    {
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                return "Android/";
            case RuntimePlatform.IPhonePlayer:
                return "iOS/";
            default:
                return "Windows/";
        }
    }

    /// <summary>
    /// The file of that name in the update folder, or string.Empty when the update did not bring it.
    /// </summary>
    public static string getUpdatePath(string name)
    {
        string path = Application.persistentDataPath + DownloadConst.UPDATE_DIR + name;
        return File.Exists(path) ? path : string.Empty;
    }
}
