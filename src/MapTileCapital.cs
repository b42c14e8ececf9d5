/*
 * Drives the capital tile, showing the defending camp's icon and switching effects depending on
 * whether the capital war activity is open. SetData stores the building data, and Refresh runs
 * again on every heartbeat and on activity state changes. While the activity is open, the protect
 * effect and occupant info are removed, and a skill effect shows while the camp's last skill is
 * still within its duration. Otherwise the protect effect and the leader name show. Pooled effects
 * are fetched once and kept until cleared.
 */
using proto_structs;
using UnityEngine;

public class MapTileCapital : MapTileShellBase
{
    public GameObject protectEffectParent;
    public GameObject onBombHitParent;
    public GameObject skillParent;
    public SpriteRenderer campIcon;
    public GameObject holdPitchObject;

    public GameObject objOccupyInfo;
    public TextMesh textName;

    public float campScaleNear;
    public float campScaleFar;

    private MapCapitalBuilding mBuildingData;

    private GameObject mProtectEffect;
    private GameObject mSkillEffect;
    
    private GameObject mFortressBombHitEffect;

    public override MapViewTileType ViewTileType
    {
        get { return MapViewTileType.Capital; }
    }

    public override void SetPitch(float eulurX)
    {
        base.SetPitch(eulurX);
        // After the base pitch is applied, this object's world rotation is set back to zero
        // whatever pitch the tile gets.
        holdPitchObject.transform.eulerAngles = Vector3.zero;
    }

    protected override bool HidePartInMark
    {
        get { return false; }
    }

    public override void OnRecycle()
    {
        base.OnRecycle();
        ClearFortressBombHitEffect();
    }

    public override void SetMapShowState(MapView.MapShowState state, float processRate)
    {
        base.SetMapShowState(state, processRate);
        UpdateScaleByState(state, processRate, campIcon.transform, campScaleNear, campScaleFar);
    }

    public void SetData(MapCapitalBuilding capitalBuild)
    {
        mBuildingData = capitalBuild;
        Refresh();
    }

    /** 活动状态变化  */
    public void OnCapitalActivityStateChange()
    {
        Refresh();
    }

    /** 其他情况自动刷新 */
    public override void OnHeartBeat()
    {
        Refresh();
    }

    private void Refresh()
    {
        /** 更新图标 */
        if (mBuildingData != null && mBuildingData.defCamp != CampType.CAMP_TYPE_NEUTRAL)
        {
            // The defending camp's type indexes the sprite list; a neutral defender or missing
            // data hides the icon.
            campIcon.gameObject.SetActive(true);
            var list = campIcon.GetComponent<Sprite2DList>();
            campIcon.sprite = list.sprites[(int) mBuildingData.defCamp];
        }
        else
        {
            campIcon.gameObject.SetActive(false);
        }

        // An open activity removes protection and occupant info; a closed one shows protection and
        // the leader name and clears the skill effect.
        if (App.ProxyMgr.CapitalWarProxy.IsActivityOpen)
        {
            /** 战斗期间 */
            ClearProtectEffect();
            SetOccupyInfo(false);
            // The skill effect shows only for a non-neutral camp while lastUseAt plus the skill
            // duration is still after server time; for example, a last use of 1000 with a duration
            // of 300 stays active until server time reaches 1300.
            if (mBuildingData != null && mBuildingData.skill.camp != CampType.CAMP_TYPE_NEUTRAL &&
                System.Convert.ToInt64(mBuildingData.skill.lastUseAt) + System.Convert.ToInt64(
                    App.ProxyMgr.CapitalWarProxy.CapitalSkillDurationTime) >
                System.Convert.ToInt64(App.ProxyMgr.ApplicationProxy.CurrentServerTime))
            {
                ShowSkillEffect();
            }
            else
            {
                ClearSkillEffect();
            }
        }
        else
        {
            /** 非战斗期间 */
            ShowProtectEffect();
            ClearSkillEffect();
            SetOccupyInfo(true);
        }
    }

    public void ShowProtectEffect()
    {
        // Fetched from the pool once and replayed on later calls; ClearProtectEffect returns it
        // when the activity opens.
        if (null == mProtectEffect)
        {
            mProtectEffect = ObjectPoolManager.Instance().GetObject("city_defend");
            Utils.AddChildAndReset(protectEffectParent, mProtectEffect,false);
            Utils.SetActive(mProtectEffect, true);
        }

        Utils.ShowEffect(mProtectEffect, true);
    }

    private void ClearProtectEffect()
    {
        if (null != mProtectEffect)
        {
            ObjectPoolManager.Instance().ReturnObject("city_defend", mProtectEffect);
            mProtectEffect = null;
        }
    }

    public void ShowSkillEffect()
    {
        if (null == mSkillEffect)
        {
            mSkillEffect = ObjectPoolManager.Instance().GetObject("ef_capitalkill");
            Utils.AddChildAndReset(skillParent, mSkillEffect,false);
            Utils.SetActive(mSkillEffect, true);
        }

        Utils.ShowEffect(mSkillEffect, true);
    }

    private void ClearSkillEffect()
    {
        // Returned to the pool as soon as the skill window ends, so a later skill use fetches a
        // fresh instance.
        if (null != mSkillEffect)
        {
            ObjectPoolManager.Instance().ReturnObject("ef_capitalkill", mSkillEffect);
            mSkillEffect = null;
        }
    }

    public void ShowFortressBombHitEffect()
    {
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

    private void SetOccupyInfo(bool isShow)
    {
        Utils.SetActive(objOccupyInfo, isShow);

        // The info stays hidden when the leader name is empty or the data is missing, even if
        // isShow is true.
        if (isShow && mBuildingData != null && !string.IsNullOrEmpty(mBuildingData.leaderName))
        {
            textName.text = mBuildingData.leaderName;
        }
        else
        {
            Utils.SetActive(objOccupyInfo, false);
        }
    }
}
