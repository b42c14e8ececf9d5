using System;
using UnityEngine;

/// <summary>
/// Picks the alliance member to move the city next to: the members' list, loaded page by page as
/// it is dragged to its end, and the move button.
/// </summary>
public class AllianceMoveCityDialog : GUIDialog
{
    public UILabel lblTitle;
    public ListView memberList;
    public UIButton MoveCityBtn;
    public UILabel lblMoveCityBtn;
    public int itemHeight = 120;

    public Action MoveCityBtnClk;
    public ListViewWrapper ListViewWrapper;

    public void Init()
    {
        lblTitle.text = DI18n.T("dialog.alliance_movecity.title");
        lblMoveCityBtn.text = DI18n.T("button.move_city");
        ListViewWrapper = new ListViewWrapper(memberList, App.ResMgr.LoadSync<GameObject>("AllianceMoveCityMemberItem"), itemHeight);
        UIEventListener.Get(MoveCityBtn.gameObject).onClick = go =>
        {
            if (MoveCityBtnClk != null)
            {
                MoveCityBtnClk();
            }
        };
    }
}
