using System.IO;
using UnityEngine;

/// <summary>
/// State of the client update shared by PluginMono (the SDK's answers), UpdateManager and the
/// loading panels. updateStage drives the forced client update: 1 ask, 2 downloading,
/// 3 downloaded, 4 failed, 5 done.
/// </summary>
public static class UpdateUtil
{
    public static long freeSize;
    public static bool checkFreeSizeComplite;
    public static int version;
    public static string versionName;
    public static string description;
    public static long size;
    public static UpdateStep updateStep;
    public static string downloadUrl;
    public static int progress;
    public static int updateStage;

    /// <summary>
    /// Free bytes on the drive that holds persistentDataPath, for platforms whose SDK does not
    /// report it.
    /// </summary>
    public static long GetDriveFreeSize()
    {
        try
        {
            string root = Path.GetPathRoot(Path.GetFullPath(Application.persistentDataPath));
            return new DriveInfo(root).AvailableFreeSpace;
        }
        catch (System.Exception e)
        {
            Logger.LogError("UpdateUtil.GetDriveFreeSize: " + e.Message);
            return 0;
        }
    }
}
