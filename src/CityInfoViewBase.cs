using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What the views shown in the city info menu share: the place for the menu's buttons and the
/// button prefab, and the buttons handed on to the shared menu.
/// </summary>
public class CityInfoViewBase : GUIView, ICityInfoView
{
    public GameObject menuGo;
    public CityInfoMenuItem menuItemTemplate;

    public void SetMenuItemInfos(List<CityInfoMenu.CityInfoMenuItemInfo> menuItems)
    {
        App.GUIMgr.MainChrome.cityInfoMenu.SetAllMenuItemInfos(menuItems);
    }

    public Object GetMenuItemTemplate()
    {
        return menuItemTemplate;
    }

    public GameObject GetMenuGo()
    {
        return menuGo;
    }

    public virtual IEnumerator LoadSubBuildingInfoViewCor()
    {
        yield break;
    }

    public virtual void AfterOpening(GUIAnchor cityMenuAnchor, int menuCount)
    {
    }

    /// <summary>
    /// One drop tile a DropItemVO under the grid.
    /// </summary>
    protected static void ShowDrops(UIGrid grid, List<DropItemVO> drops)
    {
        var rows = UIGridItems.Fill<DropItem>(grid, "DropItem", drops.Count);
        for (int i = 0; i < rows.Count; i++)
        {
            rows[i].SetData(drops[i]);
        }
    }
}
