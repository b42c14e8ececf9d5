/*
 * Fills one side's header card in a mass battle report. SetData checks five cases in order: PVE,
 * alliance building, city-war battle, city-war PVP with no alliance, or a player. Each case
 * decides which of the three portrait objects is visible and how the name and level are filled.
 * Power, side color, coordinate and the mass marker are set the same way in every case. The
 * alliance banner and the coordinate widget are created the first time they are needed and reused
 * after that.
 */
using System;
using UnityEngine;

public class BattleReportMassSideItem : MonoBehaviour {
    public BattleReportColorConfig colorConfig;
    public UILabel labelName;
    public UISprite spritePlayer;
    public LoadTexture texAllianceBuilding;
    public UISprite spritePVE;
    public UISprite spriteCamp;
    public UILabel labelLevel;
    public UILabel labelPower;
    public Transform transCoord;
    public UISprite spriteColor;
    public GameObject goSelected;
    public GameObject goUnselected;
    public UILabel labelMass;

    public AllianceBanner bannerTemplate;
    public Transform bannerRoot;
    private AllianceBanner bannerItem;

    public BattleReportCoord coordTemplate;
    private BattleReportCoord coordItem = null;
    private BattleReportSideInfo info;

    public void SetData(BattleReportSideInfo info, bool isMass, bool isMe) {
        this.info = info;
        // Any banner left from an earlier call is hidden; only UpdateAlliance shows it again, and
        // only when the side has an alliance.
        if (bannerItem != null) {
            Utils.SetActive(bannerItem.gameObject, false);
        }
        if (info.isPVE) {
            // For challenge missions the player's level and name replace the PVE ones.
            bool twist = info.type == proto_structs.BattleType.BATTLE_TYPE_CHALLENGE_MISSION;
            UpdatePotraitActive(spritePVE.gameObject);
            UpdateLevel(twist ? info.playerLvl : info.pveLeve);
            labelName.text = twist ? info.playerName : info.pveName;
            if(!string.IsNullOrEmpty(info.playerIcon)) {
                spritePVE.spriteName = info.playerIcon;
            }else {

                // With no icon, the map tile at the side's coordinate picks one: one name for PVE
                // tiles, another for SuperPVE. Any other tile type keeps whatever sprite name was
                // set before.
                MapTileVO tileVO = App.ProxyMgr.MapProxy.GetTile(info.coord);
                if(tileVO.type == MapTileType.PVE) {
                    spritePVE.spriteName = "gnr_icon_alisdair";
                }
                else if(tileVO.type == MapTileType.SuperPVE) {
                    spritePVE.spriteName = "gnr_icon_alisdair_elite";
                }
            }
        } else if (info.isAllianceBuilding) {
            UpdatePotraitActive(texAllianceBuilding.gameObject);
            UpdateAlliance(info);
            UpdateLevel(info.playerLvl);
            texAllianceBuilding.spriteName = AllianceTerritoryProxy.GetAllianceBuildingIconName(info.buildingType);
            spriteCamp.gameObject.SetActive(false);
        }
        else if(info.isCityWarBattle) {
            MapTileVO tileVO = App.ProxyMgr.MapProxy.GetTile(info.coord);
            UpdatePotraitActive(texAllianceBuilding.gameObject);

            // The town's localized name and level go into the name label, so the level label is
            // hidden.
            UpdateTownUnit(tileVO);
            Utils.SetActive(labelLevel.gameObject, false);

                // The texture comes from the city-war config of the town's main coordinate, the
                // same lookup that UpdateTownUnit performs.
                Coord coord = CityWarProxy.GetTownMainCoord(tileVO);
                GDSKit.city_war gds = App.ProxyMgr.CityWarProxy.GetCityWarGdsByCoord(coord);
                texAllianceBuilding.spriteName = AllianceCityWarView.GetCityTextureName(gds);
            spriteCamp.gameObject.SetActive(false);
        }
        else if(info.isCityWarPVP && string.IsNullOrEmpty(info.allianceId)) {
            // Name, level and icon all come from the first squad of this troop configuration; the
            // icon name is the prefix followed by the general's name in lowercase.
            int troopId = info.troopId;
            GDSKit.troops_configuration.composed_squad squad = GDSKit.troops_configuration.GetInstance(troopId).squad[0];
            UpdatePotraitActive(spritePlayer.gameObject);
            labelName.text = "[F0C067FF]" + DI18n.T("general." + squad.general_name + ".name");
            UpdateLevel((uint)squad.general_level);
            spriteCamp.gameObject.SetActive(false);
            spritePlayer.spriteName = "gnr_icon_" + squad.general_name.ToLower();
        } else {
            UpdatePotraitActive(spritePlayer.gameObject);
            UpdateAlliance(info);
            UpdateLevel(info.playerLvl);
            spriteCamp.gameObject.SetActive(true);
            // playerCamp is used directly as an index into RankListProxy.CampIcon.
            spriteCamp.spriteName = RankListProxy.CampIcon[info.playerCamp];
            spritePlayer.spriteName = App.ProxyMgr.PlayerInfoProxy.GetPlayerIconSpriteName(PlayerIconType.Head, info.playerIcon);
            // Only the player case hooks the portrait click.
            UIEventListener.Get(spritePlayer.gameObject).onClick = OnPlayerClicked;
        }
        labelPower.text = info.teamPower.ToString();
        // isMe picks the ally color, otherwise the opponent color.
        spriteColor.color = isMe ? colorConfig.ally : colorConfig.opponent;
        UpdateCoord(info.coord);
        Utils.SetActive(labelMass.gameObject, isMass);
    }

