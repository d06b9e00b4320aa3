/*
 * Replaces Image's stencil material so that, when nested under masks, the image draws only where
 * the stencil does not match its mask depth, which is the opposite of the usual inside-the-mask
 * test. The stencil depth is recomputed only when flagged. An image carrying its own active Mask
 * keeps the base material.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;


public class HolyImage : Image
{
    public override Material GetModifiedMaterial(Material baseMaterial)
    {
        var toUse = baseMaterial;
        if (m_ShouldRecalculateStencil)
        {
            var rootCanvas = MaskUtilities.FindRootSortOverrideCanvas(transform);
            // A non-maskable image gets depth 0, which skips the stencil swap below.
            m_StencilValue = maskable ? MaskUtilities.GetStencilDepth(transform, rootCanvas) : 0;
            m_ShouldRecalculateStencil = false;
        }

        // Modification for replacement UI shaders
        var maskComponent = GetComponent<Mask>();
        if (m_StencilValue > 0)
        {
            if (maskComponent == null || !maskComponent.IsActive())
            {
                // With depth 2 the reference and read mask are both (1<<2)-1 = 3. Using NotEqual
                // lets pixels pass only where the stencil is not 3, that is, outside the area the
                // enclosing masks cover.
                var maskMat = StencilMaterial.Add(toUse, (1 << m_StencilValue) - 1,
                    StencilOp.Keep, CompareFunction.NotEqual, ColorWriteMask.All, (1 << m_StencilValue) - 1, 0);
                // The previous pooled stencil material is released before it is replaced, so
                // repeated rebuilds do not pile up references.
                StencilMaterial.Remove(m_MaskMaterial);
                m_MaskMaterial = maskMat;
                toUse = m_MaskMaterial;
            }
        }
        // Modification for replacement UI shaders (end)
        return toUse;
    }
}
