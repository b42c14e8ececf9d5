/*
 * Shows the target card of a mass, with one SetData overload per kind of target: player report,
 * map city, world boss, alliance territory building, super resource tile, special map tile or bare
 * coordinate. Each overload reduces its source to a name, level, camp, alliance fields, an icon
 * and a coordinate and passes them to UpdateIcon, UpdateTargetInfo and UpdateCoord. The shared
 * helpers decide what is visible: one icon widget, the level only above zero, the alliance only
 * with an id, the camp only when not neutral. Clicking the coordinate closes the current dialog
 * and pans the map.
 */
using System;

using UnityEngine;
using proto_structs;
using GDSKit;

public class MassTargetItem : MonoBehaviour
{
    public UISprite sprPlayerIcon;
    public UISprite sprResourceIcon;
    public LoadTexture texBuildingIcon;
    public UILabel lblLevel;
    public UILabel lblName;
    public UILabel lblAllianceName;
    public UISprite sprCamp;
    public GameObject anchBannerTarget;
    public BattleReportCoord coordItem;
    private AllianceBanner mAlliBanner;

    /// <summary>
    /// Player targets carry their own camp and alliance, so every optional part can show.
    /// </summary>
    public void SetData(RpPlayerInfo info)
    {
        string iconSpr = App.ProxyMgr.PlayerInfoProxy.GetPlayerIconSpriteName(PlayerIconType.Head,info.playerIcon);
        UpdateIcon(sprPlayerIcon.gameObject, iconSpr);
        UpdateTargetInfo(info.playerName, (int)info.playerLevel, info.camp, info.allianceId, info.allianceTag, info.allianceName, info.allianceFlag);
        UpdateCoord((int)info.cityX, (int)info.cityY);
    }
    public void SetData(MapCity info)
    {
        string iconSpr = App.ProxyMgr.PlayerInfoProxy.GetPlayerIconSpriteName(PlayerIconType.Head, info.playerIcon);
        UpdateIcon(sprPlayerIcon.gameObject, iconSpr);
        UpdateTargetInfo(info.playerName, (int)info.playerLevel,info.camp, info.allianceId, info.allianceTag, info.allianceName, info.allianceFlag);
        UpdateCoord((int)info.x, (int)info.y);
    }
    public void SetData(MapBossPve info)
    {
        // The boss name key is built from the config's world_boss_name. The neutral camp and empty
        // alliance fields hide both camp and alliance.
        world_boss_configuration gds = world_boss_configuration.GetInstance(info.bossId);
        string bossName = DI18n.T("pvetile." + gds.world_boss_name + ".name");
        string iconSpr = App.ProxyMgr.PveBossProxy.GetBossIcon(gds.model_name);
        UpdateIcon(sprPlayerIcon.gameObject, iconSpr);
        UpdateTargetInfo(bossName, gds.world_boss_level,CampType.CAMP_TYPE_NEUTRAL, string.Empty, string.Empty, string.Empty, string.Empty);
        UpdateCoord((int)info.x, (int)info.y);
    }
    public void SetData(MapAllianceTerritory info)
    {
        // Territory buildings pass level 0, which hides the level label; the icon goes to the
        // texture widget.
        string building = AllianceTerritoryProxy.GetAllianceBuildingName(info.terr.type);
        string iconSpr = AllianceTerritoryProxy.GetAllianceBuildingIconName(info.terr.type);
        UpdateIcon(texBuildingIcon.gameObject, iconSpr);
        UpdateTargetInfo(building, 0,info.campType, info.allianceId, info.allianceTag, info.allianceName, info.allianceFlag);
        UpdateCoord((int)info.terr.x, (int)info.terr.y);
    }
    public void SetData(MapSuperResource info)
    {
        // The config row is keyed by resource level and type. The camp is neutral, but an
        // occupying alliance is still shown when allianceId is set.
        super_resource_tile gds = super_resource_tile.GetInstance((int)info.resourceLevel, (int)info.resourceType);
        string resourceName = DI18n.T("super_resource_tile." + gds.super_resource_tile_name + ".name");
        string iconSpr = MapPrefabDef.GetResourceTileIcon(info.resourceType);
        UpdateIcon(sprResourceIcon.gameObject, iconSpr);
        UpdateTargetInfo(resourceName, (int)info.resourceLevel, CampType.CAMP_TYPE_NEUTRAL, info.allianceId, info.allianceTag, info.allianceName, info.allianceFlag);
        UpdateCoord((int)info.x, (int)info.y);
    }
    public void SetData(MapTileVO vo)
    {
        // For tile types other than stronghold, capital and town unit the name stays empty and
        // UpdateIcon is not called, so the icon widgets keep their previous state.
        string tileName = string.Empty;
        if (vo.type == MapTileType.Stronghold)
        {
            string tile_id = vo.GetStrongholdGDS().tile_id;
            tileName = DI18n.T("border_fortress." + tile_id + ".name");
            UpdateIcon(texBuildingIcon.gameObject, "fortress_common");
        }
        else if (vo.type == MapTileType.Capital)
        {
            // The capital itself and its fortresses use different name sources and icons.
            if (vo.GetCapitalType() == CapitalType.CAPITAL)
            {
                tileName = App.ProxyMgr.CapitalWarProxy.GetCapitalName();
                UpdateIcon(texBuildingIcon.gameObject, "capital_icon");
            }
            else
            {
                tileName = App.ProxyMgr.CapitalWarProxy.GetFortressName(vo.GetCapitalFortressId());
                UpdateIcon(texBuildingIcon.gameObject, "fortress_icon");
            }
        }
        else if (vo.type == MapTileType.TownUnit)
        {
            // The town's config is found from its main coordinate, and the name joins the town key
            // and the unit key with a space.
            var gds = App.ProxyMgr.CityWarProxy.GetCityWarGdsByCoord(CityWarProxy.GetTownMainCoord(vo));
            tileName = CityWarProxy.SpliceTownKey(gds.city_war_id) + " " + CityWarProxy.SpliceTownUnitKey(gds.city_type, vo.index);
            UpdateIcon(texBuildingIcon.gameObject, AllianceCityWarView.GetCityTextureName(gds));
        }
        UpdateTargetInfo(tileName, 0,CampType.CAMP_TYPE_NEUTRAL,string.Empty, string.Empty, string.Empty,string.Empty);
        UpdateCoord(vo.coord.x, vo.coord.y);
    }
    public void SetData(int x, int y)
    {
        // Bare coordinate: the generic localized tile name and the empty-tile icon, with no level,
        // camp or alliance.
        string name = DI18n.T("common.center_tile_name");
        UpdateIcon(texBuildingIcon.gameObject, "empty_tile");
        UpdateTargetInfo(name, 0,CampType.CAMP_TYPE_NEUTRAL, string.Empty, string.Empty, string.Empty, string.Empty);
        UpdateCoord(x, y);
    }

