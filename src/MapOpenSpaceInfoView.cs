/*
 * Shows an empty map tile's name, coordinate and action menu. SetData stores the tile, builds the
 * menu and then picks the tile name, with slowed tiles taking precedence over camp names.
 * Relocation is offered on anchorable tiles and is gated by camp and by player level against
 * function_unlock entries. Alliance building and flag items are gated by alliance permissions and
 * by the alliance's flag limit, and button clicks call delegates the mediator assigns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using proto_structs;
using UnityEngine;

public class MapOpenSpaceInfoView : GUIView, ICityInfoView
{
    public GameObject menuGo;
    public UILabel spaceName;
    public UILabel coord;
    public CityInfoMenuItem menuItemTemplate;
    public TooltipBtn tipBtn;
    public System.Action hdlBookmarkHandler;
    public System.Action hdlRelocateClicked;
    public System.Action hdlBuildTerritoryBuild;
    public System.Action hdlBuildTerritoryFlag;

    private MapTileVO vo;

    public System.Action hdlOnShareCoordClicked;

    public System.Action hdlBookMarkClick;

    public UnityEngine.Object GetMenuItemTemplate()
    {
        return menuItemTemplate;
    }

    public GameObject GetMenuGo()
    {
        return menuGo;
    }

    public IEnumerator LoadSubBuildingInfoViewCor()
    {
        yield break;
    }

    public void AfterOpening(GUIAnchor cityMenuAnchor, int menuCount)
    {
    }

    private void SetMenuItem()
    {
        List<CityInfoMenu.CityInfoMenuItemInfo> menuInfos = new List<CityInfoMenu.CityInfoMenuItemInfo>();
        
        // Relocation appears only on tiles that GameUtils.IsAnchorableTile accepts, and it may be
        // shown disabled with a reason in commentPar.
        if (vo != null && GameUtils.IsAnchorableTile(vo))
        {
            // 搬迁
            bool MoveFreeButton = true;
            string commentPar = string.Empty;
            uint TownHallLevel = App.ProxyMgr.PlayerProxy.player.level;
            int selfCampType = (int)App.ProxyMgr.PlayerProxy.player.campType;
            // On a tile of another camp that is not neutral, a level 1 tile needs the
            // move_to_high_area player level, and any other level is refused with the other-camp
            // text.
            if (!vo.IsSameCamp(selfCampType) && !vo.IsSameCamp(CampType.CAMP_TYPE_NEUTRAL)) // 不是同阵营不是中央，判断是否是高级地块
            {
                if (vo.level == 1)
                {
                    int oldPlayerLv = 0;
                    oldPlayerLv = GDSKit.function_unlock.GetInstance("move_to_high_area").player_level;
                    // For example, an unlock level of 20 and a player level of 15 disable the
                    // button and show the limit text with player_level 20.
                    if (TownHallLevel < oldPlayerLv)
                    {
                        MoveFreeButton = false;
                        Dictionary<string, object> dicList2 = new Dictionary<string, object>();
                        dicList2.Add("player_level", oldPlayerLv);
                        commentPar = DI18n.T("dialog.move_city.level_limit", dicList2);
                    }
                }
                else
                {
                    MoveFreeButton = false;
                    commentPar = DI18n.T("dialog.move_city.other_camp");
                }
            }
            else
            {
                // On an own-camp or neutral tile no level is needed by default; neutral tiles need
                // move_to_neutral_area, and a level 1 tile overrides that with move_to_high_area.
                int lv = 0;
                if (vo.IsSameCamp(CampType.CAMP_TYPE_NEUTRAL))
                {
                    lv = GDSKit.function_unlock.GetInstance("move_to_neutral_area").player_level;
                }
                if (vo.level == 1)
                {
                    lv = GDSKit.function_unlock.GetInstance("move_to_high_area").player_level;
                }
                if (TownHallLevel < lv)
                {
                    MoveFreeButton = false;
                    Dictionary<string, object> dicList = new Dictionary<string, object>();
                    dicList.Add("player_level", lv);
                    commentPar = DI18n.T("dialog.move_city.level_limit", dicList);
                }
            }
            // The relocate item is always added here; MoveFreeButton only decides whether it is
            // enabled.
            menuInfos.Add(new CityInfoMenu.CityInfoMenuItemInfo("button.relocate", "icon_btn_teleport", commentPar, hdlRelocateClicked, "MoveCityButton", isEnabled: MoveFreeButton));
        }

        
        if (App.ProxyMgr.AllianceProxy.HasAlliance() && App.ProxyMgr.AllianceProxy.isPlayerHasPurView(AlliancePurview.build_territory_build))
        {
            menuInfos.Add(new CityInfoMenu.CityInfoMenuItemInfo("button.alliance_building", "icon_btn_alliance_build", null, hdlBuildTerritoryBuild, null, true, null, string.Empty));
        }

        if (App.ProxyMgr.AllianceProxy.HasAlliance() && App.ProxyMgr.AllianceProxy.isPlayerHasPurView(AlliancePurview.build_territory_flag))
        {
            // The number of flags placed is compared with flag_count for the alliance's level.
            // With a limit of 5 and 5 placed, the item shows disabled with the reach-max text and
            // no handler.
            if (App.ProxyMgr.AllianceTerritoryProxy.GetAllianceFlagCount() < GDSKit.alliance.GetInstance((int)App.ProxyMgr.AllianceProxy.allianceInfo.level).flag_count)
            {
                menuInfos.Add(new CityInfoMenu.CityInfoMenuItemInfo("button.alliance_flag", "icon_btn_alliance_flag", null, hdlBuildTerritoryFlag, null, true, null, string.Empty));
            }
            else
            {
                menuInfos.Add(new CityInfoMenu.CityInfoMenuItemInfo("button.alliance_flag", "icon_btn_alliance_flag", null, null, null, false, null, DI18n.T("dialog.alliance_flag.reach_max")));
            }
        }

        App.GUIMgr.MainChrome.cityInfoMenu.SetAllMenuItemInfos(menuInfos);
    }

    public void SetData(MapTileVO vo)
    {
        this.vo = vo;
        // SetMenuItem reads this.vo, so vo must be assigned before it runs.
        this.SetMenuItem();
        this.coord.text = vo.coord.ToString();
        // Slowed tiles show the deceleration name and tip instead of a camp name.
        if (vo.IsSlowDown())
        {
            this.spaceName.text = DI18n.T("common.deceleration_name");
            this.tipBtn.gameObject.SetActive(true);
            tipBtn.msg = DI18n.T("hints.deceleration");
        }
        else
        {
            this.tipBtn.gameObject.SetActive(false);
            if (vo.IsNeutral())
            {
                this.spaceName.text = DI18n.T("common.center_tile_name");
            }
            else
            {
                // Camp types outside these four leave spaceName unchanged.
                switch (this.vo.campType)
                {
                    case CampType.CAMP_TYPE_N:
                        this.spaceName.text = DI18n.T("common.north_tile_name");
                        break;
                    case CampType.CAMP_TYPE_W:
                        this.spaceName.text = DI18n.T("common.west_tile_name");
                        break;
                    case CampType.CAMP_TYPE_S:
                        this.spaceName.text = DI18n.T("common.south_tile_name");
                        break;
                    case CampType.CAMP_TYPE_E:
                        this.spaceName.text = DI18n.T("common.east_tile_name");
                        break;
                }
            }
        }
    }

    public void OnBtnShareCoordClicked()
    {
        if (this.hdlOnShareCoordClicked != null)
        {
            hdlOnShareCoordClicked();
        }
    }

    public void OnBtnBookMarkClick()
    {
        if (this.hdlBookMarkClick != null)
        {
            hdlBookMarkClick();
        }
    }
}
