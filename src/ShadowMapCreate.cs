/*
 * Renders a shadow map of characters from the light's point of view and publishes it to shaders as
 * global values. Init creates a child orthographic camera that draws only two character layers
 * with a replacement shader into a square temporary texture. Each LateUpdate puts that camera
 * behind the point given to SetCenterPosition, sizes its box to fit a square of side shadowRange
 * around that point, and sets the texture, matrices, bias and strength. The mode picked before
 * Init selects the self-shadow or cast-shadow texture and global names, and OnDestroy releases
 * that texture and the camera object.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;

public class ShadowMapCreate :MonoBehaviour
{
    public Light dirLight;
    public int shadowMapSize = 1024;
    [Range(-0.1f,0.1f)]
    public float shadowBias;
    [Range(0.0f, 1.0f)]
    public float shadowStrength;
    /// <summary>
    /// Side length of the square around centerPosition, in the XZ plane, that the camera covers;
    /// read only when the corners are first built.
    /// </summary>
    public float shadowRange = 10f;
    public Shader depthCreateShader;


    private Camera shadowCamera;
    public RenderTexture shadowMapTexture;
    public RenderTexture castShadowMapTexture;

    public enum ShadowMode
    {
        SelfShadow,
        CastShadow,
    }
    /// <summary>
    /// Corners of that square as offsets from centerPosition, built once and reused, so later
    /// changes to shadowRange have no effect.
    /// </summary>
    private List<Vector3> cornerList;
    /// <summary>
    /// Point the shadow area follows; stays at the world origin until SetCenterPosition is called.
    /// </summary>
    private Vector3 centerPosition;
    /// <summary>
    /// Set this before Init and leave it unchanged: Init, LateUpdate and OnDestroy each branch on
    /// it and must pick the same texture.
    /// </summary>
    public ShadowMode shadowMode = ShadowMode.SelfShadow;

    private GameObject cameraObj;
    /// <summary>
    /// Must run before the first LateUpdate, which uses shadowCamera.
    /// </summary>
    public void Init()
    {
        cameraObj = new GameObject("ShadowCamera");
        cameraObj.transform.parent = transform;
        shadowCamera = cameraObj.AddComponent<Camera>();
        shadowCamera.clearFlags = CameraClearFlags.SolidColor;
        shadowCamera.backgroundColor = Color.white;
        shadowCamera.orthographic = true;
        shadowCamera.useOcclusionCulling = false;
        shadowCamera.allowMSAA = false;
        shadowCamera.allowHDR = false;
        shadowCamera.enabled = false;
        shadowCamera.depthTextureMode = DepthTextureMode.None;
        // Only objects on these two layers are drawn into the map, so other scenery puts nothing
        // into it.
        shadowCamera.cullingMask = (1 << LayerConfig.LAYER_ENEMY) | (1 << LayerConfig.LAYER_TEAMMATE);
        shadowCamera.enabled = true;
        if (shadowMode == ShadowMode.SelfShadow)
        {
            shadowMapTexture = CreateRenderTexture();
            shadowCamera.targetTexture = shadowMapTexture;
        }
        else
        {
            castShadowMapTexture = CreateRenderTexture();
            shadowCamera.targetTexture = castShadowMapTexture;
        }
        // Each object is drawn with the subshader of depthCreateShader whose RenderType tag
        // matches its own; objects with no match are not drawn.
        shadowCamera.SetReplacementShader(depthCreateShader, "RenderType");
    }

    public void SetCenterPosition(Vector3 pos)
    {
        centerPosition = pos;
    }

    Color GetBackGroundColor()
    {
        return new Color(1, 1, 1, 1);// 透心凉 心飞扬
    }

    RenderTexture CreateRenderTexture()
    {
        // Square temporary texture with a 16-bit depth buffer; point filtering keeps stored values
        // from being blended between texels, and it has to go back through ReleaseTemporary.
        RenderTexture shadowMapTexture = RenderTexture.GetTemporary(shadowMapSize, shadowMapSize, 16, RenderTextureFormat.ARGB32);
        shadowMapTexture.name = "ShadowTexture_" + shadowMapTexture.GetInstanceID();
        shadowMapTexture.filterMode = FilterMode.Point;
        return shadowMapTexture;
    }

    void UpdateCameraProjecterMatrix()
    {
        // Bounds start far outside any expected range so the first corner replaces both.
        var max = -Vector3.one * 500000f;
        var min = Vector3.one * 500000f;
        if (cornerList == null)
        {
            cornerList = new List<Vector3>();
            cornerList.Add(new Vector3(shadowRange * 0.5f, 0, shadowRange * 0.5f));
            cornerList.Add(new Vector3(-shadowRange * 0.5f, 0, shadowRange * 0.5f));
            cornerList.Add(new Vector3(shadowRange * 0.5f, 0, -shadowRange * 0.5f));
            cornerList.Add(new Vector3(-shadowRange * 0.5f, 0, -shadowRange * 0.5f));
        }
        for (int i = 0; i < cornerList.Count; i++)
        {
            // Corner moved into the shadow camera's view space, where x and y span the image and z
            // is depth along the view.
            var pointShadowSpace = shadowCamera.worldToCameraMatrix.MultiplyPoint3x4(centerPosition + cornerList[i]);
            if (pointShadowSpace.x > max.x)
            {
                max.x = pointShadowSpace.x;
            }
            if (pointShadowSpace.y > max.y)
            {
                max.y = pointShadowSpace.y;
            }
            if (pointShadowSpace.z > max.z)
            {
                max.z = pointShadowSpace.z;
            }

            if (pointShadowSpace.x < min.x)
            {
                min.x = pointShadowSpace.x;
            }
            if (pointShadowSpace.y < min.y)
            {
                min.y = pointShadowSpace.y;
            }
            if (pointShadowSpace.z < min.z)
            {
                min.z = pointShadowSpace.z;
            }

            var size = max - min;
            // A box whose squared size is under 4 is widened to 2 on every axis, giving a range of
            // about 2.83 and an orthographic size of about 2.02.
            if (size.sqrMagnitude < 4)
            {
                size = Vector3.one * 2;
            }
            var sizenoz = size;
            sizenoz.z = 0;
            // Diagonal of the x-y extent: a 10 by 10 footprint gives about 14.14, which divided by
            // 1.4 sets a half-height of about 10.1.
            var range = sizenoz.magnitude;
            shadowCamera.orthographicSize = range / 1.4f;
            // Far plane spans the corners' depth range plus 120 units.
            shadowCamera.farClipPlane = Mathf.Abs(size.z) + 120;
        }
    }
    void LateUpdate()
    {
        //这里这样写有个问题,如果直射光是非正交应该也要渲染剩下的一点点，要不然Camera的背后或者边缘会没有阴影，因为阴影的渲染是有丢失的
        ////见Image/阴影随想/手机拍.JPG
        ////至于为什么边缘没有阴影，是因为正交相机的时候，farclipPlane和相机是有距离的，
        ////farClipPlane=相机位置+z 所以相机边缘是没有的，这种情况Z近似1米范围内是摄像机的边缘，绿圈影响范围，是camrea的边界，想要这三米范围内有阴影就要微调摄像机的角度，让farClipPlane盖住这个范围
        ////然而我们的策划需要还原主角爽的画面，所以这个偏移量没有办法减少，可以通过滤镜等手法绕过去
        if (shadowMode == ShadowMode.SelfShadow)
        {
            // The camera sits 5 units back from the center along this object's forward and copies
            // its rotation, so when attached to the light, as ShadowManager does, it looks along
            // the light.
            shadowCamera.transform.position = centerPosition - transform.forward * 5;
        }
        else
        {
            //这里之所以要把farClip设的比较大是因为 如果有Camera在角色背后，角色会影响到角色背后的camera，这个时候Camera渲染的是一副灰度图，会往前面覆盖一层黑
            shadowCamera.transform.position = centerPosition - transform.forward * 5;
        }
        shadowCamera.transform.rotation = transform.rotation;
        // Runs after the camera is placed, because the corners are projected through its current
        // view matrix.
        UpdateCameraProjecterMatrix();

        //计算VP矩阵
        var VP = shadowCamera.projectionMatrix * shadowCamera.worldToCameraMatrix;
        //设置给shader。 这里设置的是全局tag，方便管理，如果有特殊需求可以单独设置
        Shader.SetGlobalFloat("_ShadowBias", shadowBias);
        Shader.SetGlobalFloat("_ShadowStrength", shadowStrength);
        // The two modes write to separate global names, so one instance of each can feed shaders
        // at once; 1/far scales view depth, and a far plane of 122 gives about 0.0082.
        if (shadowMode == ShadowMode.SelfShadow)
        {
            Shader.SetGlobalTexture("_ShadowTex", shadowMapTexture);
            Shader.SetGlobalMatrix("_ShadowMatrixVP", VP);
            Shader.SetGlobalMatrix("_ShadowMatrixV", shadowCamera.worldToCameraMatrix);
            Shader.SetGlobalFloat("_FarPlaneScale", 1.0f/shadowCamera.farClipPlane);
        }
        else
        {
            Shader.SetGlobalTexture("_CastShadowTex", castShadowMapTexture);
            Shader.SetGlobalMatrix("_CastShadowMatrixVP", VP);
            Shader.SetGlobalMatrix("_CastShadowMatrixV", shadowCamera.worldToCameraMatrix); 
            Shader.SetGlobalFloat("_CastFarPlaneScale", 1.0f/shadowCamera.farClipPlane);
        }
        // Shared by both modes, so whichever instance runs last sets it.
        Shader.SetGlobalFloat("_ShadowTextureSize", shadowMapSize);
    }

    void OnDestroy()
    {
        // Releases only the texture Init created for the current mode, then destroys the camera
        // object.
        if (shadowMode == ShadowMode.SelfShadow)
        {
            RenderTexture.ReleaseTemporary(shadowMapTexture);
        }
        else
        {
            RenderTexture.ReleaseTemporary(castShadowMapTexture);
        }
        Destroy(cameraObj);
    }
}
