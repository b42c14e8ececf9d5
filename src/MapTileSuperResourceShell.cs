/*
 * Displays an alliance super resource tile. SetData records the coordinate and map tile, then
 * colours the level background and sets the level label from the MapSuperResource.
 * ShowCollectEffect and HideCollectEffect spawn and recycle a gathering effect through
 * App.GameObjectPool, and LoadTree swaps in a camp-specific tree model. The effect and the tree
 * are each held in one field, so at most one of each is attached at a time.
 */
using UnityEngine;
using proto_structs;

public class MapTileSuperResourceShell : MapTileShellBase
{
    private const string name_prefix = "Alliance_super_";
    public GameObject treeNormal;
    public GameObject treeEast;
    public GameObject treeNorth;
    public GameObject pfbCollectingFoodEffect;
    public GameObject pfbCollectingWoodEffect;
    public GameObject pfbCollectingSilverEffect;
    public Color lvBgSilverCol;
    public Color lvBgFoodCol;
    public Color lvBgWoodCol;
    private GameObject buildingTree;
    private GameObject mCollectEffect;
    /// <summary>
    /// Resource data from the last two-argument SetData; ShowCollectEffect needs it before it
    /// spawns anything.
    /// </summary>
    private MapSuperResource mapData;
    private MapTileVO tileVo;

    override public MapViewTileType ViewTileType
    {
        get { return MapViewTileType.SuperResource; }
    }

    public void SetData(Coord c, MapSuperResource mapData)
    {
        this.coord = c;
        MapTileVO vo = App.ProxyMgr.MapProxy.GetTile(this.coord, null);
        this.tileVo = vo;
        if (mapData != null)
        {
            this.sprLevelBg.color =  getLevelBgColor(mapData.resourceType);
        }
        else
        {
            // Without resource data, the tile's camp1 value is read as the resource type.
            sprLevelBg.color = this.getLevelBgColor((ResourceType)this.tileVo.camp1);
        }
        this.mapData = mapData;
        this.lblLevel.text = this.mapData.resourceLevel.ToString();
    }

    public void SetData(Coord c)
    {
        this.coord = c;
        this.tileVo = App.ProxyMgr.MapProxy.GetTile(this.coord, null);
    }

    public void ShowCollectEffect()
    {
        // Does nothing when an effect is already attached or no resource data was set through
        // SetData.
        if (this.mCollectEffect != null || this.mapData == null)
        {
            return;
        }
        ResourceType resType;
        if (this.mapData != null)
        {
            resType = this.mapData.resourceType;
        }
        else
        {
            if (this.tileVo == null)
            {
                return;
            }
            resType = (ResourceType)this.tileVo.camp1;
        }
        // Gold and other types have no effect prefab, so nothing is spawned for them.
        GameObject goCollectingEffect = this.GetCollectingEffect(resType);
        if (goCollectingEffect != null)
        {
            // The prefab's name is the pool key for spawning; HideCollectEffect recycles under the
            // spawned object's name.
            this.mCollectEffect = App.GameObjectPool.SpawnGo(goCollectingEffect, goCollectingEffect.name);
            Utils.AddChildAndReset(base.gameObject, this.mCollectEffect, true, true);
            Utils.ShowEffect(this.mCollectEffect, true);
        }
    }

    public void HideCollectEffect()
    {
        if (this.mCollectEffect == null)
        {
            return;
        }
        App.GameObjectPool.RecycleGo(this.mCollectEffect.name, this.mCollectEffect);
        // Clearing the field lets ShowCollectEffect spawn again.
        this.mCollectEffect = null;
    }

    private void LoadTree(CampType camp, ResourceType res_type)
    {
        // Example: CAMP_TYPE_E and RES_FOOD give "Alliance_super_food_tile_tree_east"; an unknown
        // camp gives an empty name.
        string treeName = this.GetTreePrefabName(camp, res_type);
        // If the attached tree already has the wanted name nothing changes, so repeated calls with
        // the same camp and resource do not respawn it.
        if (this.buildingTree != null && this.buildingTree.name.Equals(treeName))
        {
            return;
        }
        if (this.buildingTree != null)
        {
            App.GameObjectPool.RecycleGo(this.buildingTree.name, this.buildingTree);
        }
        GameObject goTree = null;
        // West, south and neutral share the normal tree; a camp outside these five leaves goTree
        // null and no new tree is spawned.
        switch (camp)
        {
            case CampType.CAMP_TYPE_E:
                goTree = this.treeEast;
                break;
            case CampType.CAMP_TYPE_N:
                goTree = this.treeNorth;
                break;
            case CampType.CAMP_TYPE_W:
            case CampType.CAMP_TYPE_S:
            case CampType.CAMP_TYPE_NEUTRAL:
                goTree = this.treeNormal;
                break;
        }
        if (goTree == null)
        {
           return;
        }

        this.buildingTree = App.GameObjectPool.SpawnGo(goTree, treeName);
        Utils.AddChildAndReset(base.gameObject, this.buildingTree, true, true);
    }

    private string GetTreePrefabName(CampType camp, ResourceType res_type)
    {
        switch (camp)
        {
            case CampType.CAMP_TYPE_E:
                return name_prefix + this.GetResourceTypeString(res_type) + "_tile_tree_east";
            case CampType.CAMP_TYPE_N:
                return name_prefix + this.GetResourceTypeString(res_type) + "_tile_tree_north";
            case CampType.CAMP_TYPE_W:
            case CampType.CAMP_TYPE_S:
            case CampType.CAMP_TYPE_NEUTRAL:
                return name_prefix + this.GetResourceTypeString(res_type) + "_tile_tree";
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Unlike the effect and colour lookups, gold has a name here; unknown types give an empty
    /// string, which yields a name like "Alliance_super__tile_tree".
    /// </summary>
    private string GetResourceTypeString(ResourceType res_type)
    {
        switch (res_type)
        {
            case ResourceType.RES_FOOD:
                return "food";
            case ResourceType.RES_SILVER:
                return "silver";
            case ResourceType.RES_WOOD:
                return "wood";
            case ResourceType.RES_GOLD:
                return "gold";
            default:
                return string.Empty;
        }
    }

    private GameObject GetCollectingEffect(ResourceType resourceType)
    {
        GameObject result = null;
        switch (resourceType)
        {
            case ResourceType.RES_FOOD:
                result = this.pfbCollectingFoodEffect;
                break;
            case ResourceType.RES_SILVER:
                result = this.pfbCollectingSilverEffect;
                break;
            case ResourceType.RES_WOOD:
                result = this.pfbCollectingWoodEffect;
                break;
            default:
                break;
        }
        return result;
    }

    private Color getLevelBgColor(ResourceType resourceType)
    {
        // Resource types without a colour field, gold included, yield Color.clear.
        Color color = Color.clear;
        switch (resourceType)
        {
            case ResourceType.RES_FOOD:
                color = this.lvBgFoodCol;
                break;
            case ResourceType.RES_SILVER:
                color = this.lvBgSilverCol;
                break;
            case ResourceType.RES_WOOD:
                color = this.lvBgWoodCol;
                break;
            default:
                break;
        }
        return color;
    }
}
