/*
 * After each shadow pass of m_Light, copies its shadow map as raw depth into a 1024×1024 texture.
 * The camera then outputs that copy instead of the scene image.
 */
using UnityEngine;
using UnityEngine.Rendering;

[RequireComponent(typeof(Camera))]
public class RawShadowmapDepth : MonoBehaviour
{
	public Light m_Light;

	RenderTexture m_ShadowmapCopy;
	CommandBuffer buf;

	void Start()
	{
		var shadowmap = new RenderTargetIdentifier(BuiltinRenderTextureType.CurrentActive); 
		m_ShadowmapCopy = new RenderTexture(1024, 1024, 0); 
		buf = new CommandBuffer();
		buf.SetShadowSamplingMode(shadowmap, ShadowSamplingMode.RawDepth); 
		buf.Blit(shadowmap, new RenderTargetIdentifier(m_ShadowmapCopy));
		m_Light.AddCommandBuffer(LightEvent.AfterShadowMap, buf);
    }

    private void OnRenderImage(RenderTexture src, RenderTexture dest)
    {
        // The main camera's viewport is narrowed to the lower-left quarter during the blit and
        // restored to full afterwards.
        Camera.main.rect = new Rect(0, 0, 0.5f, 0.5f);
		Graphics.Blit(m_ShadowmapCopy, dest); 
        Camera.main.rect = new Rect(0, 0, 1f, 1f);
    }

    void OnDestroy()
    {
        // Start may not have run yet.
        if (buf != null)
        {
            m_Light.RemoveCommandBuffer(LightEvent.AfterShadowMap, buf);
            m_ShadowmapCopy.Release();
        }
    }
}
