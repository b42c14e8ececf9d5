using System.Collections;

/// <summary>
/// Ends the tutorial's PvE battle for the player's camp: waits until the battle's playback is
/// over and the city shows again, then sets the mask back.
/// </summary>
public class FTEStepPVEBattleResult : FTEStepBase
{
    public FTEStepPVEBattleResult(int camp)
    {
    }

    public override IEnumerator Exec()
    {
        SetWaitEventId(EventId.FTEGamelevelBattleEnd);
        yield return WaitEventId();
        SingleInstanceComponent<FTEMask>.Get().SetMask(true);
    }
}
