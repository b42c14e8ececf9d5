/*
 * Drives the map tile for an alliance stronghold territory, labelled with the alliance tag
 * followed by the building's name. SetTerrData loads the territory and its config, sets the
 * neutral-area camp icon, alliance info and construction effect, and subscribes to heartbeats that
 * keep the endurance bar and construction state current. SetMapShowState also hides a thumbnail
 * group in the Normal state, fades it during Changing and shows it fully in Mark. Battle effects
 * pause the construction effect until RmBattlingEffect rechecks the territory status, and
 * OnRecycle undoes the setup so the tile can be pooled.
 */
using System;
using proto_structs;
using GDSKit;
using UnityEngine;


public class MapTileAllianceStrongholdShell: MapAllianceBuildingShellBase, EventKit.IEventListener
{ 
    public GameObject allianceInfo;
    public TextMesh lbAllianceTag;
    public MapAllianceBanner banner;
    
    public float bannerNearScale;
    public float bannerFarScale;

    /// <summary>
    /// Null until SetTerrData and again after OnRecycle; the heartbeat, battle and construction
    /// code returns early on null.
    /// </summary>
    private AllianceTerritory terrData;
    private MapAllianceTerritory mapdata;

    public float bloodNearScale;
    public float bloodFarScale;

    public GameObject CampIcon;
    /// <summary>
    /// Parent of the thumbnail sprites faded by SetMapShowState; its renderers are cached on first
    /// use.
    /// </summary>
    public SpriteRenderer thumbnailPraent;
    public Vector3 campIconCenterPos;
    /// <summary>
    /// Authored camp icon position, restored in OnRecycle because the show-state transition moves
    /// the icon.
    /// </summary>
    private Vector3 mCampIconOrigPos;

    public float iconNearScale;
    public float iconFarScale;
    
    private bool isInNeutralArea ;

    public GameObject buildingEffectPrefab;
    public GameObject buildingEffectRoot;

    public GameObject onBombHitParent;

    /// <summary>
    /// Construction effect taken from the pool on first need and kept, only toggled, until
    /// OnRecycle recycles it.
    /// </summary>
    private GameObject buildingEffectObj;

    /// <summary>
    /// Collected once, including inactive children, because the parent is switched off in the
    /// Normal state.
    /// </summary>
    private SpriteRenderer[] thumbnailRenders;
    /// <summary>
    /// True between ShowBattlingEffect and RmBattlingEffect; the construction effect is neither
    /// shown nor checked while it is set.
    /// </summary>
    private bool isInBattle;
    /// <summary>
    /// Once true, heartbeats no longer query construction status.
    /// </summary>
    private bool isFinishConstruction;
    
    private GameObject mFortressBombHitEffect;
    
    protected override void Init()
    {
        base.Init();
        mCampIconOrigPos = CampIcon.transform.localPosition;
    }

    public void SetTerrData(MapAllianceTerritory terrData)
    {
        if (terrData == null) return;
        // The tile coordinate is taken from the territory record so the neutral-area lookup and
        // the base class use the same cell.
        coord = new Coord((int)terrData.terr.x,(int)terrData.terr.y);

        var tileVo = App.ProxyMgr.MapProxy.GetTile(coord);
        isInNeutralArea = (tileVo.campType == CampType.CAMP_TYPE_NEUTRAL);

        mapdata = terrData;
        this.terrData = terrData.terr;
        // Supplies endure_limit and endure_recover used by the endurance bar.
        buildingData = alliance_building.GetInstance(terrData.terr.type);
        
        CampIcon.SetActive(isInNeutralArea);
        if (isInNeutralArea)
        {
            var list = CampIcon.GetComponent<Sprite2DList>();
            var sprite = CampIcon.GetComponent<SpriteRenderer>();
            // Camp type is used as a direct index into the icon's sprite list.
            sprite.sprite = list.sprites[(int) mapdata.campType];
        }

        SetAllianceInfo();
        // Must be paired with the Remove in OnRecycle, or a recycled tile would keep handling
        // heartbeats.
        App.EventMgr.Register(EventId.HeartBeat, this);
        UpdateEndsure();
        InitEffect();
        
    }

