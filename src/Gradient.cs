/*
 * Tints a UI graphic's mesh with a vertical gradient: vertices are copied out of the VertexHelper,
 * the lowest and highest y are found, and each vertex is given a colour interpolated from
 * bottomColor at the lowest y to topColor at the highest, then written back.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("UI/Effects/Gradient")]
public class Gradient : BaseMeshEffect
{
    public Color32 topColor = Color.white;
    public Color32 bottomColor = Color.black;

    public override void ModifyMesh(VertexHelper vh)
    {
        if (!IsActive())
            return;

        int vertexCount = vh.currentVertCount;
        if (vertexCount == 0)
        {
            return;
        }

        List<UIVertex> vertexList = new List<UIVertex>();
        for (int i = 0; i < vertexCount; i++)
        {
            UIVertex vertex = new UIVertex();
            vh.PopulateUIVertex(ref vertex, i);
            vertexList.Add(vertex);
        }

        float topY = vertexList[0].position.y;//上边的 y 坐标
        float bottomY = vertexList[0].position.y;//下边的 y 坐标

        // Both bounds start from vertex 0, so an else-if is enough: a y above topY can never also
        // be below bottomY.
        for (int i = 1; i < vertexCount; ++i)
        {
            float y = vertexList[i].position.y;
            if (y > topY)
            {
                topY = y;
            }
            else if (y < bottomY)
            {
                bottomY = y;
            }
        }

        // When all vertices share one y this is 0; 1 is used then, so every vertex gets bottomColor.
        float u_y = topY - bottomY;//实际需要改变颜色的高度 
        if (u_y == 0)
        {
            u_y = 1;
        }
        //计算渐变颜色
        for (int i = 0; i < vertexCount; ++i)
        {
            UIVertex vertex = vertexList[i];
            // For bottomY 0 and topY 100, a vertex at y 25 gets the colour a quarter of the way
            // from bottomColor to topColor.
            Color32 color = Color32.Lerp(bottomColor, topColor, (vertex.position.y - bottomY) / u_y);
            vertex.color = color;
            vh.SetUIVertex(vertex, i); ;
        }
    }
}
