/*
 * Limits raycast hits on this Image to the shape of a PolygonCollider2D on the same object. The
 * screen point is projected onto the rect's plane and then tested against the collider.
 */
using UnityEngine;
using UnityEngine.UI;

public class CustomImage : Image
{
    private PolygonCollider2D polygon;
    private PolygonCollider2D Polygon
    {
        get
        {
            if (polygon == null)
                polygon = this.GetComponent<PolygonCollider2D>();
            return polygon;
        }
    }

    public override bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera)
    {
        Vector3 local;
        RectTransformUtility.ScreenPointToWorldPointInRectangle(rectTransform, screenPoint, eventCamera, out local);
        return Polygon.OverlapPoint(local);
    }
}
