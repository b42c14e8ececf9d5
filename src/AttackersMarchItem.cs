/*
 * Renders one row for an incoming march: the attacker's name with an optional mass tag, head and
 * camp icons, an alliance banner created once per item, and a status line. The status line joins
 * the march state with a target description. SetData stores the march and rebuilds targetName.
 * UpdateMarchInfoDesc, called on later ticks, reuses the stored march and targetName to redraw
 * countdowns without a new SetData. The two click methods pass the stored march to handlers that
 * the owning list assigns.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/**
 * @list中的一个data对象
 */
public class AttackersMarchItem : MonoBehaviour
{
    public UISprite sprPlayer;
    public UILabel lblPlayerName;
    public Color colPlayerName;
    public Color colMass;
    public UILabel lblMarchStatus;
    public GameObject allianceFlagAnchor;
    public UISprite sprCamp;
    /// <summary>
    /// Created on the first SetData from allianceBannerTemplate and kept for later data, because
    /// the list reuses pooled rows.
    /// </summary>
    private AllianceBanner allianceBanner = null;

    public AllianceBanner allianceBannerTemplate;

    private proto_structs.MarchInfo _marchInfo;
    /// <summary>
    /// Target description appended to the status line. It is rebuilt by UpdateTargetName on every
    /// SetData and is empty when the target kind is not handled.
    /// </summary>
    private string targetName = string.Empty;

    public Action<proto_structs.MarchInfo> onPositionClickHdl;
    public Action<proto_structs.MarchInfo> onDetailClickHdl;

    /**
     * 设置数据并刷新UI显示
     */
    public void SetData(proto_structs.MarchInfo marchInfo)
    {
        _marchInfo = marchInfo;

        // The name is drawn in colPlayerName, followed by a " [mass]" tag in colMass only when
        // massMarchInfo is set.
        lblPlayerName.text = Utils.ToHtmlColor(colPlayerName) + marchInfo.playerInfo.rpPlayerInfo.playerName + (marchInfo.massMarchInfo != null ? (Utils.ToHtmlColor(colMass) + " [" + DI18n.T("common.mass") + "]") : "");
        lblMarchStatus.text = GetMarchInfoDesc(_marchInfo);

        if (allianceBanner == null)
        {
            // The banner is added under allianceFlagAnchor only once, then offset and scaled to a
            // quarter of its size.
            var flagGo = Utils.AddPrefab(allianceBannerTemplate.gameObject, allianceFlagAnchor, Vector3.zero);
            flagGo.transform.localPosition = new Vector3(22f, -33f, 0);
            flagGo.transform.localScale = new Vector3(0.25f, 0.25f, 1f);
            allianceBanner = flagGo.GetComponent<AllianceBanner>();
        }
        var iconSpriteName = App.ProxyMgr.PlayerInfoProxy.GetPlayerIconSpriteName(PlayerIconType.Head, marchInfo.playerInfo.rpPlayerInfo.playerIcon);
        sprPlayer.spriteName = iconSpriteName;

        sprCamp.spriteName = PlayerInfoProxy.GetCampSmallIcon(marchInfo.playerInfo.rpPlayerInfo.camp);

        // The banner is hidden for players whose alliance flag string is null or empty.
        if (!string.IsNullOrEmpty(marchInfo.playerInfo.rpPlayerInfo.allianceFlag))
        {
            Utils.SetActive(allianceBanner.gameObject, true);
            allianceBanner.SetFlagStr(marchInfo.playerInfo.rpPlayerInfo.allianceFlag);
        }
        else
        {
            Utils.SetActive(allianceBanner.gameObject, false);
        }

        UpdateTargetName();
    }

    /**
     * 当时间发生变化时，刷新显示
     */
    public void UpdateMarchInfoDesc()
    {
        lblMarchStatus.text = GetMarchInfoDesc(_marchInfo);
    }

    /// <summary>
    /// Battle and waiting states show the target, and waiting also adds the battle order. Mass-wait
    /// and marching show the seconds left until jobParams.endAt; for example, endAt 1000 and server
    /// time 880 give 120, passed to FormatH2M2S2Trim. Once the seconds reach zero or less the text
    /// is "-". Any other status returns "None".
    /// </summary>
    private string GetMarchInfoDesc(proto_structs.MarchInfo marchInfo)
    {
        if (marchInfo.marchStatus == proto_structs.MarchStatus.MARCH_STATUS_BATTLE)
        {
            return DI18n.T("dialog.march.battling") + " " + targetName;
        }
        else if (marchInfo.marchStatus == proto_structs.MarchStatus.MARCH_STATUS_WAITING)
        {
            return DI18n.T("dialog.march.waiting") + marchInfo.battleOrder + " " + targetName;
        }
        else if (marchInfo.marchStatus == proto_structs.MarchStatus.MARCH_STATUS_WAIT_MASS)
        {
            int leftTime = (int)(marchInfo.jobParams.endAt - App.ProxyMgr.ApplicationProxy.CurrentServerTime);
            if (leftTime > 0)
            {
                return DI18n.T("mass.mass_time") + " " + TimeFormatter.FormatH2M2S2Trim(leftTime) + ": " + targetName;
            }
            else
            {
                return "-";
            }
        }
        else if (marchInfo.marchStatus == proto_structs.MarchStatus.MARCH_STATUS_MARCHING)
        {
            int leftTime = (int)(marchInfo.jobParams.endAt - App.ProxyMgr.ApplicationProxy.CurrentServerTime);
            if (leftTime > 0)
            {
                return DI18n.T("dialog.march.arrive_in") + " " + TimeFormatter.FormatH2M2S2Trim(leftTime) + ": " + targetName;
            }
            else
            {
                return "-";
            }
        }

        return "None";
    }

