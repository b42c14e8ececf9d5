using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A sprite cut to a polygon: only the part inside the polygon's points (in the sprite's 0..1
/// space) is shown.
/// </summary>
public class PolygonSprite : UISprite
{
    List<Vector2> mPolygon = new List<Vector2>();

    public List<Vector2> Polygon
    {
        get { return mPolygon; }
    }

    public void ClearAndAddPolygon(List<Vector2> points)
    {
        mPolygon.Clear();
        mPolygon.AddRange(points);
    }
}
