/*
 * Fills one alliance raid row for an incoming or outgoing attack and handles taps on its two
 * sides. SetData stores the AllianceRaid, then puts the local player's alliance side on the left
 * and the enemy side on the right. The side is decided by whether the attacker's alliance id
 * matches the player's. The click handlers repeat that same test, so a tap reaches the record its
 * side was built from. Each side shows either a player head or, for territory buildings, super
 * resources and city war tiles, a building sprite and a name from GetBuildSpriteName and
 * GetBuildName.
 */
using proto_structs;
using UnityEngine;

public class AllianceBattleReportPvpItem : MonoBehaviour
{
    public UISprite texRightHeadIcon;
    public UILabel lblRightLevel;
    public UILabel lblRightPlayerName;
    public UILabel lblRightPosition;
    public UIButton btnRightPosition;
    public GameObject objRightLevel;
    public LoadTexture texRightAllianceBuilding;

    public UISprite texLeftHeadIcon;
    public UILabel lblLeftLevel;
    public UILabel lblLeftPlayerName;
    public UILabel lblLeftPosition;
    public UIButton btnLeftPosition;
    public GameObject objLeftLevel;
    public LoadTexture texLeftAllianceBuilding;

    public UILabel reportType;
    public UILabel marchingTime;

    public UISprite sprRedBack;
    public UISprite sprBlueBack;

    public UISprite sprLeftCamp;
    public UISprite sprRightCamp;

    /// <summary>
    /// Set only through SetData; while it is null the name and sprite helpers return an empty
    /// string.
    /// </summary>
    public AllianceRaid itemRaidInfo { get; private set; }

    /// <summary>
    /// Closes the event menu and moves the map to the left party: the attacker when the attacker
    /// shares the local player's alliance, otherwise the defender. The coordinates are cast to int.
    /// </summary>
    public void onClickLeftPosition(GameObject go)
    {
        App.GUIMgr.MainChrome.CloseEventMenu(null);
        RaidPlayerInfo leftPlayer = null;
        if (itemRaidInfo.attacker.allianceId == App.ProxyMgr.PlayerProxy.player.allianceId)
        {
            leftPlayer = itemRaidInfo.attacker;
        }
        else
        {
            leftPlayer = itemRaidInfo.defender;
        }
        Coord coord = new Coord((int)leftPlayer.x, (int)leftPlayer.y);
        App.ProxyMgr.MapProxy.MoveTo(coord, null);
    }

    /// <summary>
    /// Picks the opposite party from onClickLeftPosition, matching what SetData placed on the
    /// right.
    /// </summary>
    public void onClickRightPosition(GameObject go)
    {
        App.GUIMgr.MainChrome.CloseEventMenu(null);
        RaidPlayerInfo leftPlayer = null;
        if (itemRaidInfo.attacker.allianceId == App.ProxyMgr.PlayerProxy.player.allianceId)
        {
            leftPlayer = itemRaidInfo.defender;
        }
        else
        {
            leftPlayer = itemRaidInfo.attacker;
        }
        Coord coord = new Coord((int)leftPlayer.x, (int)leftPlayer.y);
        App.ProxyMgr.MapProxy.MoveTo(coord, null);
    }

    /// <summary>
    /// When the left party is the local player, this opens the player's own info dialog; any other
    /// player id opens the operate dialog.
    /// </summary>
    public void onClickLeftPlayer(GameObject go)
    {
        RaidPlayerInfo leftPlayer = null;
        if (itemRaidInfo.attacker.allianceId == App.ProxyMgr.PlayerProxy.player.allianceId)
        {
            leftPlayer = itemRaidInfo.attacker;
        }
        else
        {
            leftPlayer = itemRaidInfo.defender;
        }

        if (leftPlayer.playerId == App.ProxyMgr.PlayerProxy.playerId)
        {
            App.GUIMgr.OpenDialog(GUIDialogId.PlayerInfo, App.ProxyMgr.PlayerProxy.playerId);
        }
        else
        {
            App.GUIMgr.OpenDialog(GUIDialogId.PlayerOperate, leftPlayer.playerId);
        }
    }

