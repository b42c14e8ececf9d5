/// <summary>
/// Helpers the Lua layer needs from C#. A destroyed Unity object stays a live value in Lua, so Lua
/// asks IsNull before it touches an object it kept.
/// </summary>
public class LuaUtils
{
    public static bool IsNull(UnityEngine.Object obj)
    {
        return obj == null;
    }

    /// <summary>
    /// The game level screen's challenge: opens the squad info dialog on the level to play next,
    /// with its team, as PVESquadInfoMediator takes a game level.
    /// </summary>
    public static void OpenGameLevelSquadInfo()
    {
        int level = App.ProxyMgr.GameLevelProxy.GetCurrectMissionLevel();
        bool isNPC;
        proto_structs.MarchTeam team = App.ProxyMgr.GameLevelProxy.GetChallengeTeam(level, out isNPC);
        App.GUIMgr.OpenDialog(GUIDialogId.PVESquadInfo, new object[] { SquadInfoType.GameLevel, team, level, isNPC });
    }
}
