/*
 * Fits the background width and box collider to a new size, with the collider spanning right and
 * downward from the origin.
 */
using UnityEngine;

public class ContentRegion : DraggableRegion
{
	
	public UISprite sprBg;
	public void OnResize(Vector2 size)
	{
		sprBg.width = (int)(size.x);
		
		var boxColl = GetComponent<BoxCollider>();
		boxColl.center = new Vector3(size.x / 2, size.y / (-2), 0);
		boxColl.size = new Vector3(size.x, size.y, 1);
	}
}