    /// <summary>
    /// Checks in order: alliance territory march, treasure march, PvP city or reinforce target, PvP
    /// resource target, then city-war march. The first match wins, so a march that fits several
    /// cases gets the earliest description.
    /// </summary>
    private void UpdateTargetName()
    {
        var curLord = App.ProxyMgr.CityProxy.city.Coord();

        if (_marchInfo.marchType == proto_structs.MarchType.ALLIANCE_TERRITORY_MARCH)
        {
            targetName = App.ProxyMgr.AllianceTerritoryProxy.GetAllianceBuildingNameByCoord(new Coord((int)this._marchInfo.to.x,(int)this._marchInfo.to.y));
        }
        else if(_marchInfo.marchType == proto_structs.MarchType.TREASURE_MARCH)
        {
            var list = App.ProxyMgr.MarchTeamProxy.GetAllMarchTeam();
            // Finds the first non-idle march team whose march ends at this march's target and
            // whose destination holds one of the player's own treasures.
            var marchTeam = list.Find((t) =>
            {
                if(t.status != proto_structs.MarchTeamStatus.TEAM_IDLE)
                {
                    var march = App.ProxyMgr.MarchProxy.GetMarchByMarchTeamId(t.marchTeamId);
                    if (march == null) return false;

                    var target = new Coord((int)_marchInfo.to.x, (int)_marchInfo.to.y);
                    if (target == march.dst)
                    {
                        //是财宝部队
                        if(App.ProxyMgr.TreasureProxy.FindMyTreasure(march.MarchInfo.to.x, march.MarchInfo.to.y) != null)
                        {
                            return true;
                        }
                    }
                }
                return false;
            });
            if(marchTeam != null)
            {
                // Team position is zero-based, so position 0 shows as squad 1.
                var index = marchTeam.position + 1;
                Dictionary<string, object> param = new Dictionary<string, object>();
                param.Add("squad_number", index);
                // A white squad label followed by the coordinates, drawn in the status label's own
                // colour.
                targetName = "[FFFFFF]" + DI18n.T("dialog.squad_position", param) + " " + Utils.ToHtmlColor(lblMarchStatus.color) + string.Format("({0}, {1})", _marchInfo.to.x, _marchInfo.to.y);
            }
            else
            {
                targetName = string.Empty;
            }
        }

        else if (_marchInfo.pvpTargetType == proto_structs.PvpTargetType.PVP_TARGET_TYPE_CITY
            || _marchInfo.pvpTargetType == proto_structs.PvpTargetType.PVP_TARGET_TYPE_REINFORCE)
        {
            targetName = "[FFFFFF]" + _marchInfo.pvpTargetInfo.rpPlayerInfo.playerName + DI18n.T("common.player_castle");
        }
        else if (_marchInfo.pvpTargetType == proto_structs.PvpTargetType.PVP_TARGET_TYPE_RESOURCE)
        {
            // Looks up the team under attack by the marchTeamId in the march's PvP target info.
            var target = App.ProxyMgr.MarchTeamProxy.GetMarchTeamById(_marchInfo.pvpTargetInfo.marchTeamId);

            var index = target.position + 1;//对战的部队里没有这个自己的index信息了！！
            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("squad_number", index);
            targetName = "[FFFFFF]" + DI18n.T("dialog.squad_position", param) + " " + Utils.ToHtmlColor(lblMarchStatus.color) + string.Format("({0}, {1})", _marchInfo.to.x, _marchInfo.to.y);
        }
        else if(_marchInfo.marchType == proto_structs.MarchType.CITY_WAR_MARCH)
        {
            // The destination tile gives the town's main coordinate, and that coordinate's config
            // supplies the town key. The tile index picks the unit key within that town type.
            var mapTile = App.ProxyMgr.MapProxy.GetTile((int)_marchInfo.to.x, (int)_marchInfo.to.y);
            var mainCoord = CityWarProxy.GetTownMainCoord(mapTile);
            var townInfo = App.ProxyMgr.CityWarProxy.GetCityWarGdsByCoord(mainCoord);
            targetName = CityWarProxy.SpliceTownKey(townInfo.city_war_id) + " " + CityWarProxy.SpliceTownUnitKey(townInfo.city_type , mapTile.index);
        }
        else
        {
            targetName = string.Empty;
        }
    }
    
    public void OnPositionClick()
    {
        // The handler is assigned by AttackersMarchList only when the row is first instantiated.
        onPositionClickHdl(_marchInfo);
    }

    public void OnDetailClick()
    {
        onDetailClickHdl(_marchInfo);
    }
}