    public void OnEvent(EventId eventId, object param)
    {
        if(terrData == null) return;
        switch (eventId)
        {
            case EventId.HeartBeat:
            {
                if (terrData == null)
                {
                    break;
                }
                // A fully recovered building ignores heartbeats, so neither endurance nor
                // construction is polled again for it.
                if (currEndsure >= buildingData.endure_limit)
                {
                    break;
                }
                UpdateEndsure();
                
                if (!isFinishConstruction)
                {
                    CheckIsConstruction();
                }
            }
                break;
        }
    }

    protected override void UpdateEndsure()
    {
        base.UpdateEndsure();
        // Current endurance is computed from the stored value, its update time, the buff and the
        // configured recovery rate.
        var endure = App.ProxyMgr.AllianceTerritoryProxy.GetCurrEndsure( buildingData.endure_limit,
            (int)terrData.endurance, terrData.enduranceUpdatedAt, terrData.enduBuffIn10K,
            buildingData.endure_recover);
        currEndsure = endure;
        if (mBloodRoot == null)
        {
            return;
        }

        // The bar is shown only below the limit; a full building hides it and skips the fill
        // update.
        if (endure < buildingData.endure_limit)
            Utils.SetActive(mBloodRoot, true);
        else
        {
            Utils.SetActive(mBloodRoot, false);
            return;
        }

        // Cast to float so that, for example, 450 of 600 gives 0.75 (green) instead of integer
        // zero.
        SetBloodValue((float) currEndsure / (float) buildingData.endure_limit);
    }

    public override void OnRecycle()
    {
        base.OnRecycle();
        terrData = null;
        buildingData = null;
        ClearFortressBombHitEffect();
        if (buildingEffectObj != null)
        {
            App.GameObjectPool.RecycleGo(buildingEffectObj.name, buildingEffectObj);
            buildingEffectObj = null;
        }
        CampIcon.transform.localPosition = mCampIconOrigPos;
        App.EventMgr.Remove(EventId.HeartBeat, this);
    }

    public override MapViewTileType ViewTileType
    {
        get { return MapViewTileType.AllianceStrongHold; }
    }


    void OnDestroy() { }

    /// <summary>
    /// 设置旋转
    /// </summary>
    /// <param name="eulurX"></param>
    public override void SetPitch(Single eulurX)
    {
        base.SetPitch(eulurX);
    }

    public override void SetMapShowState(MapView.MapShowState state, float processRate)
    {
        base.SetMapShowState(state, processRate);
        UpdateScaleByState(state, processRate, banner.transform, 
            bannerNearScale, bannerFarScale);
        if (isInNeutralArea)
        {
            UpdatePosByState(state, processRate, CampIcon.transform, 
                mCampIconOrigPos, campIconCenterPos);
            UpdateScaleByState(state, processRate, CampIcon.transform,
                iconNearScale, iconFarScale);
        }

        if (thumbnailRenders == null)
        {
            // Filled lazily on the first show-state change and reused afterwards.
            thumbnailRenders = thumbnailPraent.GetComponentsInChildren<SpriteRenderer>(true);
        }
        switch (state)
        {
            case MapView.MapShowState.Normal:
                Utils.SetActive(thumbnailPraent.gameObject, false);
                break;
            case MapView.MapShowState.Changing:
                Utils.SetActive(thumbnailPraent.gameObject, true);
                // Thumbnails fade as the transition progresses, so a processRate of 0.25 gives
                // alpha 0.75 and a processRate of 1 gives 0.
                Utils.UpdateRendersAlpha(thumbnailRenders, 1F - processRate);
                break;
            case MapView.MapShowState.Mark:
                Utils.SetActive(thumbnailPraent.gameObject, true);
                Utils.UpdateRendersAlpha(thumbnailRenders, 1);
                break;
        }
    }

    void SetAllianceInfo()
    {
        if (mapdata == null)
        {
            return;
        }

        Utils.SetActive(allianceInfo, true);
        // The label reads the bracketed tag followed by the building name for this territory type.
        string tiletype = AllianceTerritoryProxy.GetAllianceBuildingName(mapdata.terr.type);
        lbAllianceTag.text= ("[" + mapdata.allianceTag + "]" + tiletype);

        banner.SetFlagStr(mapdata.allianceFlag);
    }

