/*
 * Turns one camp diary entry into display text and shows it in a list row together with its age.
 * Each diary type picks its own localization key and fills named placeholders from the entry.
 * GetDiaryContent is static, so the log view can also call it to measure row height before any row
 * exists; SetData uses it for the label text.
 */
using UnityEngine;
using System.Collections.Generic;

public class CampLeaderShipLogItem : MonoBehaviour
{
    #region kRALogContentLabel
    public UILabel lblContent;
    #endregion
    #region kRALogContentTime
    public UILabel lblTime;
    #endregion

    public void Init()
    {
    }

    public void SetData(proto_structs.CampDiary info)
    {
        // The time label shows the seconds elapsed since createdAt, formatted by the mail-style
        // formatter, and is only set when SetData runs.
        lblTime.text = TimeFormatter.FormatForMailDisplay(App.ProxyMgr.ApplicationProxy.SecondsSince(info.createdAt));
        lblContent.text = GetDiaryContent(info);
    }

    public static string GetDiaryContent(proto_structs.CampDiary info)
    {
        // Placeholder values keyed by the names the localized strings expect; a fresh dictionary
        // is built on each call.
        Dictionary<string, object> replace = new Dictionary<string, object>();
        string content = string.Empty;
        // A diary type not listed here leaves content empty, so the row shows a blank line.
        switch (info.type)
        {
            case proto_structs.CampDiaryType.CAMP_DIARY_TYPE_ELECTION_LEADER:
                replace.Add("player_name", info.playerName);
                replace.Add("num", info.round);
                content = DI18n.T("dialog.camp_log.new_leader", replace);
                break;
            case proto_structs.CampDiaryType.CAMP_DIARY_TYPE_LEADER_SET_UP:
                replace.Add("player_name", info.playerName);
                // The position number from the entry is mapped to its leadership title text.
                replace.Add("leader_name", CampLeadershipProxy.GetLeadershipName((int)info.position));
                content = DI18n.T("dialog.camp_log.appoint", replace);
                break;
            case proto_structs.CampDiaryType.CAMP_DIARY_TYPE_LEADER_SET_DOWN:
                replace.Add("player_name", info.playerName);
                replace.Add("leader_name", CampLeadershipProxy.GetLeadershipName((int)info.position));
                content = DI18n.T("dialog.camp_log.deposal", replace);
                break;
            case proto_structs.CampDiaryType.CAMP_DIARY_TYPE_FRONTIER_FORTRESS_WIN:
                string loctionId = DI18n.T("border_fortress." + info.FortressName + ".name");
                // The camp name comes from the current player's own camp type, not from the entry;
                // e.g. campType 2 reads the key common.camp2.
                replace.Add("camp_name", DI18n.T("common.camp" + ((int)App.ProxyMgr.PlayerProxy.player.campType).ToString()));
                replace.Add("camp_fortress_name", loctionId);
                content = DI18n.T("dialog.camp_log.camp_war_win", replace);
                break;
            case proto_structs.CampDiaryType.CAMP_DIARY_TYPE_CAPITAL_WAR_WIN:
                replace.Add("camp_name", DI18n.T("common.camp" + ((int)App.ProxyMgr.PlayerProxy.player.campType).ToString()));
                replace.Add("player_name", info.playerName);
                content = DI18n.T("dialog.camp_log.capital_war_win", replace);
                break;
        }
        return content;
    }
}
