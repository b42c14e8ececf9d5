/*
 * Hosts the camp-leader window. Two sets of tab labels get the same texts, and toggle i selects
 * sub-view i, numbered as in SubViewType. Init moves the view to its parent's origin and shows the
 * tab of the first toggle that is on.
 */
using System.Collections.Generic;
using UnityEngine;

public class CampLeaderElectView : GUIView
{
    public enum SubViewType
    {
        information = 0,
        introduce = 1,
        elect = 2,
        none = 3,
    }

    public UILabel lbl_elect_leader;
    public UILabel lbl_official_introduce;
    public UILabel lbl_official_info;

    public UILabel lbl_elect_leader1;
    public UILabel lbl_official_introduce1;
    public UILabel lbl_official_info1;

    public List<UIToggle> toggles;
    public List<CampLeaderBaseSubView> base_sub_views;

    public void Init()
    {
        lbl_official_info.text = DI18n.T("button.campleader_info");
        lbl_official_introduce.text = DI18n.T("button.campleader_desc");
        lbl_elect_leader.text = DI18n.T("button.campleader_election");

        lbl_official_info1.text = DI18n.T("button.campleader_info");
        lbl_official_introduce1.text = DI18n.T("button.campleader_desc");
        lbl_elect_leader1.text = DI18n.T("button.campleader_election");

        transform.localPosition = Vector3.zero;
        OnToggleChange();
    }

    /// <summary>
    /// Shows the sub-view of the first toggle that is on. If no toggle is on, nothing changes.
    /// </summary>
    public void OnToggleChange()
    {
        for (int i = 0; i < toggles.Count; i++)
        {
            if(toggles[i].value == true)
            {
                SwitchSubViewAction(i);
                return;
            }
        }
    }

    void SwitchSubViewAction(int index)
    {
        // Every sub-view gets SetActiveSelfAction, so hidden tabs also run their Init on the first
        // switch.
        for(int i = 0; i < base_sub_views.Count; i++)
        {
            base_sub_views[i].SetActiveSelfAction(i == index);
        }
    }

    /// <summary>
    /// Sets toggles and sub-views together by index; for example, 2 (elect) turns on toggle 2 and
    /// shows the election tab. base_sub_views needs at least as many entries as toggles.
    /// </summary>
    public void AutoOpenSubView(int index)
    {
        for (int i = 0; i < toggles.Count; i++)
        {
            toggles[i].value = (i == index);
            base_sub_views[i].SetActiveSelfAction(i == index);
        }
    }
}
