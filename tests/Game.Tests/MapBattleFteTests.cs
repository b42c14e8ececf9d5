using System.Collections.Generic;
using BattleV3;
using UnityEngine;
using Xunit;

public class MapBattleFteTests
{
    // A battle is played by handing its instructions, in order, to the fighters its input made.

    static FighterInput Squad(int id, int faction, float unitLife, int quantity)
    {
        var unit = new FighterAttr();
        unit.Set(FighterAttrType.Life, unitLife);
        var live = unit.Clone();
        live.Set(FighterAttrType.Life, unitLife * quantity);
        return new FighterInput
        {
            Data = new FighterData { ID = id, FactionID = faction, Type = FighterType.Troop, TroopQuantity = quantity, UnitAttr = unit },
            Info = new FighterInfo { Position = new Vector2(id * 100, 0), Attr = live },
        };
    }

    static DamageInstruction Damage(int target, int caster, float life, bool critical = false)
    {
        var damage = new DamageInstruction { SelfID = target, CasterID = caster };
        damage.TargetDeltaAttr.Attr.Set(FighterAttrType.Life, life);
        damage.TargetDeltaAttr.IsCritical = critical;
        return damage;
    }

    static FighterManager Play(BattleInput input)
    {
        var fighters = new FighterManager();
        fighters.Init(input);
        foreach (Instruction instruction in input.Instructions)
        {
            fighters.HandleInstruction(instruction);
        }
        return fighters;
    }

    [Fact]
    public void ABattlesInstructionsLeaveOnlyTheWinningSideStanding()
    {
        var input = new BattleInput();
        input.AttackerList.Add(Squad(0, BattleConfig.FACTION_ATTACKER, 100, 3));
        input.DefenderList.Add(Squad(10, BattleConfig.FACTION_DEFENDER, 50, 4));
        input.Instructions.Add(new MoveInstruction { SelfID = 0, Position = new Vector2(400, 20) });
        input.Instructions.Add(new CastSkillInstruction { SelfID = 0, TargetID = 10 });
        input.Instructions.Add(new CastSkillInstruction { SelfID = 10, TargetID = 0 });
        input.Instructions.Add(Damage(0, 10, -120));
        input.Instructions.Add(Damage(10, 0, -150));
        input.Instructions.Add(Damage(10, 0, -100));
        input.Instructions.Add(new DeadInstruction { SelfID = 10 });

        FighterManager fighters = Play(input);

        Assert.Null(fighters.GetFighter(10));
        Fighter attacker = fighters.GetFighter(0);
        Assert.Equal(180, attacker.Info.Attr.Get(FighterAttrType.Life));
        Assert.Equal(new Vector2(400, 20), attacker.Info.Position);
        Assert.Equal(FighterState.CastSkill, attacker.StateId);
        Assert.Equal(10, ((CastSkillState)attacker.currentState).TargetID);
    }

    [Fact]
    public void LifeStopsAtZeroAndTheCasterHearsOnlyOfItsCriticalHits()
    {
        var input = new BattleInput();
        input.AttackerList.Add(Squad(0, BattleConfig.FACTION_ATTACKER, 100, 1));
        input.DefenderList.Add(Squad(10, BattleConfig.FACTION_DEFENDER, 100, 1));
        input.Instructions.Add(Damage(10, 0, -30));
        input.Instructions.Add(Damage(10, 0, -500, true));
        input.Instructions.Add(Damage(10, 42, -1));

        var fighters = new FighterManager();
        fighters.Init(input);
        var heard = new List<string>();
        fighters.GetFighter(0).ActionInstruction = (skill, isAttacker, f) => heard.Add("caster " + isAttacker + " " + skill.IsCritical);
        fighters.GetFighter(10).ActionInstruction = (skill, isAttacker, f) => heard.Add("target " + isAttacker);
        foreach (Instruction instruction in input.Instructions)
        {
            fighters.HandleInstruction(instruction);
        }

        Fighter target = fighters.GetFighter(10);
        Assert.Equal(0, target.Info.Attr.Get(FighterAttrType.Life));
        Assert.False(target.IsAlive);
        Assert.Equal(new[] { "target False", "target False", "caster True True", "target False" }, heard);
    }

    [Fact]
    public void AnInstructionForAFighterNotInTheBattleChangesNothing()
    {
        var input = new BattleInput();
        input.AttackerList.Add(Squad(0, BattleConfig.FACTION_ATTACKER, 100, 1));
        input.Instructions.Add(new DeadInstruction { SelfID = 7 });
        input.Instructions.Add(new MoveInstruction { SelfID = 7, Position = new Vector2(5, 5) });

        FighterManager fighters = Play(input);

        Assert.NotNull(fighters.GetFighter(0));
        Assert.Equal(FighterState.Idle, fighters.GetFighter(0).StateId);
    }
}
