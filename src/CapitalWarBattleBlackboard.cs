/*
 * Renders a building's battle log as a stack of pooled text items, newest first, filling downward
 * until the content region's height is used up. SetData skips the work when the newest log id
 * matches the one last drawn. Otherwise it recycles the visible items and rebuilds them.
 * GetLogUIString picks the message template, the name colors and the vertical margin for one entry
 * by its type and outcome. Items are spawned from and recycled to App.GameObjectPool under the
 * prefab's name, including on destroy.
 */
using System.Collections.Generic;
using proto_structs;
using UnityEngine;

public class CapitalWarBattleBlackboard : MonoBehaviour
{
	public CapitalWarBattleDialog viewRef;

	public UIWidget widgetContentRegion;

	public CapitalWarBattleLogItem pfbLogItem;

	/// <summary>
	/// Vertical margins for each kind of message, passed to each item along with its text; all
	/// default to 5.
	/// </summary>
	public int marginSideChange = 5;
	public int marginMyBattle = 5;
	public int marginStreak = 5;
	public int marginBreakStreak = 5;
	public int marginNotMyBattle = 5;

	/// <summary>
	/// Id of the newest log last rendered, compared against to skip redundant rebuilds.
	/// </summary>
	private string savedLogId = string.Empty;

	private List<CapitalWarBattleLogItem> visibleItems = new List<CapitalWarBattleLogItem>();

	public void SetData(List<CapitalWarBuildingLog> logs, CapitalBuildingId bid)
	{
		// log [0] is the newest log
		if (logs == null || (logs.Count > 0) && (logs[0].id == savedLogId))
			return;
		
		// Old items go back to the pool before the list is cleared, so a rebuild does not keep
		// stale instances on screen.
		RecycleItems();
		visibleItems.Clear();

		if (logs != null) {
			// Running height of the placed items; each new item's top is set to -accumHeight, so
			// items stack downward.
			int accumHeight = 0;
			for (int i = 0; i < logs.Count; ++i) {
				var log = logs[i];
				bool ignore = true;
				int mgn = -1;
				string content = GetLogUIString(log, bid.typ, bid.id, out mgn, out ignore);
				// GetLogUIString sets ignore to false on every path, so each log reached here gets
				// an item.
				if (ignore) continue;
				var newitem = App.GameObjectPool.SpawnGo(pfbLogItem.gameObject).GetComponent<CapitalWarBattleLogItem>();
				Utils.SetActive(newitem.gameObject, true);
				newitem.SetData(content, mgn, Mathf.FloorToInt(widgetContentRegion.width));
				Utils.AddChildAndReset(widgetContentRegion.gameObject, newitem.gameObject);
				newitem.transform.SetLocalY(-accumHeight);
				accumHeight += newitem.Height;
				visibleItems.Add(newitem);
				// The check comes after placing an item, so the last item may overrun the region:
				// with height 300 and items 120 tall, the third item brings the total to 360 and
				// the loop stops with three items.
				if (accumHeight >= widgetContentRegion.height) {
					break;
				}
			}			
		}
		
		// An empty list leaves savedLogId unchanged.
		if (logs.Count > 0)
			savedLogId = logs[0].id;
	}

	private void RecycleItems()
	{
		foreach (var item in visibleItems) {
			Utils.SetActive(item.gameObject, false);
			App.GameObjectPool.RecycleGo(pfbLogItem.gameObject.name, item.gameObject);
		}
	}

