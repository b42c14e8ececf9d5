/// <summary>
/// A battle scene. Entering runs the battle the argument brings on the scene's battle view, watched
/// as the scene watches it, and posts SceneLoaded, on which the cloud over a playback's switch
/// uncovers (a realtime battle's on RealtimeBattleReadyToPlay); leaving lets the view go.
/// </summary>
public abstract class SceneBattle : SceneBase
{
    protected abstract BattleV3.WatchType WatchType { get; }

    protected override string ViewPrefabName
    {
        get { return "BattleViewNew"; }
    }

    protected override void OnEnter(object arg)
    {
        App.SoundMgr.PlayBattleBgm();
        BattleSceneArg battleArg = (BattleSceneArg)arg;
        BattleV3.BattleViewNew view = BattleV3.BattleViewNew.Instance;
        view.Init(WatchType, battleArg.retp, battleArg.exitCallback, battleArg.attackerPlayerId, battleArg.defenderPlayerId);
        view.PrepareBattle(battleArg.battleData, battleArg.showBattleCtrlWhenPlayBack);
        view.StartRunBattle();
        App.EventMgr.Post(EventId.SceneLoaded, mSceneId);
        if (battleArg.retp == BattleV3.RunType.REALTIME)
        {
            App.EventMgr.Post(EventId.RealtimeBattleReadyToPlay);
        }
    }

    protected override void OnLeave()
    {
        BattleV3.BattleViewNew.Instance.Dispose();
    }
}
