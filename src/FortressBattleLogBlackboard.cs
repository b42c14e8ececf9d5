/*
 * Builds the battle-log panel of the fortress spectator dialog from a list of server log records.
 * SetData turns each record into a coloured localized line through GetLogUIString, which also
 * picks the vertical margin for that kind of entry. It then spawns pooled FortressBattleLogItem
 * rows and stacks them downward until the content region is full. The row list is shared state:
 * RecycleItems returns the tracked rows to the pool before each rebuild and again on destroy.
 * Colours and the left camp come from viewRef, so it must be set before SetData formats any entry.
 */
using proto_structs;
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public class FortressBattleLogBlackboard : MonoBehaviour
{
    /// <summary>
    /// Supplies the left camp and the colours used in log text, and is read for every formatted
    /// entry.
    /// </summary>
    public FortressBattleDialog viewRef = null;

    /// <summary>
    /// Parent of the spawned rows; its width sets label wrapping and its Height caps how many rows
    /// are laid out.
    /// </summary>
    public GUIAnchor anchorContentRegion;

    /// <summary>
    /// Prefab spawned through the object pool; its GameObject name is also the pool key used when
    /// rows are recycled.
    /// </summary>
    public FortressBattleLogItem pfbLogItem;

    /// <summary>
    /// Per-entry-type vertical padding, applied both above and below the label, so each row grows
    /// by twice the chosen value.
    /// </summary>
    public int marginSideChange = 5;

    public int marginMyBattle = 5;

    public int marginStreak = 5;

    public int marginBreakStreak = 5;

    public int marginNotMyBattle = 5;

    /// <summary>
    /// Id of the first log at the last rebuild, used to skip rebuilding an unchanged list.
    /// </summary>
    private string savedLogId = string.Empty;

    /// <summary>
    /// Rows currently parented under the content region, in top-to-bottom order.
    /// </summary>
    private List<FortressBattleLogItem> visibleItems = new List<FortressBattleLogItem>();

    public void SetData(List<FFortressLog> logs)
    {
        // Logs are treated as newest first: if the first id matches the saved one, the list counts
        // as unchanged and the existing rows stay.
        if (logs != null && logs.Count > 0 && logs[0].id == savedLogId)
            return;
        // Old rows go back to the pool before the list is cleared, otherwise they would stay
        // visible and never be reused.
        RecycleItems();
        visibleItems.Clear();

        if (logs != null)
        {
            int totalHeight = 0;
            foreach (FFortressLog log in logs)
            {
                bool ignore = true;
                int margin = 0;
                // The formatter returns the text and margin through out parameters and flags
                // entries that should not be shown.
                string content = GetLogUIString(log, out margin, out ignore);
                if (ignore)
                    continue;

                // Spawned without a parent, then attached to the content region and reset below.
                FortressBattleLogItem item = App.GameObjectPool.SpawnGo(pfbLogItem.gameObject, null).GetComponent<FortressBattleLogItem>();
                Utils.SetActive(item.gameObject, true);
                // Width is floored to whole pixels before the row sets its label width and
                // computes its height.
                item.SetData(content, margin, Mathf.FloorToInt(anchorContentRegion.width));
                Utils.AddChildAndReset(anchorContentRegion.gameObject, item.gameObject, true, true);
                // Rows stack downward, each placed at minus the summed height of the rows above
                // it: rows of heights 30, 40 and 30 sit at 0, -30 and -70.
                item.transform.SetLocalY(-totalHeight);
                totalHeight += item.Height;
                visibleItems.Add(item);

                // The check runs after adding, so the row that crosses the bottom is still kept;
                // with 30-pixel rows and a 100-pixel region, four rows (total 120) are laid out
                // before the loop stops.
                if (totalHeight >= anchorContentRegion.Height) 
                    break;
            }
        }
        // Saved even when every entry was ignored, so the same list is not reformatted on the next
        // call.
        if (logs != null && logs.Count > 0)
            savedLogId = logs[0].id;
    }

    /// <summary>
    /// Deactivates each tracked row and returns it to the pool under the prefab's name; it does not
    /// clear visibleItems, which SetData does afterwards.
    /// </summary>
    private void RecycleItems()
    {
        foreach (FortressBattleLogItem item in visibleItems)
        {
            Utils.SetActive(item.gameObject, false);
            App.GameObjectPool.RecycleGo(pfbLogItem.gameObject.name, item.gameObject);
        }
    }

    private string GetLogNGUIText_CHANGE_SIDE(FFortressLog log) 
    {
        return Utils.DI18N_NGUIStringWithColors("border_fortress.spectator.log.change_side", viewRef.colorLogTextBase);
    }

    /// <summary>
    /// Chooses the first matching case in order: side change, streak break, win streak, a battle
    /// involving the local player by name, then any other battle. Margin starts at 0 and ignore at
    /// false, and ignore is set only when no case returns.
    /// </summary>
    private string GetLogUIString(FFortressLog log, out int margin, out bool ignore)
    {
        margin = 0;
        ignore = false;
        if (log.type == FFortressLogType.CHANGE_SIDE)
        {
            margin = marginSideChange;
            // The winning camp name is tinted with the left or right colour depending on whether
            // the new defender camp is the dialog's left camp.
            Color color = (log.defenderCamp == viewRef.LeftCamp) ? viewRef.colorLeft : viewRef.colorRight;
            // The localization key is built from the camp enum's integer value.
            string campName = DI18n.T("common.camp" + ((int)log.defenderCamp));
            return Utils.DI18N_NGUIStringWithColors("border_fortress.spectator.log.change_side", viewRef.colorCommonText,
                    new Tupple<string, string, Color>("win_camp", campName, color));
        }

        string playerName = App.ProxyMgr.PlayerProxy.player.name;
        CampType playerCamp = App.ProxyMgr.PlayerProxy.player.campType;
        // Suffix appended to the names of players fighting as a mass, in fixed colour markup.
        string masssString = "[3688C0FF]" + "[" + DI18n.T("common.mass") + "]";
        string attacker = log.isAttMass ? (log.attacker + masssString) : log.attacker;
        string defender = log.isDefMass ? (log.defender + masssString) : log.defender;

        BorderFortressProxy Frontier = App.ProxyMgr.BorderFortressProxy;
        // A winner value of 0 means the defender won; any other value counts as an attacker win.
        bool defenderWin = 0 == log.winner;
        if (defenderWin) // ATTACKER LOSE
        {
            // Checked before the win-streak case, so a log meeting both thresholds produces only
            // the break message, whose count is defenderWinTimes shown in golden.
            if (log.defenderWinTimes >= Frontier.StreakEliminateCount)
            {
                margin = marginBreakStreak;
                // The player name takes the attacker camp's side colour and the opponent name the
                // opposite side colour.
                Color color1 = (log.attackerCamp == viewRef.LeftCamp) ? viewRef.colorLeft : viewRef.colorRight;
                Color color2 = (log.attackerCamp == viewRef.LeftCamp) ? viewRef.colorRight : viewRef.colorLeft;
                return Utils.DI18N_NGUIStringWithColors("border_fortress.spectator.log.player_break_streak", viewRef.colorCommonText,
                        new Tupple<string, string, Color>("player_name", attacker, color1),
                        new Tupple<string, string, Color>("opponent_name", defender, color2),
                        new Tupple<string, string, Color>("count", log.defenderWinTimes.ToString(), viewRef.colorGolden));
            }
            // The shown count adds one to attackerWinTimes: with attackerWinTimes 2 and a
            // StreakCount of 3, 2 + 1 = 3 meets the threshold and the message reads 3.
            if (log.attackerWinTimes + 1 >= Frontier.StreakCount)
            {
                margin = marginStreak;
                Color color = (log.attackerCamp == viewRef.LeftCamp) ? viewRef.colorLeft : viewRef.colorRight;
                return Utils.DI18N_NGUIStringWithColors("border_fortress.spectator.log.player_win_streak", viewRef.colorCommonText,
                        new Tupple<string, string, Color>("player_name", attacker, color),
                        new Tupple<string, string, Color>("count", (log.attackerWinTimes + 1).ToString(), viewRef.colorGolden));
            }
        }
        else // ATTACKER WIN
        {
            // Mirrors the defender-win branch with attacker and defender roles and win counts
            // swapped.
            if (log.attackerWinTimes >= Frontier.StreakEliminateCount)
            {
                margin = marginBreakStreak;
                Color color1 = (log.defenderCamp == viewRef.LeftCamp) ? viewRef.colorLeft : viewRef.colorRight;
                Color color2 = (log.defenderCamp == viewRef.LeftCamp) ? viewRef.colorRight : viewRef.colorLeft;
                return Utils.DI18N_NGUIStringWithColors("border_fortress.spectator.log.player_break_streak", viewRef.colorCommonText, 
                        new Tupple<string, string, Color>("player_name", defender, color1),
                        new Tupple<string, string, Color>("opponent_name", attacker, color2),
                        new Tupple<string, string, Color>("count", log.attackerWinTimes.ToString(), viewRef.colorGolden));
            }
            if (log.defenderWinTimes + 1 >= Frontier.StreakCount)
            {
                margin = marginStreak;
                Color color = (log.defenderCamp == viewRef.LeftCamp) ? viewRef.colorLeft : viewRef.colorRight;
                return Utils.DI18N_NGUIStringWithColors("border_fortress.spectator.log.player_win_streak", viewRef.colorCommonText,
                        new Tupple<string, string, Color>("player_name", defender, color),
                        new Tupple<string, string, Color>("count", (log.defenderWinTimes + 1).ToString(), viewRef.colorGolden));
            }
        }
        // Personal entries match the local player by name only and colour the opponent with
        // colorRight whatever their camp.
        if (playerName == log.attacker)
        {
            margin = marginMyBattle;
            if (defenderWin)
                return Utils.DI18N_NGUIStringWithColors("border_fortress.spectator.log.my_player_win", viewRef.colorCommonText,
                        new Tupple<string, string, Color>("opponent_name", defender, viewRef.colorRight));
            else
                return Utils.DI18N_NGUIStringWithColors("border_fortress.spectator.log.my_player_lose", viewRef.colorCommonText,
                        new Tupple<string, string, Color>("opponent_name", defender, viewRef.colorRight));
        }
        if (playerName == log.defender)
        {
            margin = marginMyBattle;
            if (defenderWin)
                return Utils.DI18N_NGUIStringWithColors("border_fortress.spectator.log.my_player_lose", viewRef.colorCommonText,
                        new Tupple<string, string, Color>("opponent_name", attacker, viewRef.colorRight));
            else
                return Utils.DI18N_NGUIStringWithColors("border_fortress.spectator.log.my_player_win", viewRef.colorCommonText,
                        new Tupple<string, string, Color>("opponent_name", attacker, viewRef.colorRight));
        }
        // Reached only when no streak or personal case matched; IsImportantLog returns true for
        // every log, so these entries are formatted too.
        if (IsImportantLog(log))
        {
            margin = marginNotMyBattle;
            // When the winning side is the local player's camp, the player_lose text is used with
            // the winner as player_name in colorLeft.
            if (defenderWin && log.defenderCamp == playerCamp)
                return Utils.DI18N_NGUIStringWithColors("border_fortress.spectator.log.player_lose", viewRef.colorCommonText,
                        new Tupple<string, string, Color>("player_name", defender, viewRef.colorLeft),
                        new Tupple<string, string, Color>("opponent_name", attacker, viewRef.colorRight));
            else if (!defenderWin && log.attackerCamp == playerCamp)
                return Utils.DI18N_NGUIStringWithColors("border_fortress.spectator.log.player_lose", viewRef.colorCommonText,
                        new Tupple<string, string, Color>("player_name", attacker, viewRef.colorLeft),
                        new Tupple<string, string, Color>("opponent_name", defender, viewRef.colorRight));

            Color colorAttacker = Color.white;
            Color colorDefender = Color.white;
            // Whatever role each side had, colorAttacker is applied to the winner's name and
            // colorDefender to the loser's.
            if ((defenderWin && log.attackerCamp == viewRef.LeftCamp) || (!defenderWin && log.defenderCamp == viewRef.LeftCamp))
            {
                colorAttacker = viewRef.colorLeft;
                colorDefender = viewRef.colorRight;
            }
            else 
            {
                colorAttacker = viewRef.colorRight;
                colorDefender = viewRef.colorLeft;
            }
            return Utils.DI18N_NGUIStringWithColors("border_fortress.spectator.log.player_win", viewRef.colorCommonText,
                new Tupple<string, string, Color>("player_name", defenderWin ? defender : attacker, colorAttacker),
                new Tupple<string, string, Color>("opponent_name", defenderWin ? attacker : defender, colorDefender));
        }
        // Marks the log as hidden so SetData skips it without spawning a row.
        ignore = true;
        return string.Empty;
    }

	private bool IsImportantLog(FFortressLog log)
	{
		return true;
	}

    /// <summary>
    /// Returns the rows to the pool when the panel is destroyed.
    /// </summary>
    private void OnDestroy()
    {
        RecycleItems();
    }
}
