using System.Collections.Generic;
using proto_structs;

/// <summary>
/// Sets the arena team: the player's generals, each in the team or not; OK saves the team so
/// chosen (each general at his place in the list leads his recommended troops, as many as his
/// leadership) and closes. The team's power shows, or that none is set, again as the saved team
/// arrives.
/// </summary>
public class ArenaTeamMediator : Mediator<ArenaTeamDialog>
{
    private List<General> mGenerals;

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        View.hdlOk = Save;
        AddListener(EventId.ArenaTeamReceived, param1 => Refresh());
        mGenerals = App.ProxyMgr.GeneralProxy.GetGeneralListForGeneralHall();
        Refresh();
        App.ProxyMgr.ArenaProxy.RqArenaTeam();
    }

    void Refresh()
    {
        ArenaProxy proxy = App.ProxyMgr.ArenaProxy;
        View.SetTexts(DI18n.T("dialog.arena_team.title"), DI18n.T(proxy.IsArenaTeamReady() ? "dialog.arena_team.desc" : "dialog.arena_team.empty"), DI18n.T("button.confirm"));
        View.lblPower.text = proxy.CalcArenaPower().ToString();
        List<string> names = new List<string>();
        List<bool> inTeam = new List<bool>();
        foreach (General general in mGenerals)
        {
            names.Add(DI18n.T("general." + general.name + ".name"));
            inTeam.Add(proxy.IsGeneralInArenaTeam(general.name));
        }
        View.SetGenerals(names, inTeam);
    }

    void Save()
    {
        List<bool> chosen = View.GetChosen(mGenerals.Count);
        List<ArenaSquadInfo> squads = new List<ArenaSquadInfo>();
        for (int i = 0; i < mGenerals.Count; i++)
        {
            if (chosen[i])
            {
                General general = mGenerals[i];
                int leadership = App.ProxyMgr.GeneralProxy.GetGeneralFinalInfo(general.name).GetFinalLeadership(general.level, general.enhanseTimes, general.evolveTimes);
                squads.Add(ArenaSquadInfo.Create(general.name, squads.Count + 1, GDSKit.general_stats.GetInstance(general.name).recommend_troop, 1, leadership));
            }
        }
        App.ProxyMgr.ArenaProxy.SaveArenaTeam(squads);
        View.CloseSelf();
    }
}
