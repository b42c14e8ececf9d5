/*
 * Prepares a dialog for sharing a map coordinate, battle or arena report, equipment or general
 * into chat. SetDate stores the share type and info, localizes the labels, and builds a default
 * message that it puts in the input field. For coordinates, it also appends owner details to the
 * stored share description. The dialog keeps the chosen channel and shows it with select markers.
 * Input edits and the send button are passed to delegates that a mediator assigns, and the dialog
 * does no sending itself.
 */
using System;
using System.Collections.Generic;
using GDSKit;
using proto_structs;
using UnityEngine;

public class ChatShareDialog : GUIDialog
{
    public UILabel desc_label;

    public UIInput input;
    public UILabel word_limit;

    public GameObject world_select;
    public GameObject kingdom_select;
    public GameObject alliance_select;

    public UILabel world_label;
    public UILabel kingdom_label;
    public UILabel alliance_label;
    public UILabel send_label;

    public GameObject channelAllianceRoot;

    public UIGrid channelGrid;

    public GameObject coordRoot;
    public UILabel coord_label;
    public GameObject commonRoot;
    public UILabel commonDesc;

    public Color[] qualityColor;

    /// <summary>
    /// The share type and info are kept so the mediator can read them when sending, after any
    /// additions SetDate makes to the description.
    /// </summary>
    public ChatMsgType msharetype;

    public ChatShareInfo mshareInfo;

    /// <summary>
    /// The channel starts as realm and changes only through the three channel buttons.
    /// </summary>
    public ChatChannelType mCurChannel = ChatChannelType.CH_REALM;

    public delegate void InputChange();

    public delegate void SendChatMessage();

    /// <summary>
    /// Both delegates are assigned by the owning mediator. They are invoked only when not null, so
    /// until then input edits and the send button do nothing.
    /// </summary>
    public InputChange hdlOnInputChange;

    public SendChatMessage hdlSendChatMessage;

