/*
 * Per-squad display snapshot. Set(Fighter) copies a live fighter's general, troop, position and HP
 * and derives the remaining troop count. It also hooks OnInstruction onto the fighter, so later
 * skill events report troops lost since the previous event through ActionInst. Set(FighterData)
 * fills a parade entry with a march-slot position and placeholder HP. UpdateUIPos has to be called
 * to turn logicPos into screenPos.
 */
using BattleV3;
using System;
using UnityEngine;

public class SquadDisplayVO
{
	public FighterState curState;

	public bool isAttacker;

	public string generalName;

	public int generalLevel;

	public uint generalEvolveTimes;

	public string troopName;

	public int troopLevel;

	public Vector2 logicPos;

	public Vector2 screenPos;

	public bool hasTroopBuff;

	public int troopCount;

	public float curHP;

	public float maxHP;

	public Action<SkillContext, bool, int> ActionInst;

	/// <summary>
	/// Stays -1 until the first Set, then holds the last reported count, so losses are measured
	/// between events.
	/// </summary>
	public int lastTroopCount = -1;

	public void Set(Fighter fighter)
	{
		// Assignment replaces any handler the fighter already had.
		fighter.ActionInstruction = new Action<SkillContext, bool, Fighter>(this.OnInstruction);
		this.curState = fighter.StateId;
		this.isAttacker = (fighter.Data.FactionID == 1);
		this.generalName = fighter.Data.GeneralName;
		this.generalLevel = fighter.Data.GeneralLevel;
		this.generalEvolveTimes = fighter.Data.GeneralEvolveTimes;
		this.troopName = fighter.Data.TroopType;
		this.troopLevel = fighter.Data.TroopLevel;
		this.logicPos = fighter.Info.Position;
		this.curHP = fighter.Info.Attr.Get(FighterAttrType.Life);
		this.maxHP = fighter.Data.UnitAttr.Get(FighterAttrType.Life) * (float)fighter.Data.TroopQuantity;
		// Rounded up, then capped at the quantity: unit life 100, quantity 10 and HP 250 give
		// ceil(2.5) = 3 troops.
		this.troopCount = Mathf.CeilToInt(this.curHP / fighter.Data.UnitAttr.Get(FighterAttrType.Life));
		this.troopCount = Mathf.Min(this.troopCount, fighter.Data.TroopQuantity);
		if (this.lastTroopCount == -1)
		{
			this.lastTroopCount = this.troopCount;
		}
		// hasTroopBuff is true only while casting a skill at a target that still exists, and only
		// when GetTroopBuff returns 1.
		if (fighter.StateId == FighterState.CastSkill)
		{
			CastSkillState castSkillState = fighter.currentState as CastSkillState;
			Fighter fighter2 = BattlePlayer.Instance.FighterManager.GetFighter(castSkillState.TargetID);
			if (fighter2 != null)
			{
				int troopBuff = TroopProxy.GetTroopBuff(this.troopName, fighter2.Data.TroopType);
				this.hasTroopBuff = (troopBuff == 1);
			}
			else
			{
				this.hasTroopBuff = false;
			}
		}
		else
		{
			this.hasTroopBuff = false;
		}
	}

	public void Set(FighterData data)
	{
		this.isAttacker = (data.FactionID == 1);
		this.generalName = data.GeneralName;
		this.generalLevel = data.GeneralLevel;
		this.generalEvolveTimes = data.GeneralEvolveTimes;
		this.troopName = data.TroopType;
		this.troopLevel = data.TroopLevel;
		this.logicPos = BattleUtil.FighterID2LogicPos(data.PosInMarchTeam - 1, false) + Vector2.right * 250f;
		// Placeholder HP of 1/1 gives a full ratio of 1 without dividing by zero.
		this.curHP = 1f;
		this.maxHP = 1f;
	}

	public void UpdateUIPos()
	{
		this.screenPos = BattleUtil.LogicPos2ScreenPos(this.logicPos.x, this.logicPos.y, 0f);
	}

	public void Reset()
	{
		this.isAttacker = false;
		this.generalName = string.Empty;
		this.generalLevel = 0;
		this.generalEvolveTimes = 0u;
		this.troopName = string.Empty;
		this.screenPos = Vector2.zero;
		this.curHP = 0f;
		this.maxHP = 1f;
	}

	public void OnInstruction(SkillContext skill, bool isAttacker, Fighter fighter)
	{
		// Nothing is reported while the battle is fast-forwarding, and lastTroopCount is not
		// updated then either.
		if (this.ActionInst == null || BattlePlayer.Instance.IsForwarding)
		{
			return;
		}
		float num = fighter.Info.Attr.Get(FighterAttrType.Life);
		float num2 = fighter.Data.UnitAttr.Get(FighterAttrType.Life) * (float)fighter.Data.TroopQuantity;
		int num3 = Mathf.CeilToInt(num / fighter.Data.UnitAttr.Get(FighterAttrType.Life));
		num3 = Mathf.Min(num3, fighter.Data.TroopQuantity);
		// Reports the drop since the last event: with 3 troops before and 1 now it passes 2, then
		// stores 1.
		this.ActionInst(skill, isAttacker, this.lastTroopCount - num3);
		this.lastTroopCount = num3;
	}
}
