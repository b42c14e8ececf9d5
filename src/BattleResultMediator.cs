using proto_structs;

/// <summary>
/// Opened with (the battle, whether the player won): shows the outcome and both sides; OK closes.
/// </summary>
public class BattleResultMediator : Mediator<BattleResultDialog>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        var p = (Tupple<Battle, bool>)param;
        Battle battle = p.Item1;
        View.SetTexts(DI18n.T(p.Item2 ? "dialog.battle_result.win" : "dialog.battle_result.lose"), string.Empty, DI18n.T("button.confirm"));
        View.objWin.SetActive(p.Item2);
        View.objLose.SetActive(!p.Item2);
        View.lblAttacker.text = battle.attacker_name;
        View.lblDefender.text = battle.defender_name;
        View.lblAttackerFeats.text = battle.attackerGetFeats.ToString();
        View.lblDefenderFeats.text = battle.defenderGetFeats.ToString();
        View.hdlOk = () => View.CloseSelf();
    }
}
