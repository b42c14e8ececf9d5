/*
 * Keeps the rank picked in _title, starting at the member's current rank; ShowTitles draws the
 * rows from it, each tap changes it and redraws, and confirm sends whatever _title holds when
 * pressed.
 */
using System.Collections.Generic;
using proto_structs;

/// <summary>
/// Opened with the member (RpPlayerInfo). Offers the ranks lower than the player's own, the
/// member's chosen; confirm sends the rank change to AllianceProxy, and once the server agrees
/// closes and has the member lists load again.
/// </summary>
public class AllianceChangeTitleMediator : Mediator<AllianceChangeTitle>
{
    private RpPlayerInfo _member;
    private AllianceTitle _title;

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        // param must be an RpPlayerInfo, or _member is null and the next line throws.
        _member = param as RpPlayerInfo;
        _title = _member.allianceTitle;
        View.SetTexts(DI18n.T("dialog.alliance.change_title.title"), DI18n.T("dialog.alliance.change_title.desc"), DI18n.T("button.confirm"));
        View.lblMember.text = _member.playerName;
        View.hdlOk = () => App.ProxyMgr.AllianceProxy.AllianceMemberManagement(MemberManagementType.MEMBER_MANAGEMENT_CHANGE_TITLE, _member.playerId, _title, () =>
        {
            View.CloseSelf();
            App.EventMgr.Post(EventId.AllianceRefreshMemberList);
        });
        ShowTitles();
    }

    void ShowTitles()
    {
        var titles = new List<AllianceTitle>();
        AllianceTitle mine = App.ProxyMgr.PlayerProxy.player.allianceTitle;
        // Walks the ranks from vice leader down by number, so the leader is never offered; an
        // officer, for example, gets elite and member only.
        for (AllianceTitle t = AllianceTitle.ALLIANCE_TITLE_VICE_LEADER; t <= AllianceTitle.ALLIANCE_TITLE_MEMBER; t++)
        {
            if (AllianceProxy.isTitleHigher(mine, t))
            {
                titles.Add(t);
            }
        }
        var rows = UIGridItems.Fill<AllianceTitleChoiceItem>(View.titleGrid, "AllianceTitleChoiceItem", titles.Count);
        for (int i = 0; i < rows.Count; i++)
        {
            // Copied into a per-row local so each row's tap keeps its own rank.
            AllianceTitle title = titles[i];
            rows[i].sprIcon.spriteName = AllianceProxy.getTitleIcon(title);
            rows[i].lblName.text = AllianceProxy.getTitle(title);
            rows[i].objSelected.SetActive(title == _title);
            UIEventListener.Get(rows[i].gameObject).onClick = go =>
            {
                _title = title;
                // Refills the grid so the selection mark moves to the rank just picked.
                ShowTitles();
            };
        }
    }
}
