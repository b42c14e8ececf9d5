/*
 * Battle UI setup data: both sides' player statuses, absent counts, round index and playback
 * button flags.
 */
using System.Collections.Generic;
using UnityEngine;

public class BattleUIData
{
	public List<PlayerBattleStatus> attackers;

	public List<PlayerBattleStatus> defenders;

	public int absentAttackerNum;

	public int absentDefenderNum;

	public int roundIndex;

	public bool lastBattle = true;

	public bool showBattleCtrlWhenPlayBack = true;
}