    /// <summary>
    /// Must be called before the dialog is used. It resets the visible panels, fills the input with
    /// a default text for the given type, and refreshes the channel markers. A type not handled
    /// below leaves the input empty.
    /// </summary>
    public void SetDate(ChatMsgType type, ChatShareInfo shareInfo)
    {
        msharetype = type;
        mshareInfo = shareInfo;

        world_label.text = DI18n.T("dialog.chat.channel.ch_realm");
        kingdom_label.text = DI18n.T("dialog.chat.channel.ch_camp");
        alliance_label.text = DI18n.T("dialog.chat.channel.ch_alliance");
        send_label.text = DI18n.T("button.send");

        string text = string.Empty;

        // Without an alliance the alliance channel toggle is hidden. The grid is then told to
        // reposition so the remaining toggles close the gap.
        if (!App.ProxyMgr.AllianceProxy.HasAlliance())
        {
            Utils.SetActive(channelAllianceRoot, false);
        }
        channelGrid.repositionNow = true;

        // Both content panels are hidden first, and each share type turns on only the one it uses.
        Utils.SetActive(coordRoot, false);
        Utils.SetActive(commonRoot, false);

        if (type == ChatMsgType.SHARE_COORD)
        {
            // The share id packs the coordinate as x times 10000 plus y. For example, 1230456
            // gives x 123 and y 456.
            int codeValue = Convert.ToInt32(shareInfo.shareId);
            Coord c = new Coord(Mathf.FloorToInt(codeValue / 10000f), Mathf.FloorToInt(codeValue % 10000));
            MapTileVO tile = App.ProxyMgr.MapProxy.GetTile(c, null);

            TileData data = App.ProxyMgr.MapProxy.GetTileData(c);

            Utils.SetActive(coordRoot, true);

            desc_label.text = DI18n.T("dialog.share.desc");

            coord_label.text = "(" + c.x + "," + c.y + ")";

            // Tile data, when present, decides the text by the first non-null kind in this order:
            // city, resource, alliance boss, treasure, territory, super resource, PVE boss, and
            // then a town tile.
            if (data != null)
            {
                if (data.cityData != null)
                {
                    if (!string.IsNullOrEmpty(data.cityData.allianceTag))
                    {
                        // This appends to mshareInfo.shareDesc, the same info the mediator later
                        // sends. The owner's tag and name therefore go with the share as well as
                        // being shown after the coordinates.
                        mshareInfo.shareDesc += " [" + data.cityData.allianceTag + "] ";
                    }
                    mshareInfo.shareDesc += data.cityData.playerName;
                    
                    text += DI18n.T("common.city");
                    text += " Lv" + data.cityData.playerLevel + " ";
                }
                else if (data.resourceData != null)
                {
                    if (data.resourceData.owner != null)
                    {
                        if (!string.IsNullOrEmpty(data.resourceData.owner.allianceTag))
                        {
                            mshareInfo.shareDesc += " [" + data.resourceData.owner.allianceTag + "] ";
                        }
                        mshareInfo.shareDesc += data.resourceData.owner.playerName;
                    }

                    // The resource name key comes from the type and level, followed by the level.
                    // For example, a level 3 resource gives its name followed by Lv3.
                    text += DI18n.T(MapProxy.GetMapResourceNameKey(data.resourceData.resourceType, data.resourceData.resourceLevel)) + " Lv" + data.resourceData.resourceLevel + " ";
                }
                else if (data.allianceBossData != null)
                {
                    text = "[" + data.allianceBossData.allianceTag + "] ";
                    text += DI18n.T("Boss." + data.allianceBossData.bossId + ".name") + " ";
                }
                else if (data.treasureData != null)
                {
                    text = DI18n.T("treasure." + data.treasureData.tid + ".name") + " ";
                }
                else if (data.allianceTerritoryData != null)
                {
                    text = "[" + data.allianceTerritoryData.allianceTag + "] " +
                        DI18n.T("alliance_building." + data.allianceTerritoryData.terr.type + ".title") + " ";
                }
                else if(data.superResourceData != null)
                {
                    if (!string.IsNullOrEmpty(data.superResourceData.allianceFlag))
                    {
                        text = "[" + data.superResourceData.allianceTag + "] ";
                    }

                    // The tile at the super resource's own coordinates provides camp1, which,
                    // together with the level, selects the config row for the name.
                    var tileVo = App.ProxyMgr.MapProxy.GetTile(new Coord((int)data.superResourceData.x, (int)data.superResourceData.y), null);
                    var gds = super_resource_tile.GetInstance((int)data.superResourceData.resourceLevel, tileVo.camp1);
                    text += DI18n.T("super_resource_tile." + gds.super_resource_tile_name + ".name") + " Lv" + data.superResourceData.resourceLevel + " ";
                }
                else if (data.bossPveData != null)
                {
                    var gds = world_boss_configuration.GetInstance(data.bossPveData.bossId);
                    text = DI18n.T("pvetile." + gds.world_boss_name + ".name");
                }
                else if (tile.type == MapTileType.TownUnit)
                {
                    Coord c1 = CityWarProxy.GetTownMainCoord(tile);
                    var cityWarGroup = App.ProxyMgr.CityWarProxy.GetCityWarGdsByCoord(c1);
                    text = DI18n.T("city_war.name." + cityWarGroup.city_war_id) + " Lv" + cityWarGroup.city_level;
                }

                // The description built above follows the coordinate text. When there is no tile
                // data, the label shows only the coordinates.
                coord_label.text += mshareInfo.shareDesc;
            }
            else
            {
                // Tiles without data are named from the map tile alone. PVE tiles use their level
                // in both the key and the suffix.
                Utils.Assert(tile.type != MapTileType.Attachment);

                if (tile.type == MapTileType.PVE)
                {
                    text = DI18n.T("pvetile.pvetile" + tile.pveLevel + ".name") + " Lv" + tile.pveLevel;
                }
                else if (tile.type == MapTileType.SuperPVE)
                {
                    text = DI18n.T("pvetile.super_pve.name") + " Lv" + tile.pveLevel;
                }
                else if (tile.type == MapTileType.Stronghold)
                {
                    string id = tile.GetStrongholdGDS().tile_id;
                    text = DI18n.T("border_fortress." + id + ".name") + " ";
                }
                else if (tile.type == MapTileType.TownUnit)
                {
                    Coord c1 = CityWarProxy.GetTownMainCoord(tile);
                    var cityWarGroup = App.ProxyMgr.CityWarProxy.GetCityWarGdsByCoord(c1);
                    text = DI18n.T("city_war.name." + cityWarGroup.city_war_id) + " Lv" + cityWarGroup.city_level;
                }
                else if (tile.IsNeutral())
                {
                    if (tile.IsSlowDown())
                    {
                        text = DI18n.T("common.deceleration_name") + " ";
                    }
                    else
                    {
                        text = DI18n.T("common.center_tile_name") + " ";
                    }
                }
                else
                {
                    // The switch has no default, so a camp type other than these four leaves the
                    // text empty.
                    switch (tile.campType)
                    {
                        case CampType.CAMP_TYPE_N:
                            text = DI18n.T("common.north_tile_name") + " ";
                            break;

                        case CampType.CAMP_TYPE_W:
                            text = DI18n.T("common.west_tile_name") + " ";
                            break;

                        case CampType.CAMP_TYPE_S:
                            text = DI18n.T("common.south_tile_name") + " ";
                            break;

                        case CampType.CAMP_TYPE_E:
                            text = DI18n.T("common.east_tile_name") + " ";
                            break;
                    }
                }
            }

            // This check runs after both branches, so a capital tile always replaces whatever text
            // was built above. A normal capital uses one shared name, and any other capital is
            // named by its fortress id.
            if (tile.type == MapTileType.Capital)
            {
                if(tile.GetCapitalType() == CapitalType.CAPITAL_TYPE_NORMAL)
                {
                    text = DI18n.T("capital_war." + "capital" + ".name") + " ";
                }
                else
                {
                    text = DI18n.T("capital_war.fortress_" + tile.GetCapitalFortressId() + ".name") + " ";
                }
            }
        }
        else if (type == ChatMsgType.SHARE_BATTLEREPORT)
        {
            // The battle and arena report branches differ only in the default text. Both show the
            // given share description unchanged.
            Utils.SetActive(commonRoot, true);
            desc_label.text = DI18n.T("dialog.battle_share.desc");
            commonDesc.text = shareInfo.shareDesc;
            text = DI18n.T("dialog.battle_share_default.desc");
        }
        else if (type == ChatMsgType.SHARE_ARENAREPORT)
        {
            Utils.SetActive(commonRoot, true);
            desc_label.text = DI18n.T("dialog.battle_share.desc");
            commonDesc.text = shareInfo.shareDesc;
            text = DI18n.T("dialog.battle_share_arena_default.desc");
        }
        else if (type == ChatMsgType.SHARE_EQUIPMENT)
        {
            Utils.SetActive(commonRoot, true);
            // The equipment name is prefixed with its quality color string. An affix name is added
            // before the base name only when a prefix key exists.
            EquipmentCacheData data = App.ProxyMgr.EquipmentProxy.GetEquipmentCacheData(shareInfo.equipmentInfo);
            desc_label.text = DI18n.T("dialog.share_equipment.desc");
            if (string.IsNullOrEmpty(data.prefixKey))
            {
                commonDesc.text = Utils.GetQualityColorString(shareInfo.equipmentInfo.quality) + DI18n.T(data.nameKey);
            }
            else
            {
                commonDesc.text = Utils.GetQualityColorString(shareInfo.equipmentInfo.quality) + DI18n.T(data.prefixKey) + " " + DI18n.T(data.nameKey);
            }
            
            // Star and level are passed as named parameters for the localized template.
            Dictionary<string,object> para = new Dictionary<string,object>();
            para.Add("star",data.star);
            para.Add("level",data.level);
            text = DI18n.T("dialog.share_equipment_default.desc",para);
        }
        else if (type == ChatMsgType.SHARE_GENERAL_DETAIL)
        {
            Utils.SetActive(commonRoot, true);
            // The general is looked up by share id. Quality comes from the general's config entry,
            // and the star count is its number of evolutions.
            General general = App.ProxyMgr.GeneralProxy.GetGeneral(shareInfo.shareId);
            int quality = general_stats.GetInstance(general.name).general_quality;      
            int star = general.evolveTimes;
            desc_label.text = DI18n.T("dialog.share_general.desc");
            commonDesc.text = Utils.GetQualityColorString(quality) + DI18n.T("general." + general.name + ".name");
            
            Dictionary<string,object> para = new Dictionary<string,object>();
            para.Add("star",star);
            para.Add("level",general.level);
            text = DI18n.T("dialog.share_general_default.desc",para);
        }

        // Setting the input here comes before the mediator's first word count. OnChannelChange
        // then shows the marker for the channel currently stored.
        input.value = text;
        OnChannelChange();
    }

    public void OnBtnWorldSelected()
    {
        mCurChannel = ChatChannelType.CH_REALM;
        OnChannelChange();
    }

    public void OnBtnKingdomSelected()
    {
        mCurChannel = ChatChannelType.CH_CAMP;
        OnChannelChange();
    }

    public void OnBtnAllianceSelected()
    {
        mCurChannel = ChatChannelType.CH_ALLIANCE;
        OnChannelChange();
    }

    public void OnInputChange()
    {
        if (hdlOnInputChange != null)
        {
            hdlOnInputChange();
        }
    }

    public void OnBtnSendClicked()
    {
        if (hdlSendChatMessage != null)
        {
            hdlSendChatMessage();
        }
    }

    /// <summary>
    /// Exactly one select marker is active, the one matching mCurChannel.
    /// </summary>
    public void OnChannelChange()
    {
        Utils.SetActive(world_select, mCurChannel == ChatChannelType.CH_REALM);
        Utils.SetActive(kingdom_select, mCurChannel == ChatChannelType.CH_CAMP);
        Utils.SetActive(alliance_select, mCurChannel == ChatChannelType.CH_ALLIANCE);
    }
}
