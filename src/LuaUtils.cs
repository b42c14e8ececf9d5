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
    /// with the team PVESquadInfoMediator takes for a game level. A level that lends the player its
    /// NPC formation is fought with that team, which the player cannot edit; any other with the
    /// player's first available march team.
    /// </summary>
    public static void OpenGameLevelSquadInfo()
    {
        int level = App.ProxyMgr.GameLevelProxy.GetCurrectMissionLevel();
        GDSKit.game_level gameLevel = GDSKit.game_level.GetInstance(level);
        bool isNPC = gameLevel.game_level_npc_unitformation != null && gameLevel.game_level_npc_unitformation.Length > 0;
        proto_structs.MarchTeam team = isNPC ? App.ProxyMgr.MarchTeamProxy.GetGameLevelNPCTeam(level) : App.ProxyMgr.MarchTeamProxy.GetAvailableTeam();
        App.GUIMgr.OpenDialog(GUIDialogId.PVESquadInfo, new object[] { SquadInfoType.GameLevel, team, level, isNPC });
    }
}