    /// <summary>
    /// Uses the same dialog choice as onClickLeftPlayer, applied to the right party.
    /// </summary>
    public void onClickRightPlayer(GameObject go)
    {
        RaidPlayerInfo rightPlayer = null;
        if (itemRaidInfo.attacker.allianceId == App.ProxyMgr.PlayerProxy.player.allianceId)
        {
            rightPlayer = itemRaidInfo.defender;
        }
        else
        {
            rightPlayer = itemRaidInfo.attacker;
        }

        if (rightPlayer.playerId == App.ProxyMgr.PlayerProxy.playerId)
        {
            App.GUIMgr.OpenDialog(GUIDialogId.PlayerInfo, App.ProxyMgr.PlayerProxy.playerId);
        }
        else
        {
            App.GUIMgr.OpenDialog(GUIDialogId.PlayerOperate, rightPlayer.playerId);
        }
    }

    /// <summary>
    /// Super resources count as building battles here, so they get the building layout in SetData;
    /// city war tiles are tested separately by IsCityWarBattle.
    /// </summary>
    bool IsAllianceBuildingBattle()
    {
        return itemRaidInfo != null && (itemRaidInfo.location.locationType == BattleLocationType.LOCATION_ALLIANCE_TERRITORY_FLAG ||
                                        itemRaidInfo.location.locationType == BattleLocationType.LOCATION_SUPERRESOURCE ||
                                        itemRaidInfo.location.locationType == BattleLocationType.LOCATION_ALLIANCE_TERRITORY_FORTRESS ||
                                        itemRaidInfo.location.locationType == BattleLocationType.LOCATION_ALLIANCE_TERRITORY_STRONGHOLD);
    }

    bool IsCityWarBattle()      //alliance city war
    {
        return itemRaidInfo != null && itemRaidInfo.location.locationType == BattleLocationType.LOCATION_CITY_WAR;
    }

    /// <summary>
    /// Fortress and flag sprites are keyed by the territory type string, the stronghold by a fixed
    /// suffix and a super resource by its resource type. A city war tile is looked up at the
    /// defender's coordinates, its town's main coordinate leads to the city war data, and
    /// AllianceCityWarView names the texture. Other locations give an empty string.
    /// </summary>
    string GetBuildSpriteName()
    {
        if (itemRaidInfo == null)
        {
            return string.Empty;
        }

        var type = itemRaidInfo.location.locationType;
        string buildName = string.Empty;

        BattleLocation loc = itemRaidInfo.location;
        switch (type)
        {
            case BattleLocationType.LOCATION_ALLIANCE_TERRITORY_FORTRESS:
            case BattleLocationType.LOCATION_ALLIANCE_TERRITORY_FLAG:
                buildName = "icon_alliance_report_" + loc.terrType;
                break;
            case BattleLocationType.LOCATION_ALLIANCE_TERRITORY_STRONGHOLD:
                buildName = "icon_alliance_report_" + "stronghold";
                break;
            case BattleLocationType.LOCATION_SUPERRESOURCE:
                // A resource type other than food, silver or wood adds an empty suffix, leaving
                // just the prefix.
                buildName = "super_resource_icon_" + GetResourceTyStr(loc.resourceType);
                break;
            case BattleLocationType.LOCATION_CITY_WAR:
                var citywarTileVo = App.ProxyMgr.MapProxy.GetTile((int)itemRaidInfo.defender.x, (int)itemRaidInfo.defender.y, MapTileVO.StaticTileVO);
                Coord mainCoord = CityWarProxy.GetTownMainCoord(citywarTileVo);
                var citywarGds = App.ProxyMgr.CityWarProxy.GetCityWarGdsByCoord(mainCoord);
                buildName = AllianceCityWarView.GetCityTextureName(citywarGds);
                break;
            default:
                break;
        }

        return buildName;
    }

    string GetResourceTyStr(ResourceType ty)
    {
        string tyStr = string.Empty;
        switch (ty)
        {
            case ResourceType.RES_FOOD:
                tyStr = "food";
                break;
            case ResourceType.RES_SILVER:
                tyStr = "silver";
                break;
            case ResourceType.RES_WOOD:
                tyStr = "wood";
                break;
            default:
                break;
        }

        return tyStr;
    }

