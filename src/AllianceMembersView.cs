using System;
using UnityEngine;

/// <summary>
/// The alliance's members tab: the member list, shown when the tab opens (hdlOnMembersShowChange
/// tells the mediator to load it).
/// </summary>
public class AllianceMembersView : GUIView
{
    public AllianceMemberListView memberListView;
    public UILabel lblTitle;

    public Action<bool> hdlOnMembersShowChange;

    public void ShowMembersView()
    {
        lblTitle.text = DI18n.T("alliance.menu.members");
        memberListView.gameObject.SetActive(true);
        if (hdlOnMembersShowChange != null)
        {
            hdlOnMembersShowChange(true);
        }
    }
}
