/// <summary>
/// A battle in a player's city. Entering runs the battle the argument brings on the scene's battle
/// view and posts SceneLoaded, on which the cloud over the switch uncovers; leaving lets the view go.
/// </summary>
public class ScenePvP_CITY : SceneBase
{
    public class PVPCityArg : BattleSceneArg
    {
    }

    protected override string ViewPrefabName
    {
        get { return "BattleViewNew"; }
    }

    protected override void OnEnter(object arg)
    {
        PVPCityArg cityArg = (PVPCityArg)arg;
        BattleV3.BattleViewNew view = BattleV3.BattleViewNew.Instance;
        view.Init(BattleV3.WatchType.PVP_CITY, cityArg.retp, cityArg.exitCallback, cityArg.attackerPlayerId, cityArg.defenderPlayerId);
        view.PrepareBattle(cityArg.battleData, cityArg.showBattleCtrlWhenPlayBack);
        view.StartRunBattle();
        App.EventMgr.Post(EventId.SceneLoaded, mSceneId);
    }

    protected override void OnLeave()
    {
        BattleV3.BattleViewNew.Instance.Dispose();
    }
}
