/*
 * Renders the main city tile of a city war on top of the base town tile. SetData reads the
 * building state from TileData and takes the city model from the object pool. It shows a wall HP
 * bar while fighting, a countdown in the protect and fight states, the owning alliance's banner,
 * and a shield model while protection lasts. OnHeartBeat only refreshes the countdown from the
 * tileData stored by SetData, so SetData has to run first. Successive SetData calls are compared
 * through lastState and lastAllianceId to show a short battle tip, and OnRecycle returns the
 * pooled models and resets that history.
 */
using System;
using UnityEngine;
using proto_structs;
using GDSKit;

/// <summary>
/// 城战主城tile
/// </summary>
public class MapTileShellTownMainUnit : MapTileShellTownUnit
{
    /// <summary>
    /// Pool key of the city model; it is recomputed on every SetData, but the model is only fetched
    /// when isNew, and OnRecycle returns the model under this key.
    /// </summary>
    private string partPfbKey = string.Empty;
    public GameObject buildingRoot;
    public TextMesh lblTitle;
    public GameObject protectTimeBG;
    public TextMesh protectTime;
    public GameObject bloodBG;
    public Transform bloodBar;
    public MapAllianceBanner ownerBanner;
    private GameObject building;
    private TileData tileData;
    private GameObject defendObj;
    /// <summary>
    /// 防护罩模型令牌
    /// </summary>
    public static string DefendSmall = "town_defend_small";
    public static string DefendCommon = "town_defend_common";
    public static string DefendLarge = "town_defend_large";
    /// <summary>
    /// Key the current defendObj was taken under, kept so the shield goes back to the same pool
    /// entry.
    /// </summary>
    private string defendKey = string.Empty;

    private ulong endTime;
    private string timePrefix = string.Empty;
    private CityWarState lastState;
    private string lastAllianceId = string.Empty;
    /// <summary>
    /// Id of the pending tip-hiding timer, or -1 when none is pending.
    /// </summary>
    private int battleTipTimerId = -1;
    public GameObject battleBeginTipBG;
    public TextMesh battleBeginTip;
    public GameObject battleEndTipBG;
    public TextMesh battleEndTip;

    public void SetData(MapTileVO vo, TileData data, bool isNew)
    {
        // Base SetData chooses and tints the ground background; tileData is stored afterwards for
        // SetRemainTime.
        SetData(vo, data);
        tileData = data;

        MapCityWarBuilding realBuilding = data.cityWarBuilding;
        GDSKit.city_war war = GDSKit.city_war.GetInstance(realBuilding.cityid.bId);
        partPfbKey = MapPrefabDef.GetTownTilePartName(war.city_type, war.city_form);
        string titleStr = CityWarProxy.SpliceTownKey(war.city_war_id) + " Lv" + war.city_level;
        if (lblTitle.text != titleStr)
        {
            lblTitle.text = titleStr;
        }

        if (isNew)
        {
            building = ObjectPoolManager.Instance().GetObject(partPfbKey);
            Utils.AddChildAndReset(buildingRoot, building, false, false);
        }

        if (realBuilding.state == CityWarState.FIGHTING)
        {
            bloodBG.SetActive(true);
            bloodBar.gameObject.SetActive(true);

            // wallHp over city_defense gives the bar fill, for example 300 of 600 gives 0.5.
            SetBloodBar((float)realBuilding.wallHp / (float)war.city_defense);
        }
        else
        {
            bloodBG.SetActive(false);
            bloodBar.gameObject.SetActive(false);
        }

        //设置倒计时
        if (realBuilding.state == CityWarState.PROTECT)
            timePrefix = DI18n.T("dialog.city_war.unit_protect_time");
        else if (realBuilding.state == CityWarState.FIGHTING)
            timePrefix = DI18n.T("dialog.city_war.unit_fight_time");

        if (!string.IsNullOrEmpty(realBuilding.allianceId))
        {
            ownerBanner.gameObject.SetActive(true);
            ownerBanner.SetFlagStr(realBuilding.allianceFlag);
        }
        else
        {
            ownerBanner.gameObject.SetActive(false);
        }
        SetRemainTime();

        // The shield only shows in PROTECT while leftTime is still ahead of server time; city
        // types other than 1, 2 and 3 leave the key empty.
        if (realBuilding.state == CityWarState.PROTECT && tileData.cityWarBuilding.leftTime > (long)App.ProxyMgr.ApplicationProxy.CurrentServerTime)
        {
            string curDefendKey = string.Empty;
            if (war.city_type == 1)
                curDefendKey = DefendSmall;
            else if (war.city_type == 2)
                curDefendKey = DefendCommon;
            else if (war.city_type == 3)
                curDefendKey = DefendLarge;
            // If the city type now needs another model, the current shield is returned here, and a
            // new one is fetched on a later SetData call that finds defendObj null.
            if (defendObj != null && !defendKey.Equals(curDefendKey))
            {
                ObjectPoolManager.Instance().ReturnObject(defendKey, defendObj);
                defendObj = null;
                defendKey = string.Empty;
            }
            else if (defendObj == null)
            {
                defendKey = curDefendKey;
                defendObj = ObjectPoolManager.Instance().GetObject(defendKey);
                Utils.AddChildAndReset(buildingRoot, defendObj, false, false);
                Utils.ShowEffect(defendObj, true);
            }
        }
        else
        {
            if (defendObj != null)
            {
                ObjectPoolManager.Instance().ReturnObject(defendKey, defendObj);
                defendObj = null;
                defendKey = string.Empty;
            }
        }

        // Tips compare against the previous call, so a newly placed tile shows none. OCCUPY to
        // FIGHTING shows the start tip; FIGHTING to PROTECT shows the lost tip when the alliance
        // id is unchanged and the win tip when it changed.
        if (!isNew)
        {
            if (lastState == CityWarState.OCCUPY && realBuilding.state == CityWarState.FIGHTING)
            {
                ShowBattleTip(true, DI18n.T("minitoaster.city_war_start"));
            }
            else if (lastState == CityWarState.FIGHTING && realBuilding.state == CityWarState.PROTECT)
            {
                if (lastAllianceId.Equals(realBuilding.allianceId))
                {
                    ShowBattleTip(false, DI18n.T("minitoaster.city_war_lost"));
                }
                else
                {
                    ShowBattleTip(false, DI18n.T("minitoaster.city_war_win"));
                }
            }
        }

        lastAllianceId = realBuilding.allianceId;
        lastState = realBuilding.state;
    }

