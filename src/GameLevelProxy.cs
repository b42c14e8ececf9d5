/// <summary>
/// The game levels (missions): the player plays them in order, so the level to play next is the
/// one after the last chapter completed.
/// </summary>
public partial class GameLevelProxy : Proxy
{
    public int GetCurrectMissionLevel()
    {
        return (int)App.ProxyMgr.PlayerProxy.player.completedChapter + 1;
    }

    /// <summary>
    /// Called when a game level battle's playback ends and the city shows again.
    /// </summary>
    public void OnEnterCityFromBattle()
    {
        App.EventMgr.Post(EventId.FTEGamelevelBattleEnd, null);
    }
}
