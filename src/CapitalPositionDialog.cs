/*
 * Capital office dialog with tab pages, where toggle i shows sub view i. Init sets the labels and
 * shows the page of the first checked toggle, and each page initializes itself the first time it
 * is switched. A received leader list refreshes the first sub view.
 */
using System.Collections.Generic;
using UnityEngine;

public class CapitalPositionDialog : GUIDialog
{
    // UI Element
    public UILabel lbl_title;
    public UILabel lbl_info_1;
    public UILabel lbl_info_2;
    public UILabel lbl_introduce_1;
    public UILabel lbl_introduce_2;

    public List<UIToggle> toggles;
    public List<CapitalPositionBaseSubView> base_sub_views;

    private proto_structs.RpCapitalLeaderInfo leaders_info;

    public void Init()
    {
        lbl_title.text = DI18n.T("dialog.capital_war.leader.title");
        lbl_info_1.text = DI18n.T("button.capital_war_leader");
        lbl_info_2.text = DI18n.T("button.capital_war_leader");
        lbl_introduce_1.text = DI18n.T("button.capital_war_leader_desc");
        lbl_introduce_2.text = DI18n.T("button.capital_war_leader_desc");
        OnToggleChange();
    }

    public void OnLeaderListReceived(object obj)
    {
        // The first sub view is cast to CapitalPositionInfoSubView; the cast gives null if it is a
        // different type.
        var list_view = base_sub_views[0] as CapitalPositionInfoSubView;
        list_view.UpdateInfos();
    }

    public void OnToggleChange()
    {
        for (int index = 0; index < toggles.Count; index++)
        {
            if (toggles[index].value)
            {
                // Only the first checked toggle is used; if no toggle is checked, nothing is
                // switched.
                SwitchSubViewAction(index);
                break;
            }
        }
    }

    private void SwitchSubViewAction(int index)
    {
        for (int sub_index = 0; sub_index < base_sub_views.Count; sub_index++)
        {
            // Every page except the chosen one is hidden, so at most one page is visible.
            base_sub_views[sub_index].SetActiveSelfAction(sub_index == index);
        }
    }
}
