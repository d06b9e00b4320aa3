/*
 * Draws an outline by enlarging every triangle of the graphic's mesh and giving the shader the
 * triangle's original UV rectangle. The component creates its own material with one of two shaders
 * chosen by OutlineWidth, makes sure the canvas passes TexCoord1 and TexCoord2, and pushes colour
 * and width to the material before dirtying the vertices. ModifyMesh then pushes each vertex
 * outward and extends its UV to match. It also stores the original UV min in uv1 and the max in
 * uv2, so the shader can tell the pixels outside the sprite.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIOutLineEX : BaseMeshEffect
{
    public Color OutlineColor = Color.white;

    [Range(0, 12)]
    public int OutlineWidth = 0;

    /// <summary>
    /// A single buffer shared by all instances; each ModifyMesh call fills it from the VertexHelper
    /// and writes it back before returning.
    /// </summary>
    private static List<UIVertex> m_VertexList = new List<UIVertex>();
    /// <summary>
    /// Marks graphic.material as an instance made here, so only that instance is destroyed on
    /// teardown and later shader changes reuse it rather than allocating again.
    /// </summary>
    private bool hasNewMaterial = false;

    /// <summary>
    /// Each shader is looked up by name once and then shared by all instances.
    /// </summary>
    static Shader simpleShader = null;
    static Shader exShader = null;

    private static readonly int Pro_OutlineColor = Shader.PropertyToID("_OutlineColor");
    private static readonly int Pro_OutlineWidth = Shader.PropertyToID("_OutlineWidth");

    protected override void Start()
    {
        base.Start();
        CheckShader();
        ResetCanvasAdditionalShaderChannels();
        _Refresh();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        if (hasNewMaterial)
        {
            Destroy(graphic.material);
        }
    }

    void ResetCanvasAdditionalShaderChannels()
    {
        if (graphic.canvas == null)
        {
            return;
        }
        // The original channel flags are read once; each required channel that is missing is ORed
        // in, because the canvas drops uv1 and uv2 unless these channels are enabled.
        var additionalShaderChannels = graphic.canvas.additionalShaderChannels;
        var requiredCanvasShaderChannels = AdditionalCanvasShaderChannels.TexCoord1;
        if ((additionalShaderChannels & requiredCanvasShaderChannels) != requiredCanvasShaderChannels)
        {
            graphic.canvas.additionalShaderChannels |= requiredCanvasShaderChannels;
        }
        requiredCanvasShaderChannels = AdditionalCanvasShaderChannels.TexCoord2;
        if ((additionalShaderChannels & requiredCanvasShaderChannels) != requiredCanvasShaderChannels)
        {
            graphic.canvas.additionalShaderChannels |= requiredCanvasShaderChannels;
        }
    }

    protected override void OnTransformParentChanged()
    {
        base.OnTransformParentChanged();
        ResetCanvasAdditionalShaderChannels();
        _Refresh();
    }

    void CheckShader(bool forceSet = false)
    {
        // Widths 0 to 2 use UI/OutlineEx and wider outlines (up to the range limit of 12) use
        // UI/OutlineEx2.
        if (OutlineWidth <= 2)
        {
            if (simpleShader == null)
                simpleShader = Shader.Find("UI/OutlineEx");
            // forceSet makes a fresh material even when one was already created; otherwise the
            // existing instance only has its shader swapped.
            if (!hasNewMaterial || forceSet)
            {
                graphic.material = new Material(simpleShader);
                hasNewMaterial = true;
            }
            else
            {
                graphic.material.shader = simpleShader;
            }
        }
        else
        {
            if (exShader == null)
                exShader = Shader.Find("UI/OutlineEx2");
            if (!hasNewMaterial || forceSet)
            {
                graphic.material = new Material(exShader);
                hasNewMaterial = true;
            }
            else
            {
                graphic.material.shader = exShader;
            }
        }
    }

    void _Refresh()
    {
        // The material holds colour and width, while the vertex rebuild applies the width to
        // geometry, so both must be refreshed together.
        graphic.material.SetColor(Pro_OutlineColor, OutlineColor);
        graphic.material.SetInt(Pro_OutlineWidth, OutlineWidth);
        graphic.SetVerticesDirty();
    }

    public override void ModifyMesh(VertexHelper vh)
    {
        vh.GetUIVertexStream(m_VertexList);
        _ProcessVertices();
        // The mesh is rewritten as a plain triangle list, so a quad comes back as six separate
        // vertices.
        vh.Clear();
        vh.AddUIVertexTriangleStream(m_VertexList);
    }

    private void _ProcessVertices()
    {
        // Walks whole triangles; with 6 vertices count is 3, so i takes the values 0 and 3. Fewer
        // than 3 vertices give a negative count and no pass.
        for (int i = 0, count = m_VertexList.Count - 3; i <= count; i += 3)
        {
            var v1 = m_VertexList[i];
            var v2 = m_VertexList[i + 1];
            var v3 = m_VertexList[i + 2];

            //Calculate the vertex center
            var minX = _Min(v1.position.x, v2.position.x, v3.position.x);
            var minY = _Min(v1.position.y, v2.position.y, v3.position.y);
            var maxX = _Max(v1.position.x, v2.position.x, v3.position.x);
            var maxY = _Max(v1.position.y, v2.position.y, v3.position.y);
            // Centre of the triangle's bounding box; for (0,0), (0,10), (10,10) it is (5,5). Both
            // triangles of a quad share this box, so their shared corners move the same way.
            var posCenter = new Vector2(minX + maxX, minY + maxY) * .5f;

            //Sort the vertex
            Vector2 dir1, dir2, uvDir1, uvDir2;
            Vector2 pos1 = v1.position;
            Vector2 pos2 = v2.position;
            Vector2 pos3 = v3.position;
            // The edge closer to horizontal becomes the X direction and the other becomes Y, along
            // with the UV change over each edge.
            if (Mathf.Abs(Vector2.Dot((pos2 - pos1).normalized, Vector2.right)) > Mathf.Abs(Vector2.Dot((pos3 - pos2).normalized, Vector2.right)))
            {
                dir1 = pos2 - pos1;
                dir2 = pos3 - pos2;
                uvDir1 = v2.uv0 - v1.uv0;
                uvDir2 = v3.uv0 - v2.uv0;
            }
            else
            {
                dir1 = pos3 - pos2;
                dir2 = pos2 - pos1;
                uvDir1 = v3.uv0 - v2.uv0;
                uvDir2 = v2.uv0 - v1.uv0;
            }

            var minUV = _Min(v1.uv0, v2.uv0, v3.uv0);
            var maxUV = _Max(v1.uv0, v2.uv0, v3.uv0);
            // Packs the triangle's original UV bounds as (minU, minV, maxU, maxV) for uv1 and uv2.
            var uvOrigin = new Vector4(minUV.x, minUV.y, maxUV.x, maxUV.y);

            v1 = _SetNewPosAndUV(v1, OutlineWidth, posCenter, dir1, dir2, uvDir1, uvDir2, uvOrigin);
            v2 = _SetNewPosAndUV(v2, OutlineWidth, posCenter, dir1, dir2, uvDir1, uvDir2, uvOrigin);
            v3 = _SetNewPosAndUV(v3, OutlineWidth, posCenter, dir1, dir2, uvDir1, uvDir2, uvOrigin);
            
            m_VertexList[i] = v1;
            m_VertexList[i + 1] = v2;
            m_VertexList[i + 2] = v3;
        }
    }

    private static UIVertex _SetNewPosAndUV(UIVertex pVertex, int pOutLineWidth, Vector2 pPosCenter, Vector2 pTriangleX, Vector2 pTriangleY, Vector2 pUVX, Vector2 pUVY, Vector4 pUVOrigin)
    {
        var tPos = pVertex.position;
        // Each vertex moves OutlineWidth away from the centre on both axes; a coordinate exactly
        // at the centre moves in the negative direction.
        var dx = tPos.x > pPosCenter.x ? pOutLineWidth : -pOutLineWidth;
        var dy = tPos.y > pPosCenter.y ? pOutLineWidth : -pOutLineWidth;
        tPos.x += dx;
        tPos.y += dy;
        pVertex.position = tPos;
        var newUV = pVertex.uv0;
        // The UV moves by the UV change per unit length of the edge times the shift, with the sign
        // flipped for a leftward edge. For an edge from x=0 to x=10 with u from 0 to 1 and a width
        // of 2, a vertex at x=10 moves to 12 and its u goes to 1.2.
        newUV += pUVX / pTriangleX.magnitude * dx * (Vector2.Dot(pTriangleX, Vector2.right) > 0 ? 1 : -1);
        newUV += pUVY / pTriangleY.magnitude * dy * (Vector2.Dot(pTriangleY, Vector2.up) > 0 ? 1 : -1);
        pVertex.uv0 = newUV;
        // The original bounds go into uv1 and uv2 unchanged, so every vertex of a triangle carries
        // the same rectangle.
        pVertex.uv1 = new Vector2(pUVOrigin.x, pUVOrigin.y);
        pVertex.uv2 = new Vector2(pUVOrigin.z, pUVOrigin.w);
        return pVertex;
    }

    private static float _Min(float pA, float pB, float pC)
    {
        return Mathf.Min(Mathf.Min(pA, pB), pC);
    }

    private static float _Max(float pA, float pB, float pC)
    {
        return Mathf.Max(Mathf.Max(pA, pB), pC);
    }

    private static Vector2 _Min(Vector2 pA, Vector2 pB, Vector2 pC)
    {
        return new Vector2(_Min(pA.x, pB.x, pC.x), _Min(pA.y, pB.y, pC.y));
    }

    private static Vector2 _Max(Vector2 pA, Vector2 pB, Vector2 pC)
    {
        return new Vector2(_Max(pA.x, pB.x, pC.x), _Max(pA.y, pB.y, pC.y));
    }
}