	private string GetLogUIString(CapitalWarBuildingLog log, CapitalBuildingType buildingType, int buildingID, out int margin, out bool ignore)
	{
		margin = 0;
		ignore = false;
		// Side-change entries name the winning camp and the building; the building name comes from
		// the capital or from a fortress, depending on the building type.
		if (log.type == CapitalWarLogType.CAPITAL_WAR_LOG_CHANGE_SIDE) {
			margin = marginSideChange;
			// The localization key is built from the camp's integer value.
			string campName = DI18n.T("common.camp" + ((int)log.defenderCamp).ToString());
			string ownerName = null;
			if (buildingType == CapitalBuildingType.MAIN) {
				ownerName = App.ProxyMgr.CapitalWarProxy.GetCapitalName();
			} else {
				ownerName = App.ProxyMgr.CapitalWarProxy.GetFortressName(buildingID);
			}
			return Utils.DI18N_NGUIStringWithColors("capital_war.spectator.log.change_side", viewRef.colorCommonText,
				new Tupple<string, string, Color>("win_camp", campName, viewRef.colorLeft), new Tupple<string, string, Color>("building_name", ownerName, viewRef.colorCommonText));
		} else if (log.type == CapitalWarLogType.CAPITAL_WAR_LOG_BOMB) {
			return Utils.DI18N_NGUIStringWithColors("capital_war.spectator.log.shelling", viewRef.colorCommonText,
				new Tupple<string, string, Color>("building_name", log.bombBuilding, viewRef.colorRight), new Tupple<string, string, Color>("player_name", log.defender, viewRef.colorLeft));
		} else {
			string playerName = App.ProxyMgr.PlayerProxy.player.name;
			CampType meCamp = App.ProxyMgr.PlayerProxy.player.campType;
			// A colored mass tag is appended to the display names of mass attackers or defenders.
			string massTag = "[3688C0FF][" + DI18n.T("common.mass") + "]";
			string attacker = log.isAttMass ? log.attacker + massTag : log.attacker;
			string defender = log.isDefMass ? log.defender + massTag : log.defender;

			CapitalWarProxy proxy = App.ProxyMgr.CapitalWarProxy;
			// winner 0 means the attacker won.
			bool atkerWin = (log.winner == 0);
			// The checks run in order, so a broken streak outranks a new streak, and both outrank
			// the player's own battle. For example, with StreakEliminateCount 5, beating a
			// defender on 6 wins logs a streak break even when the attacker is the player.
			if (atkerWin && log.defenderWinTimes >= proxy.StreakEliminateCount) {
				margin = marginBreakStreak;
				return Utils.DI18N_NGUIStringWithColors("capital_war.spectator.log.player_break_streak", viewRef.colorCommonText,
					new Tupple<string, string, Color>("player_name", attacker, viewRef.colorRight),
					new Tupple<string, string, Color>("opponent_name", defender, viewRef.colorLeft),
					new Tupple<string, string, Color>("count", log.defenderWinTimes.ToString(), viewRef.colorGolden));
			} else if (!atkerWin && log.attackerWinTimes >= proxy.StreakEliminateCount) {
				margin = marginBreakStreak;
				return Utils.DI18N_NGUIStringWithColors("capital_war.spectator.log.player_break_streak", viewRef.colorCommonText,
					new Tupple<string, string, Color>("player_name", defender, viewRef.colorLeft),
					new Tupple<string, string, Color>("opponent_name", attacker, viewRef.colorRight),
					new Tupple<string, string, Color>("count", log.attackerWinTimes.ToString(), viewRef.colorGolden));
			} else if (atkerWin && (log.attackerWinTimes + 1) >= proxy.StreakCount) {
				margin = marginStreak;
				return Utils.DI18N_NGUIStringWithColors("capital_war.spectator.log.player_win_streak", viewRef.colorCommonText,
					new Tupple<string, string, Color>("player_name", attacker, viewRef.colorRight),
					new Tupple<string, string, Color>("count", (log.attackerWinTimes + 1).ToString(), viewRef.colorGolden));
			} else if (!atkerWin && (log.defenderWinTimes + 1) >= proxy.StreakCount) {
				margin = marginStreak;
				return Utils.DI18N_NGUIStringWithColors("capital_war.spectator.log.player_win_streak", viewRef.colorCommonText,
					new Tupple<string, string, Color>("player_name", defender, viewRef.colorLeft),
					new Tupple<string, string, Color>("count", (log.defenderWinTimes + 1).ToString(), viewRef.colorGolden));
			} else if (playerName == log.attacker) {
				margin = marginMyBattle;
				if (atkerWin) {
					return Utils.DI18N_NGUIStringWithColors("capital_war.spectator.log.my_player_win", viewRef.colorCommonText,
						new Tupple<string, string, Color>("opponent_name", defender, viewRef.colorRight));
				} else {
					return Utils.DI18N_NGUIStringWithColors("capital_war.spectator.log.my_player_lose", viewRef.colorCommonText,
						new Tupple<string, string, Color>("opponent_name", defender, viewRef.colorRight));
				}
			} else if (playerName == log.defender) {
				margin = marginMyBattle;
				if (atkerWin) {
					return Utils.DI18N_NGUIStringWithColors("capital_war.spectator.log.my_player_lose", viewRef.colorCommonText,
						new Tupple<string, string, Color>("opponent_name", attacker, viewRef.colorRight));
				} else {
					return Utils.DI18N_NGUIStringWithColors("capital_war.spectator.log.my_player_win", viewRef.colorCommonText,
						new Tupple<string, string, Color>("opponent_name", attacker, viewRef.colorRight));
				}
			} else {
				margin = marginNotMyBattle;
				// When others fight and the loser is from the player's camp, the entry is worded
				// as that side's loss, with the loser colored left.
				if (atkerWin && log.defenderCamp == meCamp) {
					return Utils.DI18N_NGUIStringWithColors("capital_war.spectator.log.player_lose", viewRef.colorCommonText,
						new Tupple<string, string, Color>("player_name", defender, viewRef.colorLeft),
						new Tupple<string, string, Color>("opponent_name", attacker, viewRef.colorRight));
				}
				if (!atkerWin && log.attackerCamp == meCamp) {
					return Utils.DI18N_NGUIStringWithColors("capital_war.spectator.log.player_lose", viewRef.colorCommonText,
						new Tupple<string, string, Color>("player_name", attacker, viewRef.colorLeft),
						new Tupple<string, string, Color>("opponent_name", defender, viewRef.colorRight));
				}
				// In the general case colors follow role: the attacker's name is colored right and
				// the defender's left.
				string winName = atkerWin ? attacker : defender;
				string loseName = atkerWin ? defender : attacker;
				Color winNameColor = atkerWin ? viewRef.colorRight : viewRef.colorLeft;
				Color loseNameColor = atkerWin ? viewRef.colorLeft : viewRef.colorRight;
				return Utils.DI18N_NGUIStringWithColors("capital_war.spectator.log.player_win", viewRef.colorCommonText,
					new Tupple<string, string, Color>("player_name", winName, winNameColor),
					new Tupple<string, string, Color>("opponent_name", loseName, loseNameColor));
			}
		}
	}

	private void OnDestroy()
	{
		// Hands the visible items back to the pool when this component is destroyed.
		RecycleItems();
	}
}