    private void UpdateIcon(GameObject go, string icon)
    {
        // Each widget is active only if it is the one passed in, and only the active one gets the
        // icon name, so passing texBuildingIcon hides both sprites.
        Utils.SetActive(sprPlayerIcon.gameObject, sprPlayerIcon.gameObject == go);
        if (sprPlayerIcon.gameObject.activeSelf)
        {
            sprPlayerIcon.spriteName = icon;
        }
        Utils.SetActive(sprResourceIcon.gameObject, sprResourceIcon.gameObject == go);
        if (sprResourceIcon.gameObject.activeSelf)
        {
            sprResourceIcon.spriteName = icon;
        }
        Utils.SetActive(texBuildingIcon.gameObject, texBuildingIcon.gameObject == go);
        if (texBuildingIcon.gameObject.activeSelf)
        {
            texBuildingIcon.spriteName = icon;
        }
    }
    private void UpdateTargetInfo(string name, int level, CampType camp, string allianceID, string allianceTag, string allianceName, string allianceFlag)
    {
        lblName.text = name;
        // A level 5 resource shows 5, while a territory's 0 hides the label.
        bool isShowLevel = level > 0;
        Utils.SetActive(lblLevel.gameObject, isShowLevel);
        if (isShowLevel)
        {
            lblLevel.text = level.ToString();
        }
        // The alliance text "[tag]name" appears only when an alliance id is present.
        bool isShowAlliance = !string.IsNullOrEmpty(allianceID);
        Utils.SetActive(lblAllianceName.gameObject, isShowAlliance);
        if (isShowAlliance)
        {
            lblAllianceName.text = "[" + allianceTag + "]" + allianceName;
            // The banner is instantiated once and cached. A failed load is logged and leaves
            // mAlliBanner null, so the next call with an alliance tries again.
            if (mAlliBanner == null)
            {
                App.ResMgr.LoadAsync<GameObject>(this, "AllianceBanner", (obj) =>
                {
                    GameObject banner = UnityEngine.Object.Instantiate(obj) as GameObject;
                    mAlliBanner = banner.GetComponent<AllianceBanner>();
                    Utils.AddChildAndReset(anchBannerTarget, mAlliBanner.gameObject);
                    mAlliBanner.SetFlagStr(allianceFlag);
                }, (err) => { Debug.LogError("###Load AllianceBanner failed: " + err); });
            }
            else
            {
                mAlliBanner.SetFlagStr(allianceFlag);
            }
        }
        // sprCamp is optional, and non-neutral camps index RankListProxy.CampIcon by their enum
        // value.
        if (sprCamp != null)
        {
            bool isShowCamp = camp != CampType.CAMP_TYPE_NEUTRAL;
            Utils.SetActive(sprCamp.gameObject, isShowCamp);
            if (isShowCamp)
            {
                sprCamp.spriteName = RankListProxy.CampIcon[(int)camp];
            }
        }
    }
    private void UpdateCoord(int x, int y)
    {
        // coordItem is optional, and the click handler is reassigned on each update.
        if (coordItem != null)
        {
            coordItem.SetData(new Coord(x, y));
            coordItem.onClickHandler = OnCoordClick;
        }
    }
    private void OnCoordClick(Coord coord)
    {
        // Closes whichever dialog is current rather than a fixed id, then pans the map.
        var dialog = App.GUIMgr.GetCurrentDialog();
        App.GUIMgr.CloseDialog(dialog.dialogId, null, GUIMgr.GUIDialogWaitOption.IfFailIgnore);
        App.ProxyMgr.MapProxy.MoveTo(coord);
    }
}
