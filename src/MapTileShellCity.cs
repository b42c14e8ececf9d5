/*
 * Drives the world-map display of a city tile. SetData takes the city's server data plus relation,
 * alliance and protection details, and from them sets the title, level background colour, captured
 * and alliance banners, camp icon, leadership badge and protection effect. It stores the city
 * data, which OnHeartBeat reuses each beat to refresh the defense bar and check whether a timed
 * skin has expired, so SetData has to run before the first heartbeat. The defense ratio drives a
 * small Fine, Damage and DamageHeavy state, whose effects are spawned from and returned to the
 * game object pool, while ShowCityBroken forces a collapse effect. Last-applied caches skip
 * redundant banner, title and badge updates, and OnRecycle removes the protection, status and
 * bomb-hit effects.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using proto_structs;
using GDSKit;

public class MapTileShellCity : MapTileShellBase
{
    /// <summary>
    /// Authored local positions captured in Init, used as origins when SetMapShowState moves the
    /// leadership badge, banner and camp icon toward their center positions.
    /// </summary>
    private Vector3 mCampLeadershipOriPos;
    private Vector3 mBannerOriPos;
    private Vector3 mCampIconOrigPos;
    /// <summary>
    /// Last strings applied to the captured flag, alliance banner and title; SetData compares
    /// against them to skip reapplying unchanged values.
    /// </summary>
    private string mLastAllianceFlag = string.Empty;
    private string mLastCapturedFlag = string.Empty;
    private string mLastTitle = string.Empty;
    public GameObject uiRoot;
    public TextMesh lblTitle;
    public GameObject sprSelfFlag;
    public GameObject allianceInfo;
    public TextMesh lblAllianceTag;
    public MapAllianceBanner sprAllianceBanner;
    public MapAllianceBanner capturedFlag;
    public GameObject pfbProtectEffect;

    /// <summary>
    /// Level background tints per relation; GetLevelBgColor picks one, and any other relation
    /// leaves the background transparent.
    /// </summary>
    public Color lvBgSelfColor;
    public Color lvBgAllianceColor;
    public Color lvBgCampColor;
    public Color lvBgOtherCampColor;
    /// <summary>
    /// Target position and near/far scales passed to the base UpdatePosByState and
    /// UpdateScaleByState for the alliance banner as the map show state changes.
    /// </summary>
    public Vector3 bannerCenterPos;
    public float bannerScaleNear;
    public float bannerScaleFar;

    public GameObject CampIcon;
    public Vector3 leadershipCenterPos;
    /// <summary>
    /// Its sprite comes from its own Sprite2DList: the first campLeadershipSpriteCount entries are
    /// camp positions and capital-office sprites follow them.
    /// </summary>
    public SpriteRenderer campLeadershipIcon;
    //制霸归属图片数量，按下标对应校尉、主计、宪兵、工兵、指挥官、元帅、司空
    public int campLeadershipSpriteCount = 7;


    public Vector3 campIconCenterPos;

    //城市血量       
    public GameObject defenseRoot;
    /// <summary>
    /// Its x scale is set to the current/max defense ratio and its colour to green, yellow or red.
    /// </summary>
    public SpriteRenderer foreDefenseBar;

    /// <summary>
    /// Status-effect templates, each spawned from and recycled to the pool under the matching name
    /// below.
    /// </summary>
    public GameObject effectDamageTmp;
    public GameObject effectDamageHeavyTmp;
    public GameObject effectBrokenTmp;
    static string effectDamageName = "EffectMapCityDamage";
    static string effectDamageHeavyName = "EffectMapCityDamageHeavy";
    static string effectBrokenName = "EffectMapCityCollapse";

    public float campScaleNear;
    public float campScaleFar;

    public GameObject onBombHitParent;

    /// <summary>
    /// City part of the currently attached model, refreshed in AttachPart and used by
    /// UpdateSatellite.
    /// </summary>
    private MapTilePartCity mPart;
    /// <summary>
    /// Server data from the last SetData; UpdateCityDefense, UpdateSkin and UpdateSatellite read
    /// it, and Init clears it to null.
    /// </summary>
    private proto_structs.MapCity mcityData;
    /// <summary>
    /// Fetched lazily the first time a badge is shown, then reused.
    /// </summary>
    private Sprite2DList mCampLeadershipIconList;
    /// <summary>
    /// Visual damage level: Damage and DamageHeavy come from the defense ratio, Broken only from
    /// ShowCityBroken.
    /// </summary>
    private enum CityStatus
    {
        Fine,
        Damage,       //残垣断壁
        DamageHeavy,  //浓烟烈火
        Broken,       //灰飞烟灭
    }
    private GameObject mGoProtectEffect;
    /// <summary>
    /// Server time up to which the city counts as protected; HideProtect resets it to zero.
    /// </summary>
    private long mDefenseUntilTime;

    protected override void Init()
    {
        // Captured once here as the origins for the position interpolation in SetMapShowState.
        mBannerOriPos = sprAllianceBanner.transform.localPosition;
        mCampIconOrigPos = CampIcon.transform.localPosition;
        mCampLeadershipOriPos = campLeadershipIcon.transform.localPosition;

        mcityData = null;
        base.Init();
    }

    public override MapViewTileType ViewTileType
    {
        get { return MapViewTileType.City; }
    }

    public override void SetPitch(float eulurX)
    {
        base.SetPitch(eulurX);
        // Applies the opposite of the pitch to the self flag's x rotation so it offsets that tilt.
        sprSelfFlag.transform.localEulerAngles = new Vector3(-eulurX, 0, 0);
    }

    public override void SetMapShowState(MapView.MapShowState state, float processRate)
    {
        base.SetMapShowState(state, processRate);
        // All three markers are moved between origin and center position, but only the banner and
        // camp icon are scaled; the leadership badge keeps its scale.
        UpdatePosByState(state, processRate, sprAllianceBanner.transform, mBannerOriPos, bannerCenterPos);
        UpdatePosByState(state, processRate, CampIcon.transform, mCampIconOrigPos, campIconCenterPos);
        UpdatePosByState(state, processRate, campLeadershipIcon.transform, mCampLeadershipOriPos, leadershipCenterPos);
        UpdateScaleByState(state, processRate, sprAllianceBanner.transform, bannerScaleNear, bannerScaleFar);
        UpdateScaleByState(state, processRate, CampIcon.transform, campScaleNear, campScaleFar);
    }



    public override void OnHeartBeat()
    {
        UpdateCityDefense();
        UpdateSkin();
    }

    public void SetData(string title, MapCity cityData, List<SatelliteCity> satellityCities, uint level, CampType logCamp, long defenseUntil, RelationType eRelation,
        PlacedFlagAlliance placedInfo = null, string allianceTag = null, string allianceBanner = null)
    {
        // Clears damage state and effects left from a previous use; the defense refresh at the end
        // can bring Damage back.
        this.gameObject.SetActive(true);
        cityStatus = CityStatus.Fine;
        ClearCityStatusEffect();

        // Stored before UpdateSatellite, which reads it.
        mcityData = cityData;
        uiRoot.SetActive(true);
        SetLevel(level);
        UpdateSatellite();
        // 占领者旗帜
        {
            // Missing placed-flag info or an empty flag hides the captured flag; a flag string
            // different from the last one shows it and redraws the banner.
            var capFlag = placedInfo != null ? placedInfo.allianceFlag : string.Empty;
            if (string.IsNullOrEmpty(capFlag))
            {
                Utils.SetActive(capturedFlag.gameObject, false);
            }
            else
            {
                if (mLastCapturedFlag != capFlag)
                {
                    Utils.SetActive(capturedFlag.gameObject, true);
                    capturedFlag.SetFlagStr(capFlag);
                    mLastCapturedFlag = capFlag;
                }
            }
        }

        //新手期不显示己方的阵营图标
        {
            // Compares the camp recorded on the map tile at this coord with the city's camp.
            MapTileVO tileVO = App.ProxyMgr.MapProxy.GetTile(coord);
            if (AppEnv.IsFTE)
            {
                CampIcon.gameObject.SetActive(false);
            }
            else
            {
                //和当前自己所属阵营不一样,才显示阵营图标（城池是中立阵营，不用显示阵营图标）
                if (tileVO.camp != (int)cityData.camp && cityData.camp != CampType.CAMP_TYPE_NEUTRAL)
                {
                    CampIcon.gameObject.SetActive(true);
                    Sprite2DList sprite = CampIcon.GetComponent<Sprite2DList>();
                    SpriteRenderer renderer = CampIcon.GetComponent<SpriteRenderer>();
                    // The sprite is chosen by the camp enum's integer value, so the Sprite2DList
                    // order has to follow CampType.
                    renderer.sprite = sprite.sprites[(int)cityData.camp];
                }
                else
                {
                    CampIcon.gameObject.SetActive(false);
                }
            }
        }

        // Tag and banner appear only when HasAlliance accepts the tag; the tag is shown in
        // brackets, e.g. ABC becomes [ABC].
        if (!AllianceProxy.HasAlliance(allianceTag))
        {
            allianceInfo.SetActive(false);
            sprAllianceBanner.gameObject.SetActive(false);
        }
        else
        {
            allianceInfo.SetActive(true);
            lblAllianceTag.text = "[" + allianceTag + "]";
            sprAllianceBanner.gameObject.SetActive(true);
            //只有名称发生变化,才执行更新操作
            if (mLastAllianceFlag != allianceBanner)
            {
                sprAllianceBanner.SetFlagStr(allianceBanner);
                mLastAllianceFlag = allianceBanner;
            }
        }

        sprLevelBg.color = GetLevelBgColor(eRelation);
        // The self flag shows only for the player's own city, and its effect colour follows
        // logCamp when the effect component is present.
        sprSelfFlag.gameObject.SetActive(eRelation == RelationType.my);
        if (eRelation == RelationType.my)
        {
            MapTileCityFlagEffect effectComp = sprSelfFlag.GetComponent<MapTileCityFlagEffect>();
            if (null != effectComp)
            {
                effectComp.SetEffectColor(logCamp);
            }
        }

        //只有名称发生变化,才执行更新操作
        if (mLastTitle != title)
        {
            // Title is shortened by EllipsisTextMeshString against a 155 limit so it fits the
            // label.
            lblTitle.text = Utils.EllipsisTextMeshString(title, lblTitle, 155.0f);
            mLastTitle = title;
        }

        // Protection is checked against current server time: an end time at or after now shows the
        // effect and starts the per-second check, otherwise HideProtect also zeroes the stored
        // time.
        mDefenseUntilTime = defenseUntil;
        if (IsInProtectStatus())
        {
            ShowProtect();
        }
        else
        {
            HideProtect();
        }
        // Refreshes the defense bar right away instead of waiting for the next heartbeat.
        UpdateCityDefense();
        UpdateCampleadership(cityData.playerCampPosition, cityData.playerCapitalPosition);
    }

    private Color GetLevelBgColor(RelationType eRelation)
    {
        // Relations other than the four below leave the background transparent.
        Color bgColor = Color.clear;
        switch (eRelation)
        {
            case RelationType.my:
                bgColor = lvBgSelfColor;
                break;
            case RelationType.guild:
                bgColor = lvBgAllianceColor;
                break;
            case RelationType.camp:
                bgColor = lvBgCampColor;
                break;
            case RelationType.otherCamp:
                bgColor = lvBgOtherCampColor;
                break;
        }

        return bgColor;
    }

    /// <summary>
    /// MinValue means nothing applied yet, so the first call gets past the cache check.
    /// </summary>
    private int mLastSetCampLeadership = int.MinValue;
    private int mLastSetCapitalOffice = int.MinValue;
    private void UpdateCampleadership(CampPosition campLeadership, CapitalPosition capitalOffice)
    {
        // Skips work when both positions match the previous call.
        if (mLastSetCampLeadership == (int)campLeadership &&
            mLastSetCapitalOffice == (int)capitalOffice)
        {
            return;
        }

        mLastSetCampLeadership = (int)campLeadership;
        mLastSetCapitalOffice = (int)capitalOffice;

        int spriteIndex = 0;
        // Capital offices take priority over camp positions; their sprites follow the camp ones,
        // so with a count of 7 an office whose enum value is 1 maps to 7 + 1 - 1 = 7.
        switch (capitalOffice)
        {
            case CapitalPosition.CAPITAL_POSITION_LEADER:
            case CapitalPosition.CAPITAL_POSITION_PRIMEMINISTER:
            case CapitalPosition.CAPITAL_POSITION_INTERIORMINISTER:
            case CapitalPosition.CAPITAL_POSITION_FINANCEMINISTER:
            case CapitalPosition.CAPITAL_POSITION_FOREIGNMINISTER:
            case CapitalPosition.CAPITAL_POSITION_ENERGYMINISTER:
            case CapitalPosition.CAPITAL_POSITION_DEFENSEMINISTER:
                spriteIndex = campLeadershipSpriteCount + (int)capitalOffice - 1;
                break;
            default:
                // No camp position hides the badge; otherwise camp position value n maps to sprite
                // n - 1, e.g. 3 gives index 2.
                if (campLeadership == 0)
                {
                    spriteIndex = -1;
                }
                else
                {
                    spriteIndex = mLastSetCampLeadership - 1;
                }
                break;
        }

        if (spriteIndex < 0)
        {
            campLeadershipIcon.gameObject.SetActive(false);
            return;
        }

        campLeadershipIcon.gameObject.SetActive(true);
        if (null == mCampLeadershipIconList)
        {
            mCampLeadershipIconList = campLeadershipIcon.GetComponent<Sprite2DList>();
        }
        campLeadershipIcon.sprite = mCampLeadershipIconList.sprites[spriteIndex];
    }

    private void ShowProtect()
    {
        // The effect is instantiated once and reused; later calls only reactivate it.
        if (null == mGoProtectEffect)
        {
            mGoProtectEffect = GameObject.Instantiate(pfbProtectEffect);
            Utils.AddChildAndKeepLocal(this.gameObject, mGoProtectEffect);
            // After parenting, the world rotation is zeroed and the effect lifted 0.133 in world
            // y, so its orientation does not follow the parent.
            mGoProtectEffect.transform.rotation = Quaternion.Euler(Vector3.zero);

            Vector3 pos = mGoProtectEffect.transform.position;
            mGoProtectEffect.transform.position = new Vector3(pos.x, pos.y + 0.133f, pos.z);
        }

        Utils.SetActive(mGoProtectEffect, true);

        Animator protectAni = mGoProtectEffect.GetComponent<Animator>();
        // Starts the clip at the phase matching global time so effects shown at different moments
        // stay in step: clip length 2 at Time.time 5.5 gives offset 5.5 - 2*2 = 1.5 and start
        // point 0.75.
        float proAniTotalTime = Utils.GetAnimationClip(protectAni, "protect_anim").length;
        float animaOffsetTime = Time.time - proAniTotalTime * (int)(Time.time / proAniTotalTime);
        float playPercent = animaOffsetTime / proAniTotalTime;

        protectAni.Play("protect_ani", 0, playPercent);

        // Rechecks protection every second, starting one second from now.
        InvokeRepeating("UpdateProtectStatus", 1.0f, 1.0f);
    }

    private void HideProtect()
    {
        if (null != mGoProtectEffect)
        {
            Utils.SetActive(mGoProtectEffect, false);
        }
        // Zeroes the end time and stops the per-second check; the effect object is kept for reuse.
        mDefenseUntilTime = 0;
        CancelInvoke("UpdateProtectStatus");
    }

    private void UpdateProtectStatus()
    {
        bool needToCancel = false;

        // Stops checking when the proxies are gone, since IsInProtectStatus reads server time from
        // the application proxy.
        if (null == App.ProxyMgr ||
            App.ProxyMgr.ApplicationProxy == null)
        {
            needToCancel = true;
        }
        else if (!IsInProtectStatus())
        {
            needToCancel = true;
        }

        if (needToCancel)
        {
            HideProtect();
        }
    }

    private bool IsInProtectStatus()
    {
        // Inclusive: protection still holds in the exact end second.
        return mDefenseUntilTime >= Convert.ToInt64(App.ProxyMgr.ApplicationProxy.CurrentServerTime);

    }

    public override void OnRecycle()
    {
        base.OnRecycle();
        // Stops the protect check and returns pooled effects so a reused shell starts without
        // them.
        HideProtect();
        ClearCityStatusEffect();
        ClearFortressBombHitEffect();
    }

    public override void AttachPart(GameObject tilePart)
    {
        base.AttachPart(tilePart);
        // Caches the city part of each newly attached model; UpdateSatellite depends on it.
        mPart = tilePart.GetComponent<MapTilePartCity>();
    }

    public override GameObject DetachPart()
    {
        return base.DetachPart();
    }


    public void UpdateCityDefense()
    {
        // A broken city hides the bar without touching the status effect, leaving the collapse
        // effect in place.
        if (mcityData.cityStatus == CityStatusType.CITYSTATUS_BROKEN)
        {
            Utils.SetActive(defenseRoot, false);
            return;
        }
        // CityProxy derives current defense from level, stored and max values, recovery time and
        // status.
        int cityCurDefense = CityProxy.GetCityDenfense((int)mcityData.cityLevel, mcityData.curCityDefenceVal, mcityData.maxCityDefenceVal, mcityData.recoverAt, mcityData.cityStatus);
        // At or above max the bar is hidden and Damage or DamageHeavy revert to Fine; Broken is
        // left as is.
        if (cityCurDefense >= mcityData.maxCityDefenceVal)
        {
            Utils.SetActive(defenseRoot, false);
            if (cityStatus == CityStatus.Damage || cityStatus == CityStatus.DamageHeavy)
            {
                cityStatus = CityStatus.Fine;
                ClearCityStatusEffect();
            }
            return;//满血的就隐藏掉血条
        }
        Utils.SetActive(defenseRoot, true);
        // E.g. 300 of 1000 passes 0.3, which SetDefenseProgressValue turns red and DamageHeavy.
        SetDefenseProgressValue((float)cityCurDefense / (float)mcityData.maxCityDefenceVal);
    }

    public void UpdateSkin()
    {
        // A timed skin (nonzero last_time) whose end time has passed is dropped: the skinned model
        // is recycled, the skin id zeroed, and the model for the city's level and camp position
        // attached from the pool.
        if (mcityData != null && mcityData.skinInfo != null
            && mcityData.skinInfo.skinId != 0)
        {
            if (GDSKit.skin.HasInstance((int)mcityData.skinInfo.skinId))
            {
                var skinInstance = GDSKit.skin.GetInstance((int)mcityData.skinInfo.skinId);
                if (skinInstance.last_time != 0
                    && (ulong)mcityData.skinInfo.EndTime <= App.ProxyMgr.ApplicationProxy.CurrentServerTime)
                {
                    RecyclePart();
                    // Zeroed before the prefab lookup so it receives skin info with id 0, and
                    // later heartbeats skip this block.
                    mcityData.skinInfo.skinId = 0;
                    GameObject obj = ObjectPoolManager.Instance().GetObject(MapPrefabDef.GetMapTileCityPfbName(mcityData.cityLevel, mcityData.playerCampPosition, mcityData.skinInfo));
                    AttachPart(obj);
                    // Satellites are sent again to the new part, now that the city has no skin.
                    UpdateSatellite();
                }
            }
        }
    }

    private void UpdateSatellite()
    {
        // Skinned cities pass no satellite list to the part; otherwise the city's satellite cities
        // are shown.
        if (mcityData != null && mcityData.skinInfo != null
            && mcityData.skinInfo.skinId != 0)
        {
            mPart.SetData(null, mcityData.camp);
        }
        else
        {
            mPart.SetData(mcityData.satelliteCities, mcityData.camp);

        }
    }

    void SetDefenseProgressValue(float value)
    {
        // Lerp from 0 to 1 clamps the ratio into that range.
        value = Mathf.Lerp(0, 1, value);
        Vector3 factor = foreDefenseBar.transform.localScale;
        factor.x = value;
        foreDefenseBar.transform.localScale = factor;

        
        CityStatus newStatus = CityStatus.Fine;
        // 0.7 and above is green and Fine, 0.4 up to 0.7 yellow and Damage, below 0.4 red and
        // DamageHeavy; e.g. 0.55 is Damage.
        if (value >= 0.7f)
        {
            foreDefenseBar.color = Utils.GetProgressGreenColor();
            newStatus = CityStatus.Fine;
        }
        else if (value >= 0.4f)
        {
            foreDefenseBar.color = Utils.GetProgressYellowColor();
            newStatus = CityStatus.Damage;
        }
        else
        {
            foreDefenseBar.color = Utils.GetProgressRedColor();
            newStatus = CityStatus.DamageHeavy;
        }

        // Effects are swapped only on a level change, so repeated heartbeats at the same level
        // don't respawn them.
        if (newStatus != cityStatus)
        {
            cityStatus = newStatus;

            ClearCityStatusEffect();
            AttackCityStatusEffect();
        }
    }

    public void ShowCityBroken()
    {
        // Sets Broken whatever the defense; the collapse effect also hides everything under
        // uiRoot.
        cityStatus = CityStatus.Broken;
        ClearCityStatusEffect();
        AttackCityStatusEffect();
    }

    /// <summary>
    /// Spawns the pooled effect for the current status and parents it to this shell; Fine spawns
    /// nothing, and callers clear existing effects first.
    /// </summary>
    private void AttackCityStatusEffect()
    {
        if (cityStatus == CityStatus.Damage)
        {
            effectDamage = App.GameObjectPool.SpawnGo(effectDamageTmp, effectDamageName);
            Utils.AddChildAndReset(gameObject, effectDamage, true, true);
            Utils.SetActive(effectDamage, true);
        }
        else if (cityStatus == CityStatus.DamageHeavy)
        {
            effectDamageHeavy = App.GameObjectPool.SpawnGo(effectDamageHeavyTmp, effectDamageHeavyName);
            Utils.AddChildAndReset(gameObject, effectDamageHeavy, true, true);
            Utils.SetActive(effectDamageHeavy, true);
        }
        else if (cityStatus == CityStatus.Broken)
        {
            // Broken is guarded against a second spawn and hides uiRoot, which SetData turns back
            // on.
            if (effectBroken == null)
            {
                uiRoot.SetActive(false);
                effectBroken = App.GameObjectPool.SpawnGo(effectBrokenTmp, effectBrokenName);
                Utils.AddChildAndReset(gameObject, effectBroken, true, true);
                Utils.SetActive(effectBroken, true);
            }
        }
    }

    public void ClearCityStatusEffect()
    {
        // Each effect is returned under the name it was spawned with and its field nulled, so a
        // second call does nothing.
        if (effectDamage != null)
        {
            App.GameObjectPool.RecycleGo(effectDamageName, effectDamage);
        }
        effectDamage = null;

        if (effectDamageHeavy != null)
        {
            App.GameObjectPool.RecycleGo(effectDamageHeavyName, effectDamageHeavy);
        }
        effectDamageHeavy = null;

        if (effectBroken != null)
        {
            App.GameObjectPool.RecycleGo(effectBrokenName, effectBroken);
        }
        effectBroken = null;
    }

    private GameObject effectDamage;
    private GameObject effectDamageHeavy;
    private GameObject effectBroken;
    /// <summary>
    /// Starts as Fine, the enum's first value.
    /// </summary>
    private CityStatus cityStatus;

    private GameObject mFortressBombHitEffect;
    public void ShowFortressBombHitEffect()
    {
        // Fetched from the object pool once; later hits replay it through Utils.ShowEffect.
        if (null == mFortressBombHitEffect)
        {
            mFortressBombHitEffect = ObjectPoolManager.Instance().GetObject("fortress_bomb_hit");
            Utils.AddChildAndReset(onBombHitParent, mFortressBombHitEffect);
            Utils.SetActive(mFortressBombHitEffect, true);
        }

        Utils.ShowEffect(mFortressBombHitEffect);
    }

    private void ClearFortressBombHitEffect()
    {
        if (null != mFortressBombHitEffect)
        {
            // Returned under the same key it was fetched with.
            ObjectPoolManager.Instance().ReturnObject("fortress_bomb_hit", mFortressBombHitEffect);
            mFortressBombHitEffect = null;
        }
    }
}
