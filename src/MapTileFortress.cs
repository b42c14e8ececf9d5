/*
 * Drives a fortress map tile from a capital building record: a camp icon, a protect effect shown
 * while the capital-war activity is closed, and bomb hit and cannon shot effects. SetData stores
 * the record and refreshes, and activity state changes and heartbeats refresh again, so the icon
 * and protect effect follow server time and activity state. Each effect is fetched from
 * ObjectPoolManager on first show, parented under its anchor object, and returned under the same
 * pool key when cleared. Recycling clears the two bomb effects, while the protect effect is
 * cleared only by Refresh once the activity opens.
 */
using proto_structs;
using ProtoBuf;
using UnityEngine;

public class MapTileFortress : MapTileShellBase
{
    public GameObject protectEffectParent;
    public GameObject onBombHitParent;
    public GameObject shootBombParent;
    public SpriteRenderer campIcon;
    public GameObject holdPitchObject;
    private MapCapitalBuilding mBuildingData;
    private GameObject mProtectEffect;
    private GameObject mFortressBombHitEffect;
    private GameObject mShootBombEffect;

    public override MapViewTileType ViewTileType
    {
        get { return MapViewTileType.Fortress; }
    }

    public override void SetPitch(float eulurX)
    {
        base.SetPitch(eulurX);
        // After the base tilts the whole tile, holdPitchObject gets zero world rotation so it
        // stays upright whatever the pitch.
        holdPitchObject.transform.eulerAngles = Vector3.zero;
    }

    /// <summary>
    /// False keeps the part visible in the Changing and Mark display states, which the base would
    /// otherwise hide.
    /// </summary>
    protected override bool HidePartInMark
    {
        get { return false; }
    }

    public override void OnRecycle()
    {
        base.OnRecycle();
        ClearFortressBombHitEffect();
        ClearShootBombEffect();
    }

    public void SetData(MapCapitalBuilding capitalBuild)
    {
        mBuildingData = capitalBuild;
        Refresh();
    }

    public void OnCapitalActivityStateChange()
    {
        Refresh();
    }

    public override void OnHeartBeat()
    {
        Refresh();
    }

    private void Refresh()
    {
        // The icon shows only when a record is set, its defending camp is not neutral, takenAt is
        // earlier than the current server time and the activity is open; any other case hides it.
        if (mBuildingData != null && mBuildingData.defCamp != CampType.CAMP_TYPE_NEUTRAL
            && mBuildingData.takenAt < App.ProxyMgr.ApplicationProxy.CurrentServerTime
            && App.ProxyMgr.CapitalWarProxy.IsActivityOpen)
        {
            campIcon.gameObject.SetActive(true);
            var sprite2DList = campIcon.GetComponent<Sprite2DList>();
            // The sprite is picked by the numeric value of defCamp, so the Sprite2DList order must
            // follow the CampType values.
            campIcon.sprite = sprite2DList.sprites[(int) mBuildingData.defCamp];
        }
        else
        {
            campIcon.gameObject.SetActive(false);
        }

        // The protect effect is shown while the activity is closed and returned to the pool while
        // it is open.
        if (App.ProxyMgr.CapitalWarProxy.IsActivityOpen)
        {
            ClearProtectEffect();
        }
        else
        {
            ShowProtectEffect();
        }
    }

    public void ShowProtectEffect()
    {
        // The pooled object is fetched and parented only once; later calls just show the existing
        // effect again.
        if (null == mProtectEffect)
        {
            mProtectEffect = ObjectPoolManager.Instance().GetObject("city_defend");
            Utils.AddChildAndReset(protectEffectParent, mProtectEffect, false, false);
            Utils.SetActive(mProtectEffect, true);
        }

        Utils.ShowEffect(mProtectEffect, true);
    }

    private void ClearProtectEffect()
    {
        if (null != mProtectEffect)
        {
            // The same key used in GetObject is used here, and the field is nulled so the next
            // show fetches a fresh object.
            ObjectPoolManager.Instance().ReturnObject("city_defend", mProtectEffect);
            mProtectEffect = null;
        }
    }

    public void ShowFortressBombHitEffect()
    {
        if (null == mFortressBombHitEffect)
        {
            mFortressBombHitEffect = ObjectPoolManager.Instance().GetObject("fortress_bomb_hit");
            Utils.AddChildAndReset(onBombHitParent, mFortressBombHitEffect, false, false);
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

    public void ShowShootBombEffect()
    {
        if (null == mShootBombEffect)
        {
            mShootBombEffect = ObjectPoolManager.Instance().GetObject("ef_paotongyan");
            Utils.AddChildAndReset(shootBombParent, mShootBombEffect, false, false);
            Utils.SetActive(mShootBombEffect, true);
        }
        Utils.ShowEffect(mShootBombEffect, true);
    }

    private void ClearShootBombEffect()
    {
        if (null != mShootBombEffect)
        {
            ObjectPoolManager.Instance().ReturnObject("ef_paotongyan", mShootBombEffect);
            mShootBombEffect = null;
        }
    }
}