    private void UpdateAlliance(BattleReportSideInfo info) {
        if (!string.IsNullOrEmpty(info.allianceId)) {
            // The banner is instantiated once under bannerRoot and reused on later calls.
            if (bannerItem == null) {
                GameObject go = GameObject.Instantiate(bannerTemplate.gameObject) as GameObject;
                bannerItem = go.GetComponent<AllianceBanner>();
                Utils.AddChildAndReset(bannerRoot.gameObject, bannerItem.gameObject, true, true);
            }
            Utils.SetActive(bannerItem.gameObject, true);
            bannerItem.SetFlagStr(info.allianceFlag);
            // With an alliance, the alliance tag in brackets comes before the name, and each part
            // has its own color tag.
            labelName.text = string.Format("[C4B596FF][{0}][F0C067FF]{1}", info.allianceTag, info.playerName);
        } else {
            labelName.text = "[F0C067FF]" + info.playerName;
        }
    }

    public void SetSelected(bool state) {
        // Does nothing unless both tab visuals are assigned.
        if (goSelected != null && goUnselected != null) {
            Utils.SetActive(goSelected, state);
            Utils.SetActive(goUnselected, !state);
        }
    }

    void OnPlayerClicked(GameObject go) {
        // The name is compared with the localized text, so a side with that display name never
        // opens a dialog.
        if(info.playerName == DI18n.T("report.mysterious_forces")) {
            return;
        }
        // The viewer's own id and any other id both open the player dialog.
        App.GUIMgr.OpenDialog(App.ProxyMgr.PlayerProxy.playerId == info.playerId ? GUIDialogId.PlayerInfo : GUIDialogId.PlayerInfo, info.playerId);
    }

    /// <summary>
    /// Shows only the portrait object passed in and hides the other two, matching by reference.
    /// </summary>
    private void UpdatePotraitActive(GameObject sprite) {
        Utils.SetActive(spritePlayer.gameObject, spritePlayer.gameObject == sprite);
        Utils.SetActive(texAllianceBuilding.gameObject, texAllianceBuilding.gameObject == sprite);
        Utils.SetActive(spritePVE.gameObject, spritePVE.gameObject == sprite);
    }

    private void UpdateLevel(uint level) {
        // A level of 0 means none and hides the label.
        bool hasLevel = level != 0;
        Utils.SetActive(labelLevel.gameObject, hasLevel);
        if (hasLevel) { labelLevel.text = level.ToString(); }
    }

    private void UpdateCoord(Coord coord) {
        if (coordItem == null) {
            coordItem = BattleReportCoord.CreateCoord(coordTemplate.gameObject, transCoord);
            coordItem.SetFontSize(false);
        }
        // A coordinate of (0,0) counts as none and hides the widget, but the widget is still
        // created on the first call.
        bool hasCoord = coord.x != 0 || coord.y != 0;
        Utils.SetActive(coordItem.gameObject, hasCoord);
        if (hasCoord) {
            coordItem.SetData(coord, Utils.ParseColorStr("C4B596FF"));
        }
    }

    private void UpdateTownUnit(MapTileVO vo) {
        Coord coord = CityWarProxy.GetTownMainCoord(vo);
        GDSKit.city_war gds = App.ProxyMgr.CityWarProxy.GetCityWarGdsByCoord(coord);
        // The label reads as the localized city name, then Lv and the city level.
        labelName.text = "[F0C067FF]" + DI18n.T("city_war.name." + gds.city_war_id) + " Lv" + gds.city_level;
    }
}
