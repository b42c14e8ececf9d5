/// <summary>
/// Asks for the arena team and shows its power, or that none is set, again when it arrives; OK
/// closes.
/// </summary>
public class ArenaTeamMediator : Mediator<ArenaTeamDialog>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        View.hdlOk = () => View.CloseSelf();
        AddListener(EventId.ArenaTeamReceived, param1 => Refresh());
        Refresh();
        App.ProxyMgr.ArenaProxy.RqArenaTeam();
    }

    void Refresh()
    {
        View.SetTexts(DI18n.T("dialog.arena_team.title"), DI18n.T(App.ProxyMgr.ArenaProxy.IsArenaTeamReady() ? "dialog.arena_team.desc" : "dialog.arena_team.empty"), DI18n.T("button.confirm"));
        View.lblPower.text = App.ProxyMgr.ArenaProxy.CalcArenaPower().ToString();
    }
}
