/*
 * Sets a tile highlight's effect color and places its child renderer using index-matched position
 * and scale arrays set up in the inspector.
 */
using UnityEngine;

public class MapTileHighlightEffect : MonoBehaviour {

    public Color northColor;
    public Color westColor;
    public Color eastColor;
    public Color southColor;
    public Color neutralColor;

    public Renderer effectRender;
    // 来自美术制作的相对坐标
    public Transform childRenderer;
    public float[] scale;
    public Vector3[] pos;

    public void SetColorByTile (MapTileVO tileVO) {

        // Unity's bool test on effectRender fails when it is unassigned or destroyed. The tile
        // argument is not read.
        if (effectRender)
        {
			effectRender.material.color = westColor;
        }
	}


    public void SetChildScaleAndPos(int index)
    {
        // The index must be in range of both arrays. For example, index 1 with scale[1] set to 2
        // gives a local scale of (2, 2, 2) at pos[1].
        if(childRenderer != null && index < scale.Length  && index < pos.Length )
        {
            childRenderer.localPosition = pos[index];
            childRenderer.localScale = new Vector3(scale[index], scale[index], scale[index]);
        }
    }
}
