using proto_structs;

/// <summary>
/// Who shared a battle report being played back.
/// </summary>
public class BattleShareInfo
{
    public string sharePlayerId;
}

/// <summary>
/// The ranks and gold an arena fight left, shown when its playback ends.
/// </summary>
public class AraneBattleResult
{
    public uint beforeRank;
    public uint lastRank;
    public uint winner;
    public uint rewardGold;
}

/// <summary>
/// The state of a battle playback: whether it is a report someone shared, whose it is, and
/// whether the sharer was the attacker (the playback then takes the sharer's side); and the
/// result of the last arena fight.
/// </summary>
public class BattleShareProxy : Proxy
{
    public bool isShareBattle;
    public BattleShareInfo battleShareInfo;
    public bool sharerIsAttacker;
    public AraneBattleResult araneBattleResult;

    public override void DoDestroy()
    {
        Reset();
    }

    public void Reset()
    {
        isShareBattle = false;
        battleShareInfo = null;
        sharerIsAttacker = false;
        araneBattleResult = null;
    }

    public void SetSharerIsAttacker(BattleReportContent report)
    {
        sharerIsAttacker = IsSharer(report.battleList[0]);
    }

    public void SetSharerIsAttacker(RpArenaFightInfo battleInfo)
    {
        sharerIsAttacker = IsSharer(battleInfo.battleList[0]);
    }

    private bool IsSharer(Battle battle)
    {
        return battleShareInfo != null && battle.attacker != null && battle.attacker.player_id == battleShareInfo.sharePlayerId;
    }
}
