/*
 * Holds a line's mesh filter and renderer; SetColor tints its material's _Color.
 */
using UnityEngine;

public class MarchLineMeshBase
{
	public MeshFilter line;
	public MeshRenderer lineRender;
	
	public void SetColor(Color c)
	{
		lineRender.material.SetColor("_Color",c);
	}
}
