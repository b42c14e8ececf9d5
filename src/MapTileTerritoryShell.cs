/*
 * Shows an alliance territory building on a map tile. SetTerrData stores the territory record and
 * reads the tile's camp to decide whether the tile is neutral. It then fills the tag label, camp
 * icon and banner, registers for heartbeat events and chooses between the construction effect and
 * the normal effect. While endurance is below the building's limit, both Update and the heartbeat
 * recompute it, refresh the health bar and keep checking whether construction has finished.
 * isInBattle pauses those checks until RmBattlingEffect restores the right effect. OnRecycle
 * clears the data, returns pooled effects, restores positions and unregisters the listener, so a
 * recycled shell needs SetTerrData again.
 */
using UnityEngine;
using proto_structs;

public class MapTileTerritoryShell : MapAllianceBuildingShellBase, EventKit.IEventListener
{
    /// <summary>
    /// Seconds between endurance recomputations in Update; deltaTime accumulates frame time against
    /// it.
    /// </summary>
    private float updateInterval = 1f;
    public MapTileTerritoryShell()
    {
    }
    private const string treePrefix = "AllianceTerritory_tree";
    public GameObject treeNormal;
    public GameObject treeEast;
    public GameObject treeNorth;

    public MapAllianceBanner sprAllianceBanner;
    public SpriteRenderer thumbnailPraent;

    public GameObject onBombHitParent;

    /// <summary>
    /// Tree object currently spawned from the pool; its name is the prefab name, which LoadTree
    /// compares to skip respawning the same tree.
    /// </summary>
    private GameObject buildingTree;
    private AllianceTerritory terrData;
    private MapAllianceTerritory mapdata;
    private GameObject buildingEffectObj;
    public GameObject normalEffect;

    public GameObject allianceInfo;
    public TextMesh lbAllianceTag;


    public GameObject CampIcon;

    public Vector3 campIconCenterPos;
    private Vector3 mCampIconOrigPos;
    private Vector3 mBannerOriPos;
    public Vector3 bannerCenterPos;

    public float iconNearScale;
    public float iconFarScale;

    public float bannerScaleNear;
    public float bannerScaleFar;

    public float bloodNearScale;
    public float bloodFarScale;

    public GameObject buildingEffectPrefab;

    private SpriteRenderer[] thumbnailRenders;
    /// <summary>
    /// Set in SetTerrData from the tile's camp; only when true is the camp icon shown and moved or
    /// scaled in SetMapShowState.
    /// </summary>
    private bool isInNeutralArea = false;


    private float deltaTime = 0;
    private bool isInBattle = false;
    /// <summary>
    /// Once true, Update and the heartbeat stop calling CheckIsConstruction.
    /// </summary>
    private bool isFinishConstruction = false;

    private GameObject mFortressBombHitEffect;

    /// <summary>
    /// Caches the icon's and banner's starting local positions; SetMapShowState interpolates from
    /// them and OnRecycle puts them back.
    /// </summary>
    protected override void Init()
    {
        base.Init();
        mCampIconOrigPos = CampIcon.transform.localPosition;
        mBannerOriPos = sprAllianceBanner.transform.localPosition;

    }