    public override void OnHeartBeat()
    {
        SetRemainTime();
    }

    public override void OnRecycle()
    {
        //城市模型
        ObjectPoolManager.Instance().ReturnObject(partPfbKey, building);
        partPfbKey = string.Empty;
        building = null;

        //防护罩
        if (defendObj != null)
        {
            ObjectPoolManager.Instance().ReturnObject(defendKey, defendObj);
            defendObj = null;
            defendKey = string.Empty;
        }
        this.lastAllianceId = string.Empty;
        // After recycling, the history counts as FIGHTING with no alliance.
        this.lastState = CityWarState.FIGHTING;
        // A pending tip is cancelled and hidden so a reused shell does not show it.
        if (battleTipTimerId > 0)
        {
            TimerManager.Instance().DestroyTimer(battleTipTimerId);
            battleTipTimerId = -1;
            HideBattleTip();
        }

        base.OnRecycle();
    }

    private void SetBloodBar(float percent)
    {
        Vector3 scale = bloodBar.localScale;
        // Lerp from 0 to 1 clamps the ratio to the range 0 to 1; the full bar is 1.2 wide, so 0.5
        // gives an x scale of 0.6.
        percent = Mathf.Lerp(0, 1f, percent);
        scale.x = percent * 1.2f;
        bloodBar.localScale = scale;
    }



    private void SetRemainTime()
    {
        if (tileData.cityWarBuilding.state == CityWarState.PROTECT)
        {
            // Example: leftTime 1000 and server time 940 give dt 60, shown after the prefix.
            int dt = (int)(tileData.cityWarBuilding.leftTime - (long)App.ProxyMgr.ApplicationProxy.CurrentServerTime);
            if (dt >= 0)
            {
                this.protectTimeBG.SetActive(true);
                this.protectTime.gameObject.SetActive(true);
                protectTime.text = timePrefix + TimeFormatter.FormatH2M2S2Trim(dt);
            }
            else if (defendObj != null)
            {
                // Protection has run out by server time and a shield is still attached, so the
                // countdown is hidden and the shield returned; with no shield attached, the
                // countdown is left untouched.
                this.protectTimeBG.SetActive(false);
                this.protectTime.gameObject.SetActive(false);
                //防护罩结束时间以服务器为准
                if (defendObj != null)
                {
                    ObjectPoolManager.Instance().ReturnObject(defendKey, defendObj);
                    defendObj = null;
                }
                defendKey = string.Empty;
            }
        }
        else if (tileData.cityWarBuilding.state == CityWarState.FIGHTING)
        {
            this.protectTimeBG.SetActive(true);
            this.protectTime.gameObject.SetActive(true);
            // The fight countdown uses the same leftTime minus server time difference.
            this.protectTime.text = timePrefix + TimeFormatter.FormatH2M2S2Trim((int)(tileData.cityWarBuilding.leftTime - (long)App.ProxyMgr.ApplicationProxy.CurrentServerTime));
        }
        else
        {
            this.protectTimeBG.SetActive(false);
            this.protectTime.gameObject.SetActive(false);
        }
    }

    private void ShowBattleTip(bool isBegin, string tip)
    {
        if (isBegin)
        {
            battleBeginTip.text = tip;
            battleBeginTipBG.SetActive(true);
        }
        else
        {
            battleEndTip.text = tip;
            battleEndTipBG.SetActive(true);
        }
        // Both tip backgrounds are hidden 2.5 seconds later and the id is reset, whether this was
        // a begin or an end tip.
        battleTipTimerId = TimerManager.Instance().DelayCallFunc((float dt) =>
            {
                HideBattleTip();
                battleTipTimerId = -1;
            }, 2.5f);
    }

    private void HideBattleTip()
    {
        this.battleBeginTipBG.SetActive(false);
        this.battleEndTipBG.SetActive(false);
    }

    public override void SetPitch(float eulurX)
    {
        base.SetPitch(eulurX);

        // Keeps the building model at zero world rotation whatever tilt the base pitch applies.
        this.buildingRoot.transform.eulerAngles = Vector3.zero;
    }
}
