/*
 * Sets a 60 fps frame-rate target and four-bone skin weighting on wake, and forwards quit and
 * pause events to ILScriptManager, closing its database and socket on quit.
 */
using UnityEngine;

/// <summary>
/// default game setting category
/// </summary>
public class DefaultSetting : MonoBehaviour
{
    public static string FakeStr = "0";

    // Use this for initialization
    void Awake()
    {
        Application.targetFrameRate = 60;
        QualitySettings.blendWeights = BlendWeights.FourBones;
    }

    void OnApplicationQuit()
    {
        ILScriptManager.Instance().CloseDB();
        ILScriptManager.Instance().CloseSocket();
    }

    void OnApplicationPause(bool isPause)
    {
        ILScriptManager.Instance().OnApplicationPause(isPause);
    }
}
