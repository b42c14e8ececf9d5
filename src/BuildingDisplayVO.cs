/*
 * Building bar snapshot: screen position and HP, where max HP is unit life times troop quantity.
 */
using BattleV3;
using UnityEngine;

public class BuildingDisplayVO
{
	public Vector2 screenPos;

	public float curHP;

	public float maxHP;

	public void Set(Fighter fighter)
	{
		this.screenPos = BattleUtil.LogicPos2ScreenPos(fighter.Info.Position.x + 75f, fighter.Info.Position.y, 220f);
		this.curHP = fighter.Info.Attr.Get(FighterAttrType.Life);
		this.maxHP = fighter.Data.UnitAttr.Get(FighterAttrType.Life) * (float)fighter.Data.TroopQuantity;
	}

	/// <summary>
	/// maxHP resets to 1, not 0, so the cur/max ratio stays finite.
	/// </summary>
	public void Reset()
	{
		this.screenPos = Vector2.zero;
		this.curHP = 0f;
		this.maxHP = 1f;
	}
}
