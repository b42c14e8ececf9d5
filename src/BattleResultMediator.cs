using proto_structs;

/// <summary>
/// Opened with (the battle, whether the player won): shows the outcome and both sides, and for an
/// arena fight the rank before and after; OK closes.
/// </summary>
public class BattleResultMediator : Mediator<BattleResultDialog>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        var p = (Tupple<Battle, bool>)param;
        Battle battle = p.Item1;
        View.SetTexts(DI18n.T(p.Item2 ? "dialog.battle_result.win" : "dialog.battle_result.lose"), ArenaRanks(battle), DI18n.T("button.confirm"));
        View.objWin.SetActive(p.Item2);
        View.objLose.SetActive(!p.Item2);
        View.lblAttacker.text = battle.attacker_name;
        View.lblDefender.text = battle.defender_name;
        View.lblAttackerFeats.text = battle.attackerGetFeats.ToString();
        View.lblDefenderFeats.text = battle.defenderGetFeats.ToString();
        View.hdlOk = () => View.CloseSelf();
    }

    /// <summary>
    /// An arena fight's result tells the rank before it and after.
    /// </summary>
    static string ArenaRanks(Battle battle)
    {
        AraneBattleResult result = App.ProxyMgr.BattleShareProxy.araneBattleResult;
        if (battle.type != BattleType.BATTLE_TYPE_ARENA || result == null)
        {
            return string.Empty;
        }
        var ranks = new System.Collections.Generic.Dictionary<string, object> { { "before_rank", result.beforeRank }, { "last_rank", result.lastRank } };
        return DI18n.T("dialog.arena.battle_result.rank", ranks);
    }
}
