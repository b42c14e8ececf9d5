/// <summary>
/// Asks for the ranking of the damage done to the alliance's bosses; OK closes.
/// </summary>
public class AllianceBossRankMediator : Mediator<AllianceBossRankDialog>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        View.SetTexts(DI18n.T("dialog.alliance_boss.rank.title"), DI18n.T("dialog.alliance_boss.rank.desc"), DI18n.T("button.confirm"));
        View.hdlOk = () => View.CloseSelf();
        ScreenRequests.SendEmpty(common.RequestId.H_GET_BOSS_SUMMON_RANK);
    }
}