    /// <summary>
    /// Text shown in place of a player name on a building side. It is the territory building name,
    /// the localized super resource name by type and level, or for a city war tile the town key, a
    /// space and the unit key built from the city type and tile index. Returns empty with no raid
    /// or for other locations.
    /// </summary>
    string GetBuildName()
    {
        string buildName = string.Empty;
        if (itemRaidInfo == null)
        {
            return buildName;
        }

        switch (itemRaidInfo.location.locationType)
        {
            case BattleLocationType.LOCATION_ALLIANCE_TERRITORY_FORTRESS:
            case BattleLocationType.LOCATION_ALLIANCE_TERRITORY_FLAG:
            case BattleLocationType.LOCATION_ALLIANCE_TERRITORY_STRONGHOLD:
                buildName = AllianceTerritoryProxy.GetAllianceBuildingName(itemRaidInfo.location.terrType);
                break;
            case BattleLocationType.LOCATION_SUPERRESOURCE:
                buildName = DI18n.T(MapProxy.GetMapSuperResourceNameKey(itemRaidInfo.location.resourceType, itemRaidInfo.location.resourceLevel));
                break;
            case BattleLocationType.LOCATION_CITY_WAR://城战地块战报
                var citywarTileVo = App.ProxyMgr.MapProxy.GetTile((int)itemRaidInfo.defender.x, (int)itemRaidInfo.defender.y, MapTileVO.StaticTileVO);
                Coord mainCoord = CityWarProxy.GetTownMainCoord(citywarTileVo);
                var citywarGds = App.ProxyMgr.CityWarProxy.GetCityWarGdsByCoord(mainCoord);
                buildName = CityWarProxy.SpliceTownKey(citywarGds.city_war_id) + " " + CityWarProxy.SpliceTownUnitKey(citywarGds.city_type, citywarTileVo.index);
                break;
            default:
                break;
        }

        return buildName;
    }

