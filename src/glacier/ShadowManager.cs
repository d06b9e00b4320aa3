/*
 * Lazily created singleton managing shadows for one main light. SetMainLight must come first;
 * Startup removes any existing ShadowMapCreate, then, for a directional light with the depth
 * shader found, adds a cast-shadow ShadowMapCreate with fixed settings that SetShadowCenterPos
 * keeps pointed at a position. SetShadowMode switches the light's GameLightShadow between Unity
 * soft shadows and its custom path, while Stop and DisposeData tear down and drop references.
 */
using UnityEngine;

namespace glacier
{
    public class ShadowManager
    {
        public enum ShadowMode
        {
            Unity_Interal,
            Custom_PCSS,
        }

        private Light mainLight; 
        private ShadowMapCreate smc;
        private ShadowMapCreate cast_smc;
        private GameLightShadow shadow;
        private GameObject DebugUI;
        private bool showDebugUI = true;
        private static ShadowManager _instance = null;
        public ShadowManager()
        {

        }

        public static ShadowManager getInstance()
        {
            if (_instance == null)
            {
                _instance = new ShadowManager();
            }
            return _instance;
        }

        public void SetMainLight(Light lit)
        {
            mainLight = lit;
            // shadow is null when the light has no GameLightShadow, and SetShadowMode then cannot
            // run.
            shadow = lit.GetComponent<GameLightShadow>();
        }

        public void Startup()
        {
            // Clearing first keeps repeated calls from stacking components; Object.Destroy is
            // deferred to the end of the frame, so the old component's OnDestroy runs after the
            // new one is added.
            Stop();

			if (mainLight == null || mainLight.type != LightType.Directional)
				return;
			
            var depthShader = Shader.Find("EdenShader/Shadow/ShadowDepthCreate");
            if (depthShader == null)
            {
                Logger.LogError("渲染阴影深度图的shader文件没有加载!!!");
                return;
            }
            // Every setting is written before Init, because Init reads shadowMode and
            // shadowMapSize to create and assign the texture.
            cast_smc = mainLight.gameObject.AddComponent<ShadowMapCreate>();
            cast_smc.shadowMode = ShadowMapCreate.ShadowMode.CastShadow;
            cast_smc.depthCreateShader = depthShader;
            cast_smc.dirLight = mainLight;
            cast_smc.shadowMapSize = 512;
            cast_smc.shadowStrength = 0.4f;
            cast_smc.shadowRange = 10f;
            cast_smc.shadowBias = 0.002f;
            cast_smc.Init();
        }

        public void Stop()
        {
            if(mainLight != null)
            {
                // GetComponent returns a single ShadowMapCreate, so one is removed per call.
                ShadowMapCreate existSmc = mainLight.gameObject.GetComponent<ShadowMapCreate>();
                if(existSmc != null)
                {
                    GameObject.Destroy(existSmc);
                }
            }

            DisposeData();
        }

        public void ClearLightMap()
        {
            LightmapSettings.lightmaps = null;
        }

        public void SetShadowMode(ShadowMode mode)
        {
            // Both modes reset the GameLightShadow state and switch the light to soft shadows;
            // Custom_PCSS also calls init.
            switch(mode)
            {
                case ShadowMode.Unity_Interal:
                    shadow.ResetShadowMode();
                    shadow.mainLight.shadows = LightShadows.Soft;
                    break;
                case ShadowMode.Custom_PCSS:
                    shadow.ResetShadowMode();
                    shadow.mainLight.shadows = LightShadows.Soft;
                    shadow.init();
                    break;
            }
        }

        public void SetShadowCenterPos(Vector3 pos)
        {
            // Unity's bool check is false before Startup, after DisposeData, or once the component
            // is destroyed, so the call is skipped then.
            if (cast_smc)
            {
                cast_smc.SetCenterPosition(pos);
            }
        }

        /// <summary>
        /// Only drops references; destroying the component is left to Stop.
        /// </summary>
        public void DisposeData()
        {
            smc = null;
            cast_smc = null;

            DebugUI = null;
        }
    }
}
