using System;
using UnityEngine;
using proto_structs;

/// <summary>
/// An alliance in a list of alliances: tag and name, leader, level, members and power, and the
/// join button (direct join when enrolment is open, else a request; a request sent shows).
/// </summary>
public class AllianceListItem : MonoBehaviour
{
    public UILabel lblName;
    public UILabel lblLeader;
    public UILabel lblLevel;
    public UILabel lblMembers;
    public UILabel lblPower;
    public UIButton btnJoin;
    public UILabel lblBtnJoin;
    public GameObject bannerRoot;

    public void SetData(AllianceInfo info, Action<string> onJoinDirectly, Action<string> onApply)
    {
        lblName.text = "[" + info.tag + "]" + info.name;
        lblLeader.text = info.leaderName;
        lblLevel.text = info.level.ToString();
        lblMembers.text = info.memberCount.ToString();
        lblPower.text = info.power.ToString();
        bool applied = info.appliedTime > 0;
        lblBtnJoin.text = DI18n.T(info.openEnrollment ? "button.join" : applied ? "button.applied" : "button.apply");
        btnJoin.isEnabled = info.openEnrollment || !applied;
        UIEventListener.Get(btnJoin.gameObject).onClick = go =>
        {
            Action<string> handler = info.openEnrollment ? onJoinDirectly : onApply;
            if (handler != null)
            {
                handler(info.id);
            }
        };
    }
}
