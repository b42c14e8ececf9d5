/*
 * Shared battle display state. SetData snapshots every fighter of the running battle into display
 * objects keyed by ID, troops into squadsInfo and buildings into buildingsInfo, and also takes
 * both side names. SetParadeData fills squadsInfo from fighter inputs instead. Running either
 * again overwrites entries with the same ID and keeps the others until Dispose clears both maps.
 */
using BattleV3;
using System;
using System.Collections.Generic;
using UnityEngine;

public class BattleUIProxy : Proxy
{
	public double attackerTroopsMaxHP;

	public double attackerTroopsCurHP;

	public double defenderTroopsMaxHP;

	public double defenderTroopsCurHP;

	public Dictionary<int, SquadDisplayVO> squadsInfo = new Dictionary<int, SquadDisplayVO>();

	public Dictionary<int, BuildingDisplayVO> buildingsInfo = new Dictionary<int, BuildingDisplayVO>();

	/// <summary>
	/// -1 means there is no countdown; BattleUIView shows its status panel only while this is above
	/// zero.
	/// </summary>
	public int battleSecondLeft = -1;

	public Color colorAttacker;

	public Color colorDefender;

	public string attackerName = string.Empty;

	public string defenderName = string.Empty;

	public override void DoInit()
	{
	}

	public override void DoDestroy()
	{
	}

	public void SetData()
	{
		BattlePlayer.Instance.FighterManager.ForeachFighter(delegate(Fighter fighter)
		{
			// Fighters of any other type are ignored.
			if (fighter.Data.Type == FighterType.Troop)
			{
				SquadDisplayVO sQInfo = new SquadDisplayVO();
				sQInfo.Set(fighter);
				this.squadsInfo[fighter.Data.ID] = sQInfo;
			}
			else if (fighter.Data.Type == FighterType.Building)
			{
				BuildingDisplayVO bGInfo = new BuildingDisplayVO();
				bGInfo.Set(fighter);
				this.buildingsInfo[fighter.Data.ID] = bGInfo;
			}
		});
		this.attackerName = BattlePlayer.Instance.Input.AttackerName;
		this.defenderName = BattlePlayer.Instance.Input.DefenderName;
	}

	public void SetParadeData(List<FighterInput> inputList)
	{
		for(int i = 0; i < inputList.Count; i++)
		{
			FighterData data = inputList[i].Data;
			SquadDisplayVO sQInfo = new SquadDisplayVO();
			sQInfo.Set(data);
			this.squadsInfo[data.ID] = sQInfo;
		}
	}

	public void Dispose()
	{
		this.squadsInfo.Clear();
		this.buildingsInfo.Clear();
		this.battleSecondLeft = -1;
	}
}
