/*
 * Renders one arena battle-log row: SetData picks win or lose art, the elapsed-time text, a
 * rank-change line and a result sentence from whether the player attacked and who won. Init binds
 * the replay and share buttons and Dispose unbinds them. The click handlers read the history
 * stored by SetData, so SetData must run before a click. Replay passes the history id out through
 * CallbackReplay, and share builds a ChatShareInfo and passes it out through CallbackShare.
 */
using UnityEngine;
using proto_structs;

public class ArenaHisotryItem : MonoBehaviour
{
    public System.Action<string> CallbackReplay;
    public System.Action<ChatShareInfo> CallbackShare;
    public UISprite spriteWin;
    public UISprite spriteLose;
    public UILabel labelResult;
    public UILabel labelRankChange;
    public UILabel labelTime;
    public UIButton buttonReplay;
    public UIButton buttonShare;

    /// <summary>
    /// Set by SetData and read later by the replay and share handlers.
    /// </summary>
    private ArenaHistory history;

    public void Init() {
        UIEventListener.Get(buttonReplay.gameObject).onClick = OnReplay;
        UIEventListener.Get(buttonShare.gameObject).onClick = OnShare;
    }
   
    public void SetData(ArenaHistory history) {
        this.history = history;
        // winner == 0 means the attacker won, so the player won when attacking with winner 0 or
        // when defending with any other winner. For example, defending with winner 1 gives false
        // == false, which is a win.
        bool isWin = history.isAttack == (history.winner == 0);
        spriteWin.gameObject.SetActive(isWin);
        spriteLose.gameObject.SetActive(!isWin);

        ulong pastTime = App.ProxyMgr.ApplicationProxy.SecondsSince((ulong)history.createdAt);
        labelTime.text = TimeFormatter.FormatForMailDisplay(pastTime);
        if (history.isAttack) {
            string defName = GetDefName(history.defName);
            if (isWin) {
                // A lower rank number is better. An attacker with no rank (0) or a worse rank
                // takes the defender's place: attRank 50 beating defRank 12 shows "rank up 12".
                if (history.attRank == 0 || history.defRank < history.attRank) {
                    // The bracketed hex codes set the color of the text that follows them.
                    labelRankChange.text = "[c4b596]" + DI18n.T("dialog.arena.log.rank_up") + "[f0c067]" + history.defRank;
                }
                else {
                    labelRankChange.text = "[c4b596]" + DI18n.T("dialog.arena.log.rank_same");
                }
                labelResult.text = DI18n.T("dialog.arena.log.attack_win").Replace("%{player_name}", defName);
            }
            else {
                labelRankChange.text = "[c4b596]" + DI18n.T("dialog.arena.log.rank_same");
                labelResult.text = DI18n.T("dialog.arena.log.attack_lose").Replace("%{player_name}", defName);
            }
        }
        else {
            if (isWin) {
                labelRankChange.text = "[c4b596]" + DI18n.T("dialog.arena.log.rank_same");
                labelResult.text = DI18n.T("dialog.arena.log.defense_win").Replace("%{player_name}", history.attName);
            }
            else {
                // A losing defender only drops when the attacker held a worse (larger) rank, and
                // then takes that attacker's rank. An attacker rank of 0 is shown as having fallen
                // out of the list instead.
                if (history.attRank > 0) {
                    if (history.attRank > history.defRank) {
                        labelRankChange.text = "[c4b596]" + DI18n.T("dialog.arena.log.rank_down") + "[f0c067]" + history.attRank;
                    }
                    else {
                        labelRankChange.text = "[c4b596]" + DI18n.T("dialog.arena.log.rank_same");
                    }
                }
                else {
                    labelRankChange.text = "[c4b596]" + DI18n.T("dialog.arena.log.rank_out_list");
                }
                labelResult.text = DI18n.T("dialog.arena.log.defense_lose").Replace("%{player_name}", history.attName);
            }
        }
    }

    public void Dispose() {
        UIEventListener.Get(buttonReplay.gameObject).onClick = null;
        UIEventListener.Get(buttonShare.gameObject).onClick = null;
    }

    private void OnReplay(GameObject go) {
        CallbackReplay(history.id);
    }

    private void OnShare(GameObject go) {
        if (CallbackShare != null) {
            string str1 = history.attName;
            // Ranks of zero or below are shown as "(--)". For example, attName "A" with rank 7 and
            // an empty defName with rank 0 gives "A(7) VS <robot name>(--)".
            if (history.attRank <= 0) {
                str1 += "(--)";
            }
            else {
                str1 += "(" + history.attRank + ")";
            }
            string str2 = string.Empty;
            if (string.IsNullOrEmpty(history.defName)) {
                str2 = DI18n.T("dialog.arena.robot.name");
            }
            else {
                str2 = history.defName;
            }
            if (history.defRank <= 0) {
                str2 += "(--)";
            }
            else {
                str2 += "(" + history.defRank + ")";
            }

            ChatShareInfo shareInfo = new ChatShareInfo();
            shareInfo.shareId = history.id;
            shareInfo.reportInfo = new ReportInfo();
            shareInfo.reportInfo.battleType = BattleType.BATTLE_TYPE_ARENA;
            shareInfo.shareDesc = str1 + " VS " + str2;
            CallbackShare(shareInfo);
        }
    }

    private string GetDefName(string name) {
        return string.IsNullOrEmpty(name) ? DI18n.T("dialog.arena.robot.name") : name;
    }
}
