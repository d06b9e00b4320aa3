using UnityEngine;
using glacier;

/// <summary>
/// Sits on the scene's main light and switches its shadows between Unity's own and the custom
/// shadow map (ShadowMapCreate).
/// </summary>
public class GameLightShadow : MonoBehaviour
{
    public Light mainLight;

    void Awake()
    {
        if (mainLight == null)
        {
            mainLight = GetComponent<Light>();
        }
    }

    /// <summary>
    /// Drops the custom shadow map and turns the light's own shadows off.
    /// </summary>
    public void ResetShadowMode()
    {
        ShadowManager.getInstance().Stop();
        mainLight.shadows = LightShadows.None;
    }

    /// <summary>
    /// Starts the custom shadow map on the main light.
    /// </summary>
    public void init()
    {
        ShadowManager.getInstance().SetMainLight(mainLight);
        ShadowManager.getInstance().Startup();
    }
}