    public override void ShowBattlingEffect()
    {
        base.ShowBattlingEffect();
        HideBuildingEffect();
        isInBattle = true;
    }

    public override void RmBattlingEffect()
    {
        base.RmBattlingEffect();
        // Only a battle that ended on a tile with data triggers a fresh construction check; the
        // battle flag is cleared on every path.
        if (terrData != null && isInBattle)
        {
            var terr = App.ProxyMgr.AllianceTerritoryProxy.GetTerritoryStausBuyId(terrData.id);
            if (terr == null)
            {
                isInBattle = false;
                return;
            }

            isFinishConstruction = App.ProxyMgr.AllianceTerritoryProxy.IsFinishConstruction(terr, buildingData);
            if (isFinishConstruction)
            {
                HideBuildingEffect();
            }
            else
            {
                ShowBuildingEffect();
            }
        }

        isInBattle = false;
    }

    void ShowBuildingEffect()
    {
        if (buildingEffectObj == null)
        {

            // Without a prefab no effect is spawned and the tile simply shows none.
            if (buildingEffectPrefab == null)
            {
                return; 
            }
            buildingEffectObj = App.GameObjectPool.SpawnGo(buildingEffectPrefab,
                buildingEffectPrefab.name);
            Utils.AddChildAndReset(buildingEffectRoot, buildingEffectObj, true);
            Utils.SetActive(buildingEffectObj, true);
        }
        else
        {
            Utils.SetActive(buildingEffectObj, true);
        }
    }

    void HideBuildingEffect()
    {
        if (buildingEffectObj != null)
        {
            Utils.SetActive(buildingEffectObj, false);
        }
    }

    void CheckIsConstruction()
    {
        if (terrData == null)
        {
            return;
        }
        var isFinish = isFinishConstruction;
        if (isFinish)
        {
            return;
        }

        // Territories whose alliance id fails IsSameAlliance never get a construction effect.
        if (!App.ProxyMgr.AllianceProxy.IsSameAlliance(terrData.aid))
        {
            return;
        }

        if (isInBattle)
        {
            return;
        }
            
        var terr = App.ProxyMgr.AllianceTerritoryProxy.GetTerritoryStausBuyId(terrData.id);
        if (terr == null)
        {
            return;
        }

        isFinishConstruction = App.ProxyMgr.AllianceTerritoryProxy.IsFinishConstruction(terr, buildingData);
        if (isFinishConstruction)
        {
            HideBuildingEffect();
        }
    }

    /// <summary>
    /// Sets the starting construction effect after SetTerrData: shown if unfinished, hidden if
    /// finished.
    /// </summary>
    void InitEffect()
    {
        if (terrData == null)
        {
            return;
        }

        if (!App.ProxyMgr.AllianceProxy.IsSameAlliance(terrData.aid))
        {
            return;
        }

        if (isInBattle)
        {
            return;
        }
            
        var terr = App.ProxyMgr.AllianceTerritoryProxy.GetTerritoryStausBuyId(terrData.id);
        if (terr == null)
        {
            return;
        }

        isFinishConstruction = App.ProxyMgr.AllianceTerritoryProxy.IsFinishConstruction(terr, buildingData);
        if (isFinishConstruction)
        {
            HideBuildingEffect();
        }
        else
        {
            ShowBuildingEffect();
        }
    }

    public void ShowFortressBombHitEffect()
    {
        // The hit effect is fetched from the pool once, then replayed; it goes back to the pool in
        // OnRecycle.
        if (null == mFortressBombHitEffect)
        {
            mFortressBombHitEffect = ObjectPoolManager.Instance().GetObject("fortress_bomb_hit");
            Utils.AddChildAndReset(onBombHitParent, mFortressBombHitEffect,false);
            Utils.SetActive(mFortressBombHitEffect, true);
        }

        Utils.ShowEffect(mFortressBombHitEffect, true);
    }
    
    private void ClearFortressBombHitEffect()
    {
        if (null != mFortressBombHitEffect)
        {
            ObjectPoolManager.Instance().ReturnObject("fortress_bomb_hit", mFortressBombHitEffect);
            mFortressBombHitEffect = null;
        }
    }
}
