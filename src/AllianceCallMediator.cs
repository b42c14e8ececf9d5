using System.Collections.Generic;

/// <summary>
/// Lists the bosses the alliance can call (alliance_boss_configuration); summon sends the boss
/// summon and closes once the server agrees.
/// </summary>
public class AllianceCallMediator : Mediator<AllianceCallDialog>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        View.SetTexts(DI18n.T("dialog.alliance_boss.call.title"), DI18n.T("dialog.alliance_boss.call.desc"), DI18n.T("button.summon"));
        View.SetMonsters(GDSKit.alliance_boss_configuration.Find(b => true).ConvertAll(b => b.monster_id));
        View.hdlOk = () => ScreenRequests.SendEmpty(common.RequestId.H_POST_BOSS_SUMMON_OPEN, () => View.CloseSelf());
    }
}