    /// <summary>
    /// A null argument leaves the shell unchanged. buildingData must be assigned before
    /// UpdateEndsure and InitEffect, since both read it for the endurance limit and the
    /// construction check.
    /// </summary>
    public void SetTerrData(MapAllianceTerritory terrData)
    {
        if (terrData == null)
        {
            return;
        }
        this.coord = new Coord((int)terrData.terr.x, (int)terrData.terr.y);
        MapTileVO mapTileVO = App.ProxyMgr.MapProxy.GetTile(this.coord);
        isInNeutralArea = (mapTileVO.camp == (int)CampType.CAMP_TYPE_NEUTRAL);
        this.terrData = terrData.terr;
        mapdata = terrData;
        this.buildingData = GDSKit.alliance_building.GetInstance(terrData.terr.type);
        UpdateEndsure();
        if (lbAllianceTag != null)
        {
            Utils.SetActive(allianceInfo, true);
            // Label shows the tag in brackets followed by the building name, e.g. tag "ABC" gives
            // "[ABC]" plus the name.
            lbAllianceTag.text = "[" + mapdata.allianceTag + "]" + AllianceTerritoryProxy.GetAllianceBuildingName(this.terrData.type);
        }
        // Paired with the Remove in OnRecycle.
        App.EventMgr.Register(EventId.HeartBeat, this);
        InitEffect();
        CampIcon.SetActive(isInNeutralArea);
        if (isInNeutralArea)
        {
            Sprite2DList sp2List = CampIcon.GetComponent<Sprite2DList>();
            SpriteRenderer iconSpr = CampIcon.GetComponent<SpriteRenderer>();
            // The camp type's integer value indexes the sprite list, so the list order must follow
            // the CampType values.
            iconSpr.sprite = sp2List.sprites[(int)mapdata.campType];


        }
        Utils.SetActive(sprAllianceBanner.gameObject,true);
        sprAllianceBanner.SetFlagStr(terrData.allianceFlag);

    }
    /// <summary>
    /// Returns early when the current tree already has the wanted name; otherwise the old tree goes
    /// back to the pool under its own name before the new one is spawned and parented. East and
    /// north camps have their own templates; south, west and neutral share treeNormal.
    /// </summary>
    private void LoadTree(CampType camp)
    {
        string pergabName = GetTreePrefabName(camp);
        if (buildingTree != null && buildingTree.name.Equals(pergabName))
        {
            return;
        }
        if (buildingTree != null)
        {
            App.GameObjectPool.RecycleGo(buildingTree.name, buildingTree);
        }
        GameObject treeTemplte = null;
        switch (camp)
        {
            case CampType.CAMP_TYPE_E:
                treeTemplte = treeEast;
                break;
            case CampType.CAMP_TYPE_N:
                treeTemplte = treeNorth;
                break;
            case CampType.CAMP_TYPE_S:
            case CampType.CAMP_TYPE_W:
            case CampType.CAMP_TYPE_NEUTRAL:
                treeTemplte = treeNormal;
                break;
        }

        buildingTree = App.GameObjectPool.SpawnGo(treeTemplte, pergabName);
        buildingTree.name = pergabName;
        Utils.AddChildAndReset(this.gameObject, buildingTree);

    }
    /// <summary>
    /// East gives "AllianceTerritory_tree_east", north gives "AllianceTerritory_tree_north", and
    /// south, west and neutral give the bare prefix; any other camp returns an empty string.
    /// </summary>
    private string GetTreePrefabName(CampType camp)
    {
        string pergabName = string.Empty;
        switch (camp)
        {
            case CampType.CAMP_TYPE_E:
                pergabName = treePrefix + "_east";
                break;
            case CampType.CAMP_TYPE_N:
                pergabName = treePrefix + "_north";
                break;
            case CampType.CAMP_TYPE_S:
            case CampType.CAMP_TYPE_W:
            case CampType.CAMP_TYPE_NEUTRAL:
                pergabName = treePrefix;
                break;
        }
        return pergabName;
    }

