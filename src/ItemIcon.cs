/*
 * Draws an item's icon with a frame tinted by its quality color. Items with quality above 2 also
 * get an effect object, created once as a child and reused, whose meshes have every vertex tinted
 * with that same color. Lower qualities hide the effect if it already exists.
 */
using GDSKit;
using System.Collections.Generic;
using UnityEngine;

public class ItemIcon : MonoBehaviour
{
	public LoadTexture  texIcon;
	public UISprite sprQuatity;
	public GameObject item_effect;
	private GameObject obj_effect;
	public void SetData(item item)
	{
		texIcon.spriteName = item.item_icon;
		Color col = Utils.getQualityColor (item.item_quality);
		sprQuatity.color = col;

		if (item.item_quality > 2) {
			if (!obj_effect) {
				obj_effect = GameObject.Instantiate (item_effect);
				Utils.AddChild (gameObject, obj_effect, true, true);
				obj_effect.transform.localScale = Vector3.one;
				obj_effect.transform.localPosition = new Vector3 (70f, -70f, 0);
			}
			Utils.SetActive(obj_effect,true);
			MeshFilter[] meshObjs = obj_effect.GetComponentsInChildren<MeshFilter>();
			for (int i = 0; i < meshObjs.Length; i++) {
				// MeshFilter.mesh returns a per-filter instance, so the tint changes only this
				// effect copy.
				Mesh curMesh = meshObjs[i].mesh;
				List<Color> colors = new List<Color>();
				for(int j = 0; j < curMesh.vertexCount; j ++ ) 
				{
					colors.Add(col);
				}
				curMesh.colors = colors.ToArray();
			}

		} else if (obj_effect) {
			Utils.SetActive(obj_effect,false);
		}

	}
}
