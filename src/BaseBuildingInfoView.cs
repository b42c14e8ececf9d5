using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A city building's info panel in the city info menu: the building's head (basicBuildingInfoView)
/// and the menu buttons detail, upgrade and the extra ones its display config lists. The buttons
/// run the handlers the mediator sets once the sub view has loaded (hdlAfterLoadSubViews).
/// </summary>
public class BaseBuildingInfoView : CityInfoViewBase
{
    public BasicBuildingInfoView basicBuildingInfoView;

    public Action hdlAfterLoadSubViews;
    public Action hdlInfoClicked;
    public Action hdlUpgradeClicked;
    public Action[] hdlCustomClicked = new Action[0];

    private BuildingInfoDisplayVO _vo;

    public void SetData(BuildingInfoDisplayVO vo)
    {
        _vo = vo;
        var menuInfos = new List<CityInfoMenu.CityInfoMenuItemInfo>();
        menuInfos.Add(new CityInfoMenu.CityInfoMenuItemInfo("button.detail", "icon_menu_detail", null, () => Run(hdlInfoClicked)));
        menuInfos.Add(new CityInfoMenu.CityInfoMenuItemInfo("button.upgrade", "icon_menu_upgrade", null, () => Run(hdlUpgradeClicked)));
        int index = 0;
        foreach (BuildingInfoConfig config in vo.customHdlList)
        {
            if (config.customMenuUIID == GUIViewId.None && config.customMenuDID == GUIDialogId.None && string.IsNullOrEmpty(config.handler))
            {
                continue;
            }
            int i = index++;
            menuInfos.Add(new CityInfoMenu.CityInfoMenuItemInfo(config.title, "icon_menu_" + config.name, null, () =>
            {
                if (i < hdlCustomClicked.Length)
                {
                    Run(hdlCustomClicked[i]);
                }
            }, "CityInfoViewCustomButton"));
        }
        SetMenuItemInfos(menuInfos);
    }

    static void Run(Action handler)
    {
        if (handler != null)
        {
            handler();
        }
    }

    /// <summary>
    /// The fortress head shows the city defence, which a battle changes.
    /// </summary>
    public void OnUpdateBattleData()
    {
        basicBuildingInfoView.UpdateCityDefense(false);
    }

    public override IEnumerator LoadSubBuildingInfoViewCor()
    {
        if (hdlAfterLoadSubViews != null)
        {
            hdlAfterLoadSubViews();
        }
        yield break;
    }
}
