/*
 * Turns one alliance diary entry into a localized line of text plus an elapsed-time label. SetData
 * switches on the entry type and picks a translation key. It fills that key's placeholders from
 * the fields the type uses, such as player and operator names, a title, contribution amounts, a
 * gift or a boss. Types without a case leave the text empty, but the time label is set for every
 * entry.
 */
using UnityEngine;
using System.Collections.Generic;
using proto_structs;
using GDSKit;

public class AllianceReportItem : MonoBehaviour
{
    public UILabel lblInfoText;
    public UILabel lblTimeText;

    public void SetData(AllianceDiary data)
    {
        // Stays empty for any diary type not handled below, so such entries show only their time.
        string infoString = string.Empty;
        switch (data.type)
        {
            case AllianceDiaryType.DIARY_TYPE_JOIN_ALLIANCE:
                infoString = DI18n.T("alliance.event.join_alliance", new Dictionary<string, object> {
                    { "player_name", data.playerName },
                });
                break;

            case AllianceDiaryType.DIARY_TYPE_LEAVE_ALLIANCE:
                infoString = DI18n.T("alliance.event.quit_alliance", new Dictionary<string, object> {
                    { "player_name", data.playerName },
                });
                break;

            // The kick, promotion, demotion and leader-transfer lines also name the acting member
            // through op_name.
            case AllianceDiaryType.DIARY_TYPE_KICKED_OUT_ALLIANCE:
                infoString = DI18n.T("alliance.event.kicked_out_alliance", new Dictionary<string, object> {
                    { "player_name", data.playerName },
                    { "op_name", data.operatorName }
                });
                break;

            case AllianceDiaryType.DIARY_TYPE_TITLE_PROMOTED:
                // Promotion and demotion pass the title's display name from
                // AllianceProxy.getTitle, not the raw enum value.
                infoString = DI18n.T("alliance.event.rank_up", new Dictionary<string, object> {
                    { "player_name", data.playerName },
                    { "op_name", data.operatorName },
                    { "alliance_rank", AllianceProxy.getTitle(data.allianceTitle) },
                });
                break;

            case AllianceDiaryType.DIARY_TYPE_TITLE_DEGRADED:
                infoString = DI18n.T("alliance.event.rank_down", new Dictionary<string, object> {
                    { "player_name", data.playerName },
                    { "op_name", data.operatorName },
                    { "alliance_rank", AllianceProxy.getTitle(data.allianceTitle) },
                });
                break;

            case AllianceDiaryType.DIARY_TYPE_LEADER_TRANSFERRED:
                infoString = DI18n.T("alliance.event.leader_changed", new Dictionary<string, object> {
                    { "player_name", data.playerName },
                    { "op_name", data.operatorName },
                });
                break;

            case AllianceDiaryType.DIARY_TYPE_DISMISS_ALLIANCE:
                infoString = DI18n.T("alliance.event.dismiss_alliance", new Dictionary<string, object> { { "player_name", data.playerName } });
                break;

            // Donations read both amounts from contributeDiary. The claim-reward case below reuses
            // contributeDiary.gold as its number.
            case AllianceDiaryType.DIARY_TYPE_PLAYER_DONATE:
                infoString = DI18n.T("dialog.contribute.event", new Dictionary<string, object> {
                    { "player_name", data.playerName },
                    { "count_contribution", data.contributeDiary.contribute },
                    { "count_gold", data.contributeDiary.gold },
                });
                break;

            case AllianceDiaryType.DIARY_TYPE_UPGRADE:
                infoString = DI18n.T("toaster.alliance_upgrade", new Dictionary<string, object> {
                    { "alliance_level", data.AllianceLevel },
                    { "player_name", data.playerName }
                });
                break;

            case AllianceDiaryType.DIARY_TYPE_CLAIM_REWARD:
                infoString = DI18n.T("dialog.territory_award_add_fund", new Dictionary<string, object> { { "player_name", data.playerName }, { "number", data.contributeDiary.gold } });
                break;

            case AllianceDiaryType.DIARY_TYPE_AUTO_LEADER_TRANSFERRED:
                infoString = DI18n.T("dialog.alliance.event.leader_auto_transfer", new Dictionary<string, object> {
                    { "player_name", data.playerName },
                });
                break;

            case AllianceDiaryType.DIARY_TYPE_ALLIANCE_GIFT:
                {
                    // The gift name is localized too: its key is built as
                    // alliance_gift.<name>.name from the diary's gift name, and the count is
                    // passed as a string.
                    infoString = DI18n.T("dialog.alliance.event.alliance_gift", new Dictionary<string, object> {
                        { "player_name", data.playerName },
                        { "alliance_gift_num", data.allianceGiftDiary.num.ToString() },
                        { "alliance_gift_name", DI18n.T("alliance_gift." + data.allianceGiftDiary.name + ".name") },
                    });
                }
                break;
            case AllianceDiaryType.DIARY_TYPE_PVE_BOSS_KILLED:
            {
                // Two config lookups chain here. The boss id gives the boss row, and that row's
                // kill_reward_alliance_gift gives the gift row. Both names are then localized
                // through keys built the same way as the gift case above.
                var boss = world_boss_configuration.GetInstance(data.pveBossKilledDiary.bossId);
                var giftInstance = alliance_gift.GetInstance(boss.kill_reward_alliance_gift);
                infoString = DI18n.T("alliance.event.kill_pve_boss", new Dictionary<string, object>(){
                    { "player_name", data.playerName },
                    { "BOSS_name", DI18n.T("pvetile."+ boss.world_boss_name+ ".name") },
                    { "award_name", DI18n.T("alliance_gift."+ giftInstance.alliance_gift_name+ ".name") }
                });
                break;
            }
        }
        lblInfoText.text = infoString;
        // Elapsed time is the number of seconds from CreatedAt to the current server time, passed
        // to the mail-style formatter.
        lblTimeText.text = TimeFormatter.FormatForMailDisplay(App.ProxyMgr.ApplicationProxy.SecondsSince(data.CreatedAt));
    }
}