    /// <summary>
    /// Only HeartBeat is handled, and only while data is set.
    /// </summary>
    public void OnEvent(EventId eventId, object param)
    {
        if (terrData == null)
        {
            return;
        }
        switch (eventId)
        {
            case EventId.HeartBeat:
                {
                    if (terrData == null)
                    {
                        return;
                    }
                    // At full endurance neither the endurance refresh nor the construction check
                    // runs.
                    if (this.currEndsure >= buildingData.endure_limit)
                    {
                        return;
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
    /// <summary>
    /// The proxy works out current endurance from the limit, the stored endurance, its update time,
    /// the buff and the recovery rate. The health bar is shown only below the limit, filled with
    /// current over limit, e.g. 300 of 1000 gives 0.3; at or above the limit it is hidden.
    /// </summary>
    protected override void UpdateEndsure()
    {
        base.UpdateEndsure();
        if (terrData == null)
        {
            return;
        }
        int currEndsure = App.ProxyMgr.AllianceTerritoryProxy.GetCurrEndsure(buildingData.endure_limit, (int)terrData.endurance, terrData.enduranceUpdatedAt, terrData.enduBuffIn10K, buildingData.endure_recover);
        this.currEndsure = currEndsure;
        if (this.mBloodRoot == null)
        {
            return;
        }
        if (currEndsure < buildingData.endure_limit)
        {
            Utils.SetActive(this.mBloodRoot, true);
        }
        else
        {
            Utils.SetActive(this.mBloodRoot, false);
            return;
        }
        SetBloodValue((float)currEndsure / (float)buildingData.endure_limit);
    }


    /// <summary>
    /// Subtracting updateInterval rather than zeroing keeps the leftover time: with an interval of
    /// 1 and 1.25 accumulated, one refresh runs and 0.25 carries over. The construction check runs
    /// every frame while endurance is below the limit.
    /// </summary>
    private void Update()
    {
        if (terrData == null)
        {
            return;
        }
        if (this.currEndsure >= buildingData.endure_limit)
        {
            return;
        }
        deltaTime += Time.deltaTime;
        if (deltaTime >= updateInterval)
        {
            UpdateEndsure();
            deltaTime -= updateInterval;
        }
		if (!isFinishConstruction)
		{
			CheckIsConstruction();
		}
    }

    /// <summary>
    /// Clearing terrData makes Update, OnEvent, UpdateEndsure and CheckIsConstruction return early
    /// until SetTerrData is called again.
    /// </summary>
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
        sprAllianceBanner.gameObject.transform.localPosition = mBannerOriPos;
        CampIcon.transform.localPosition = mCampIconOrigPos;
        App.EventMgr.Remove(EventId.HeartBeat, this);
    }


    /// <summary>
    /// Rotates the label and health bar by the negative pitch on X, cancelling the tile's tilt for
    /// them.
    /// </summary>
    public override void SetPitch(float eulurX)
    {
        base.SetPitch(eulurX);
        allianceInfo.transform.localEulerAngles = new Vector3(-eulurX, 0, 0);
        mBloodRoot.transform.localEulerAngles = new Vector3(-eulurX, 0, 0);
    }

    public override MapViewTileType ViewTileType
    {
        get { return MapViewTileType.Territory; }
    }
    void OnDestroy()
    {

    }
    /// <summary>
    /// The banner is always moved and scaled; the camp icon is only for neutral tiles.
    /// </summary>
    public override void SetMapShowState(MapView.MapShowState state, float processRate)
    {
        base.SetMapShowState(state, processRate);
        UpdatePosByState(state, processRate, sprAllianceBanner.transform, mBannerOriPos, bannerCenterPos);
        UpdateScaleByState(state, processRate, sprAllianceBanner.transform, bannerScaleNear, bannerScaleFar);
        if (isInNeutralArea)
        {
            UpdatePosByState(state, processRate, this.CampIcon.transform, mCampIconOrigPos, campIconCenterPos);
            UpdateScaleByState(state, processRate, this.CampIcon.transform, iconNearScale, iconFarScale);
        }
        if (thumbnailRenders == null)
        {
            // Fetched once, including inactive children, so the first call also covers renderers
            // under the thumbnail parent while it is hidden.
            thumbnailRenders = thumbnailPraent.GetComponentsInChildren<SpriteRenderer>(true); 

        }
        switch (state)
        {
            case MapView.MapShowState.Normal:
                Utils.SetActive(thumbnailPraent.gameObject, false);
               
                break;
            case MapView.MapShowState.Changing:
                Utils.SetActive(thumbnailPraent.gameObject, true);
                // Thumbnail fades as the transition progresses, e.g. processRate 0.25 gives alpha
                // 0.75.
                Utils.UpdateRendersAlpha(thumbnailRenders, (1.0f - processRate));
                break;
            case MapView.MapShowState.Mark:
                Utils.SetActive(thumbnailPraent.gameObject, true);
                Utils.UpdateRendersAlpha(thumbnailRenders, 1.0f);
               
                break;
        }

        
    }
    
   
   
    /// <summary>
    /// Hides both building effects; isInBattle then blocks CheckIsConstruction and InitEffect from
    /// showing them again.
    /// </summary>
    public override void ShowBattlingEffect()
    {
        base.ShowBattlingEffect();
        HideNormEffect();
        HideBuildEffect();
        isInBattle = true;
    }
    /// <summary>
    /// Acts only if a battle was flagged and data is set. For the own alliance, a finished building
    /// gets the normal effect; otherwise status is queried again, and a missing record just clears
    /// the flag. Other alliances get the normal effect. The flag is cleared in every case.
    /// </summary>
    public override void RmBattlingEffect()
    {
        base.RmBattlingEffect();
        if (this.terrData != null)
        {
            if (isInBattle)
            {
                if (App.ProxyMgr.AllianceProxy.IsSameAlliance(this.terrData.aid))
                {
                    if (isFinishConstruction)
                    {
                        HideBuildEffect();
                        ShowNormalEffect();
                    }
                    else
                    {
                        AllianceTerritory terr = App.ProxyMgr.AllianceTerritoryProxy.GetTerritoryStausBuyId(this.terrData.id);
                        if (terr == null)
                        {
                            isInBattle = false;
                            return;
                        }
                        isFinishConstruction = App.ProxyMgr.AllianceTerritoryProxy.IsFinishConstruction(terr, buildingData);
                        if (isFinishConstruction)
                        {
                            HideBuildEffect();
                            ShowNormalEffect();
                        }
                        else
                        {
                            HideNormEffect();
                            ShowBuildEffect();
                        }

                    }

                }
                else
                {
                    ShowNormalEffect();
                    HideBuildEffect();
                }
            }
        }
        isInBattle = false;
    }

    /// <summary>
    /// Runs only for the own alliance, outside battle and before completion. When the proxy reports
    /// it finished, the construction effect is swapped for the normal one; an unfinished result
    /// changes nothing.
    /// </summary>
    private void CheckIsConstruction()
    {
        if (this.terrData == null)
        {
            return;
        }
        if (isFinishConstruction)
        {
            return;
        }
        if (!(App.ProxyMgr.AllianceProxy.IsSameAlliance(this.terrData.aid)))
        {
            return;
        }
        if (isInBattle)
        {
            return;
        }
        AllianceTerritory terr = App.ProxyMgr.AllianceTerritoryProxy.GetTerritoryStausBuyId(this.terrData.id);
        if (terr == null)
        {
            return;
        }
        isFinishConstruction = App.ProxyMgr.AllianceTerritoryProxy.IsFinishConstruction(terr, buildingData);
        if (isFinishConstruction)
        {
            HideBuildEffect();
            ShowNormalEffect();
        }
        return;

    }

    private void HideNormEffect()
    {
        if (normalEffect != null) Utils.SetActive(normalEffect, false);
    }

    private void ShowNormalEffect()
    {
        if (normalEffect != null) Utils.SetActive(normalEffect, true);
    }
    private void HideBuildEffect()
    {
        if (buildingEffectObj != null)
        {
            Utils.SetActive(buildingEffectObj, false);
        }
    }
    /// <summary>
    /// Spawns the effect on first use under the prefab's name, which OnRecycle then uses as the
    /// pool key; later calls only reactivate it.
    /// </summary>
    private void ShowBuildEffect()
    {
        if (buildingEffectObj == null)
        {
            buildingEffectObj = App.GameObjectPool.SpawnGo(buildingEffectPrefab, buildingEffectPrefab.name); 
            buildingEffectObj.name = buildingEffectPrefab.name;
            Utils.AddChildAndReset(this.gameObject, buildingEffectObj);
            Utils.SetActive(buildingEffectObj, true);
        }
        else
        {
            Utils.SetActive(buildingEffectObj, true);
        }
    }
    /// <summary>
    /// Sets the starting effect for the own alliance's building; for other alliances both effects
    /// are left as they are.
    /// </summary>
    private void InitEffect()
    {
        if (terrData == null)
        {
            return;
        }
        if (!(App.ProxyMgr.AllianceProxy.IsSameAlliance(this.terrData.aid)))
        {
            return;
        }
        if (isInBattle)
        {
            return;
        }
        AllianceTerritory terr = App.ProxyMgr.AllianceTerritoryProxy.GetTerritoryStausBuyId(this.terrData.id);
        if (terr == null)
        {
            return;
        }
        isFinishConstruction = App.ProxyMgr.AllianceTerritoryProxy.IsFinishConstruction(terr, buildingData);
        if (isFinishConstruction)
        {
            HideBuildEffect();
            ShowNormalEffect();
        }
        else
        {
            ShowBuildEffect();
            HideNormEffect();
        }

    }

    /// <summary>
    /// The first call takes the object from ObjectPoolManager under "fortress_bomb_hit" and parents
    /// it; later calls replay the same object.
    /// </summary>
    public void ShowFortressBombHitEffect()
    {
        if (null == mFortressBombHitEffect)
        {
            mFortressBombHitEffect = ObjectPoolManager.Instance().GetObject("fortress_bomb_hit");
            Utils.AddChildAndReset(onBombHitParent, mFortressBombHitEffect, false, false);
            Utils.SetActive(mFortressBombHitEffect, true);
        }
        Utils.ShowEffect(mFortressBombHitEffect);
    }

    void ClearFortressBombHitEffect()
    {
        if (null != mFortressBombHitEffect)
        {
            // Returned under the same key it was taken with, then dropped so the next hit fetches
            // a fresh one.
            ObjectPoolManager.Instance().ReturnObject("fortress_bomb_hit", mFortressBombHitEffect);
            mFortressBombHitEffect= null;
        }
    }
}