    /// <summary>
    /// Stores raidInfo first, because the helper methods and the later click handlers read
    /// itemRaidInfo.
    /// </summary>
    public void SetData(AllianceRaid raidInfo)
    {
        itemRaidInfo = raidInfo;
        RaidPlayerInfo selfInfo = null;
        RaidPlayerInfo enemyInfo = null;

        bool isAllianceBuildingBattle = IsAllianceBuildingBattle();
        bool isCityWarBattle = IsCityWarBattle();

        //是否是自己攻， 否则是自己是防守方
        bool isSelfAttack = false;
        // The local side is the attacker only when the attacker's alliance is the player's; every
        // other case treats it as the defender.
        if (raidInfo.attacker.allianceId == App.ProxyMgr.PlayerProxy.player.allianceId)
        {
            isSelfAttack = true;
            selfInfo = raidInfo.attacker;
            enemyInfo = raidInfo.defender;
        }
        else
        {
            isSelfAttack = false;
            selfInfo = raidInfo.defender;
            enemyInfo = raidInfo.attacker;
        }

        string massString = null;
        // The mass marker is set for mass battle, marching and waiting raids. The left name gets
        // it in the player-head layout; the right name gets it only when the enemy attacks.
        if (raidInfo.type == RaidType.RAID_TYPE_MASS_BATTLE || raidInfo.type == RaidType.RAID_TYPE_MASS_MARCHING ||
            raidInfo.type == RaidType.RAID_TYPE_MASS_WAITING)
        {
            massString = DI18n.T("common.mass");
        }

        // A red backdrop and attack label mark our alliance attacking; otherwise the row shows
        // blue with the defense label.
        if (raidInfo.attacker.allianceId == App.ProxyMgr.PlayerProxy.player.allianceId)
        {
            sprRedBack.gameObject.SetActive(true);
            sprBlueBack.gameObject.SetActive(false);
            reportType.text = DI18n.T("alliance.pvp_attack");
        }
        else
        {
            sprRedBack.gameObject.SetActive(false);
            sprBlueBack.gameObject.SetActive(true);
            reportType.text = DI18n.T("alliance.pvp_defense");
        }

        ulong elsTime = raidInfo.raidAt - App.ProxyMgr.ApplicationProxy.CurrentServerTime;
        // Once raidAt is before the current server time, the label shows the battling text;
        // otherwise it shows the arrive-in text with the time left until raidAt.
        if (raidInfo.raidAt < App.ProxyMgr.ApplicationProxy.CurrentServerTime)
        {
            marchingTime.text = DI18n.T("dialog.march.battling");
        }
        else
        {
            marchingTime.text = string.Format("{0} {1}", DI18n.T("dialog.march.arrive_in"), TimeFormatter.FormatH2M2S2Trim((int)elsTime));
        }

        // Coordinates always follow self on the left and enemy on the right, whichever layout is
        // chosen below.
        lblLeftPosition.text = string.Format("X:{0}, Y:{1}", selfInfo.x, selfInfo.y);
        lblRightPosition.text = string.Format("X:{0}, Y:{1}", enemyInfo.x, enemyInfo.y);

        // The left side shows a player head when self attacks, or when self defends at a location
        // that is neither a building battle nor city war. For example, defending a city gives a
        // head, while defending a flag gives the building layout.
        if (isSelfAttack == true || isSelfAttack == false && !isAllianceBuildingBattle && !isCityWarBattle)
        {
            //左边是自己
            Utils.SetActive(texLeftHeadIcon.gameObject, true);
            Utils.SetActive(texLeftAllianceBuilding.gameObject, false);
            lblLeftLevel.text = selfInfo.playerLevel.ToString();
            texLeftHeadIcon.spriteName = App.ProxyMgr.PlayerInfoProxy.GetPlayerIconSpriteName(PlayerIconType.Head, selfInfo.playerIcon);
            string leftName = selfInfo.playerName;
            if (!string.IsNullOrEmpty(selfInfo.allianceTag))
            {
                leftName = "[" + selfInfo.allianceTag + "] " + leftName;
            }

            if (!string.IsNullOrEmpty(massString))
            {
                leftName = leftName + " [" + massString + "]";
            }

            lblLeftPlayerName.text = leftName;
            sprLeftCamp.spriteName = PlayerInfoProxy.GetCampSmallIcon(selfInfo.camp);
        }
        else if (isSelfAttack == false && isAllianceBuildingBattle == true || isCityWarBattle == true)
        {
            // Reached when self defends a building or city war tile. The level label shows the
            // location's resource level, but the level box is visible only for super resources.
            Utils.SetActive(texLeftHeadIcon.gameObject, false);
            Utils.SetActive(texLeftAllianceBuilding.gameObject, true);
            Utils.SetActive(sprLeftCamp.gameObject, false);
            texLeftAllianceBuilding.spriteName = GetBuildSpriteName();
            lblLeftLevel.text = ((int)itemRaidInfo.location.resourceLevel).ToString();

            string leftName = GetBuildName();
            if (!string.IsNullOrEmpty(selfInfo.allianceTag))
            {
                leftName = "[" + selfInfo.allianceTag + "] " + leftName;
            }

            lblLeftPlayerName.text = leftName;
            objLeftLevel.SetActive(itemRaidInfo.location.locationType == BattleLocationType.LOCATION_SUPERRESOURCE);
        }

        // right
        if (isSelfAttack == false || (isSelfAttack == true && !isAllianceBuildingBattle && !isCityWarBattle))
        {
            //右边是敌人
            Utils.SetActive(texRightHeadIcon.gameObject, true);
            // This branch runs whenever the enemy attacks, and when self attacks a target that is
            // neither a building battle nor city war. It re-enables the camp icon the building
            // branch may have hidden.
            Utils.SetActive(texRightAllianceBuilding.gameObject, false);
            Utils.SetActive(sprRightCamp.gameObject, true);
            sprRightCamp.spriteName = PlayerInfoProxy.GetCampSmallIcon(enemyInfo.camp);
            lblRightLevel.text = enemyInfo.playerLevel.ToString();
            texRightHeadIcon.spriteName = App.ProxyMgr.PlayerInfoProxy.GetPlayerIconSpriteName(PlayerIconType.Head, enemyInfo.playerIcon);
            string rightName = enemyInfo.playerName;
            if (!string.IsNullOrEmpty(enemyInfo.allianceTag))
            {
                rightName = "[" + enemyInfo.allianceTag + "] " + rightName;
            }

            // The mass marker belongs to the enemy only when the enemy is the attacker.
            if (isSelfAttack == false && !string.IsNullOrEmpty(massString))
            {
                rightName = rightName + " [" + massString + "]";
            }

            lblRightPlayerName.text = rightName;
            objRightLevel.SetActive(true);
        }
        else if (isSelfAttack == true && isAllianceBuildingBattle == true || isCityWarBattle == true)
        {
            // Reached when self attacks a building or city war tile; the enemy's alliance tag
            // prefixes the building name, and the level box shows only for super resources.
            Utils.SetActive(texRightHeadIcon.gameObject, false);
            Utils.SetActive(texRightAllianceBuilding.gameObject, true);
            Utils.SetActive(sprRightCamp.gameObject, false);

            texRightAllianceBuilding.spriteName = GetBuildSpriteName();
            lblRightLevel.text = ((int)itemRaidInfo.location.resourceLevel).ToString();
            string rightName = GetBuildName();
            if (!string.IsNullOrEmpty(enemyInfo.allianceTag))
            {
                rightName = "[" + enemyInfo.allianceTag + "] " + rightName;
            }

            lblRightPlayerName.text = rightName;
            objRightLevel.SetActive(itemRaidInfo.location.locationType == BattleLocationType.LOCATION_SUPERRESOURCE);
        }
    }
}
