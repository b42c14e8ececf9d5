/*
 * Swaps the tree sprites in city building objects for the tree that matches the player's camp.
 * SetCamp must come first: it picks the target sprite for a camp from 0 to 3 and collects the
 * names of all four camp sprites. Pretreat then walks every sprite renderer under a building and
 * replaces any sprite with one of those names. The new renderer's sorting order comes from the
 * number after the last underscore in the new sprite's texture name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CityBuildingPretreater : MonoBehaviour
{
    private const int CampCount = 4;
    private const string TreeSpriteName = "tree_0";
    public Sprite northTree;
    public Sprite westTree;
    public Sprite southTree;
    public Sprite eastTree;
    private Dictionary<int, string> treeNames;
    private Sprite dstTree;
    private int camp = -1;

    private void ReplaceTree(GameObject building)
    {
        // Before SetCamp, camp is -1 and treeNames is null, so Pretreat changes nothing.
        if ((building != null) && (((this.camp >= 0) && (this.camp < 4)) && ((this.treeNames != null) && (this.dstTree != null))))
        {
            SpriteRenderer[] componentsInChildren = building.transform.GetComponentsInChildren<SpriteRenderer>(true);
            for (int i = 0; i < componentsInChildren.Length; i++)
            {
                SpriteRenderer renderer = componentsInChildren[i];
                if (((renderer != null) && (renderer.sprite != null)) && this.treeNames.ContainsValue(renderer.sprite.name))
                {
                    renderer.sprite = this.dstTree;
                    if (this.dstTree.texture != null)
                    {
                        int index = this.dstTree.texture.name.LastIndexOf('_');
                        string s = this.dstTree.texture.name.Substring(index + 1);
                        // For example, a texture named "x_12" gives sortingOrder 12. If the suffix
                        // is not an integer, the order stays unchanged.
                        int result = -1;
                        if (int.TryParse(s, out result))
                        {
                            renderer.sortingOrder = result;
                        }
                    }
                }
            }
        }
    }

    public void Pretreat(GameObject building)
    {
        this.ReplaceTree(building);
    }

    public void SetCamp(int camp)
    {
        this.camp = camp;
        Dictionary<int, Sprite> curSprites = new Dictionary<int, Sprite> {
            { 
                0,
                this.northTree
            },
            { 
                1,
                this.westTree
            },
            { 
                2,
                this.eastTree
            },
            { 
                3,
                this.southTree
            }
        };
        // A camp outside 0 to 3 makes this indexer throw KeyNotFoundException after camp has
        // already been stored. Index 2 maps to eastTree and index 3 to southTree.
        this.dstTree = curSprites[camp];
        this.treeNames = new Dictionary<int, string>();
        foreach (KeyValuePair<int, Sprite> pair in curSprites)
        {
            // Camps with no sprite assigned are left out of the name set, so their trees are never
            // matched.
            if (pair.Value != null)
            {
                this.treeNames.Add(pair.Key, pair.Value.name);
            }
        }
    }
}
