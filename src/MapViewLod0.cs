/*
 * Keeps one SubMapView per visible submap coordinate, taking views from an object pool when the
 * camera can see them and retiring them when it no longer can. Camera moves mark state dirty and
 * start RefreshSubmaps, while Update sends visible block ids to the map proxy only on a frame
 * after a slow move. Map events such as data updates, tile updates, bombs and broken cities go to
 * the view whose coordinate contains them. Broadcast calls go to every live view. Pooled territory
 * border objects keyed by alliance and an artillery range marker are also held here, and CleanUp
 * hands all of them back to their pools.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using proto_structs;

/// <summary>
/// Lod0 MapView 按 SubMap 管理资源
/// </summary>
public class MapViewLod0 : MonoBehaviour
{
    [HideInInspector]
    public Camera MapCamera;
    public MapLayout Layout;

    /// <summary>
    /// Set by OnCameraMove and cleared by Update once visible blocks are recomputed; a dirty flag
    /// survives fast frames until a frame arrives whose last move was slow.
    /// </summary>
    private bool cameraDirty = false;
    private bool fastMovement = false;
    /// <summary>
    /// Compared with the size of one move step, so with 0.5 a move from (0,0,0) to (0.3,0,0.3) has
    /// magnitude about 0.42 and is not fast.
    /// </summary>
    public float FastMovementThreshold = 0.5f;

    public SubMapView subMapViewTemplate;
    public TerritoryBorderRenderData territoryBorderRenderDataTemplate;

    public TerritoryBuildHelper territoryBuildHelper;
    public BaseBuildHelper baseBuildHelper;

    /// <summary>
    /// The same pool key is used to fetch the marker and to return it in CleanUp.
    /// </summary>
    private static string ArtillerAttackRangeResName = "CapitalWarArtilleryAttackRange";
    private GameObject mArtilleryAttackRange;

    /// <summary>
    /// Returns the live dictionary itself, so callers see the changes made by RefreshSubmaps and
    /// CleanUp.
    /// </summary>
    public Dictionary<Coord, SubMapView> CurSubMapViews
    {
        get
        {
            return this.subMapViews;
        }
    }


    /// <summary>
    /// Events for submaps that have no live view are dropped.
    /// </summary>
    public void OnMapDataUpdateEvent(Coord c)
    {
        SubMapView subMapView = null;
        this.subMapViews.TryGetValue(c, out subMapView);
        if (null != subMapView)
        {
            subMapView.OnMapDataUpdate();
        }
    }

    public void OnMapTileUpdate(Coord blockCoord, Coord tileCoord)
    {
        SubMapView subMapView = null;
        this.subMapViews.TryGetValue(blockCoord, out subMapView);
        if (null != subMapView)
        {
            subMapView.OnMapTileUpdate(tileCoord);
        }
    }
    
    public void OnCapitalWarOpenStateChange()
    {
        var ie = subMapViews.GetEnumerator();
        while (ie.MoveNext())
        {
            ie.Current.Value.OnCapitalWarOpenStateChange();
        }
    }

    /// <summary>
    /// The firing tile and the hit tile are each converted, tile to block id to submap coordinate,
    /// and looked up separately, since they may lie in different submaps or either may be off
    /// screen.
    /// </summary>
    public void OnMapBombRecieved(MapBomb bomb)
    {
        uint id = MapBlockData.TileCoord2BlockId((int)bomb.fromX, (int)bomb.fromY);
        Coord coord = MapBlockData.BlockId2SubMapCoord(id);
        SubMapView subMapView = null;
        if (this.subMapViews.TryGetValue(coord, out subMapView))
        {
            subMapView.OnShootBomb((int)bomb.fromX, (int)bomb.fromY);
        }

        id = MapBlockData.TileCoord2BlockId((int)bomb.x, (int)bomb.y);
        coord = MapBlockData.BlockId2SubMapCoord(id);
        if (this.subMapViews.TryGetValue(coord, out subMapView))
        {
            subMapView.OnBombHit((int)bomb.x, (int)bomb.y);
        }
    }

    /// <summary>
    /// The marker is fetched from the pool once and then reused on later shows. Hiding only
    /// deactivates it; it goes back to the pool in CleanUp.
    /// </summary>
    public void ChangeArtilleryAttackRange(bool isShow)
    {
        if (isShow)
        {
            if (null == mArtilleryAttackRange)
            {
                mArtilleryAttackRange = ObjectPoolManager.Instance().GetObject(ArtillerAttackRangeResName);
                Utils.AddChildAndReset(gameObject, mArtilleryAttackRange);
            }
            Utils.SetActive(mArtilleryAttackRange, true);
            // The position is read again on each show, and the scale tween restarts from its
            // beginning.
            mArtilleryAttackRange.transform.position = Layout.HexCenter(App.ProxyMgr.CapitalWarProxy.ArtilleryCanUsePos);
            var tws = mArtilleryAttackRange.GetComponent<TweenScale>();
            tws.ResetToBeginning();
            tws.Play();
        }
        else
        {
            if (null != mArtilleryAttackRange)
            {
                Utils.SetActive(mArtilleryAttackRange, false);
            }
        }
    }

    /// <summary>
    /// Each view is retired before the dictionary is cleared. Border objects are recycled under the
    /// same key that UpdateTerritoryRenderData withdraws from.
    /// </summary>
    public void CleanUp()
    {
        foreach (KeyValuePair<Coord, SubMapView> kv in this.subMapViews)
        {
            kv.Value.Retire();
        }
        subMapViews.Clear();

        App.EventMgr.Post(EventId.CloseForceMapTileUI, null);

        foreach (var kv in this.territoryBorderDatas)
        {
            App.GameObjectPool.RecycleGo("TerritoryBorderRenderData", kv.Value.gameObject);
        }
        this.territoryBorderDatas.Clear();

        if (null != mArtilleryAttackRange)
        {
            ObjectPoolManager.Instance().ReturnObject(ArtillerAttackRangeResName, mArtilleryAttackRange);
            // Nulling the field makes the next show fetch a fresh marker from the pool.
            mArtilleryAttackRange = null;
        }
    }

    private void OnDestroy()
    {
        // Both helper fields must be assigned, or destruction throws.
        this.territoryBuildHelper.Destory();
        this.baseBuildHelper.Destory();
    }

    public void ShowCityBrokenEffect(RpCityBroken data)
    {
        SubMapView subMapView = null;
        Coord c =  MapBlockData.BlockId2SubMapCoord(data.blockId);
        this.subMapViews.TryGetValue(c, out subMapView);
        if (null != subMapView)
        {
            subMapView.ShowCityBrokenEffect(data);
        }
    }
    /// <summary>
    /// 初始化 建造辅助 等
    /// </summary>
    /// <returns></returns>
    public IEnumerator Init()
    {
        // Layout is handed to each helper before its Init, so Layout must already be set here. The
        // coroutine ends after one step.
        this.territoryBuildHelper.Layout = Layout;
        this.territoryBuildHelper.Init();

        this.baseBuildHelper.Layout = Layout;
        this.baseBuildHelper.Init();

        transform.localPosition = new Vector3(0, 0, 0);
        yield break;
    }

    /// <summary>
    /// Each alliance key in the territory list gets a border object, taken from the pool or
    /// instantiated from the template when the pool is empty, and every listed entry, new or
    /// existing, is refreshed.
    /// </summary>
    public void UpdateTerritoryRenderData()
    {

        foreach (var kv in App.ProxyMgr.MapProxy.territoryData.territoryAllianceDataList)
        {
            TerritoryBorderRenderData data = null;
            this.territoryBorderDatas.TryGetValue(kv.Key, out data);
            if (data == null)
            {
                GameObject poolGo = App.GameObjectPool.WithdrawGo("TerritoryBorderRenderData");
                if (poolGo == null)
                {
                    data = GameObject.Instantiate(this.territoryBorderRenderDataTemplate) as TerritoryBorderRenderData;
                }
                else
                {
                   data = poolGo.GetComponent<TerritoryBorderRenderData>();
                }
                data.allianceID = kv.Key;
                territoryBorderDatas[kv.Key] = data;
                Utils.AddChild(this.gameObject, data.gameObject, false);
            }
            data.UpdateRenderData();
        }
    }

    /// <summary>
    /// The caller must still Serve the returned view with its coordinate and add it to subMapViews.
    /// </summary>
    private SubMapView CreateSubMapView()
    {
        SubMapView subMapView = null;

        GameObject obj = ObjectPoolManager.Instance().GetObject("SubMapView");
        subMapView = obj.GetComponent<SubMapView>();
        subMapView.layout = Layout;

        Utils.AddChild(this.gameObject, subMapView.gameObject, false);
        return subMapView;
    }

    void Update()
    {
        // fastMovement is cleared only after this check, so a fast move skips the update and the
        // next frame without a fast move performs it.
        if ( this.cameraDirty && !this.fastMovement)
        {
            this.cameraDirty = false;
            this.UpdateVisibleBlocks();
        }

        this.fastMovement = false;
        // The proxy is ticked every frame, whether or not the blocks were recomputed.
        App.ProxyMgr.MapProxy.UpdateVisibleBlocks();
    }

    /// <summary>
    /// 处理镜头移动事件，高速移动时不更新可见区块
    /// </summary>
    /// <param name="curPos"></param>
    /// <param name="prePos"></param>
    public void OnCameraMove(Vector3 curPos, Vector3 prePos)
    {
        this.cameraDirty = true;
        Vector3 delta = curPos - prePos;
        // Only this single step decides the flag; earlier steps in the same frame are overwritten.
        this.fastMovement = (delta.magnitude > FastMovementThreshold);
        // RefreshSubmaps has no yield before its end, so once started it runs its whole body in
        // one step and resets the guard.
        if (!submapRefreshing)
        {
            this.RecCoroutine(RefreshSubmaps());
        }
    }

    public void UpdateVisibleBlocks(bool forceUpdate = false)
    {
        if (forceUpdate)
        {
            // Clearing first makes the proxy treat the following block list as new.
            App.ProxyMgr.MapProxy.ClearVisibleBlocksData();
        }
        var c = this.Layout.CalcVisibleSubMaps(this.MapCamera);
        var visblocks = new List<uint>();
        for (int i = 0; i < c.Count; i++)
        {
            var coord = c[i];
             
            // Block id is y*50+x, so submap (3,2) gives id 103.
            visblocks.Add((uint)(coord.y * 50 + coord.x));
        }
        
        App.ProxyMgr.MapProxy.SetVisibleBlocks(visblocks);

    }

    /// <summary>
    /// 遍历所有的SubMap 更新行军路线 UI effect
    /// </summary>
    public void RefreshTileMarches()
    {
        var ie = (this.subMapViews.GetEnumerator());
        while (ie.MoveNext())
        {
            var kv = ie.Current;
            kv.Value.RefreshTileEffects();            
        }
    }

    public void RefreshSingleTile(Coord c)
    {
        // The tile coordinate goes to a block id and then to a submap coordinate; tiles in submaps
        // with no live view are ignored.
        var blockCoord = MapBlockData.BlockId2SubMapCoord(MapBlockData.TileCoord2BlockId(c.x, c.y));
        if (!this.subMapViews.ContainsKey(blockCoord))
        {
            return;
        }
        this.subMapViews[blockCoord].RecreateSingleTile(c);
    }
   
    public void RefreshPVECooldown()
    {
        foreach(var subMapKV in subMapViews)
        {
            subMapKV.Value.RefreshPVECooldown();
        }
    }

    public void OnMapShowState(MapView.MapShowState state, float processRate)
    {
        var ie = this.subMapViews.GetEnumerator();
        while(ie.MoveNext())
        {
            ie.Current.Value.OnMapShowState(state, processRate);
        }

        // The object being placed by the territory helper gets the same state; it is expected to
        // carry a MapTileShellBase component.
        if(this.territoryBuildHelper.currentBuildObj != null)
        {
            var currentShell = this.territoryBuildHelper.currentBuildObj.GetComponent<MapTileShellBase>();
            currentShell.SetMapShowState(state, processRate);
        }
    }

    private bool submapRefreshing = false;
    private Dictionary<Coord, SubMapView> subMapViews = new Dictionary<Coord, SubMapView>();
    private Dictionary<string, TerritoryBorderRenderData> territoryBorderDatas = new Dictionary<string, TerritoryBorderRenderData>();
    /// <summary>
    /// Diffs the live views against the visible set. If the live views are {B,C} and {A,B} is
    /// visible, then C is retired, B gets the current camera position, and A is created, served and
    /// added. Tile marches are then refreshed on all live views.
    /// </summary>
    IEnumerator RefreshSubmaps()
    {
        this.submapRefreshing = true;
        List<Coord> visCoord = Layout.CalcVisibleSubMaps(this.MapCamera);
        foreach(KeyValuePair<Coord, SubMapView> item in this.subMapViews)
        {
            item.Value.inUse = false;
        }
        foreach(var coord in visCoord)
        {
            if(this.subMapViews.ContainsKey(coord))
            {
                this.subMapViews[coord].inUse = true;
            }
        }
        List<Coord> reuseSubmap = new List<Coord>();
        foreach (KeyValuePair<Coord, SubMapView> item in this.subMapViews)
        {
            if (!item.Value.inUse)
            {
                item.Value.Retire();
                reuseSubmap.Add(item.Key);
            }
        }
        // Removal waits until after enumeration, because changing a Dictionary inside its foreach
        // throws InvalidOperationException.
        foreach(var reuseCoord in reuseSubmap)
        {
            this.subMapViews.Remove(reuseCoord);
        }


        foreach (var coord in visCoord)
        {
            SubMapView sub = null;
            if (!this.subMapViews.TryGetValue(coord, out sub))
            {
                sub = this.CreateSubMapView();
                sub.Serve(coord.x, coord.y);
                this.subMapViews.Add(coord, sub);
            }
            else
            {
                sub.SetCameraPos(MapView.Current.MapCamera.transform.forward, MapView.Current.CameraPos);
            }
        }

        this.RefreshTileMarches();
        this.submapRefreshing = false;
        yield break;
    }

    /// <summary>
    /// Only views that are live now get the angle; views created later are not set here.
    /// </summary>
    public void SetPitch(float angle)
    {
        var ie = this.subMapViews.GetEnumerator();
        while (ie.MoveNext())
        {
            KeyValuePair<Coord, SubMapView> kv = ie.Current;
            kv.Value.SetPitch(angle);
        }
    }
}
