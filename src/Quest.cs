/// <summary>
/// Quest represents one quest: its id, its definition row from GDSKit.quest, the progress count
/// reported by the server, its category and whether it is completed. The progress property builds a
/// "current/target" string for display. The target is quest_target_param2 when that is positive,
/// otherwise quest_target_param1. For the quest_type values the switch handles, the current value
/// is read live from other proxies, such as building, player, general, research, mission, raid and
/// equipment state, and curProgress is ignored. Every other quest_type shows curProgress while
/// open, and shows the full target once completed.
/// </summary>
public class Quest
{
    public enum QuestType:int
    {
        Construction = 0,
        Research = 1,
        General = 2,
        Military = 3,
        Other = 4,
    }

    public uint questId;
    public GDSKit.quest questGDS;
    public uint curProgress;
    public QuestType type;
    public bool isCompleted;

    public string progress
    {
        get
        {
            // Target selection: param2 = 0 and param1 = 5 gives 5, while param2 = 3 gives 3
            // whatever param1 holds.
            int questMaxNum = this.questGDS.quest_target_param2 > 0 ? this.questGDS.quest_target_param2
                : this.questGDS.quest_target_param1;
            uint process = this.curProgress;
            switch (questGDS.quest_type)
            {
                case "build":
                    // The highest-level building with that name supplies the current value; it is
                    // not clamped, so level 7 against target 5 shows "7/5".
                    var building = App.ProxyMgr.CityProxy.MaxLevelBuidingByBuildName(questGDS.quest_target);
                    return building.level + "/" + questMaxNum;
                case "player_level":
                    return App.ProxyMgr.PlayerProxy.player.level + "/" + questMaxNum;
                case "general_level":
                    var generalLevel = 0;
                    var generalProxy = App.ProxyMgr.GeneralProxy;
                    // Takes the highest level across all generals, starting from 0, so an empty
                    // list shows 0.
                    foreach (var general in generalProxy.GeneralList.generalList)
                    {
                        generalLevel = System.Math.Max(generalLevel, general.level);
                    }
                    // Clamps to the target, so a best general at level 12 with target 10 shows
                    // "10/10" rather than "12/10".
                    if (generalLevel > questMaxNum)
                    {
                        return questMaxNum + "/" + questMaxNum;
                    }
                    else
                    {
                        return generalLevel + "/" + questMaxNum;
                    }
                case "general_enhance_level":
                    var general_enhance_level = 0;
                    var generalProxy2 = App.ProxyMgr.GeneralProxy;
                    foreach (var general in generalProxy2.GeneralList.generalList)
                    {
                        general_enhance_level = System.Math.Max(general_enhance_level, general.enhanseTimes);
                    }
                    if (general_enhance_level > questMaxNum)
                    {
                        return questMaxNum + "/" + questMaxNum;
                    }
                    else
                    {
                        return general_enhance_level + "/" + questMaxNum;
                    }
                case "general_skill_level":
                    var maxLevel = App.ProxyMgr.GeneralProxy.GetTheMaxGeneralSkillLevel();
                    if(maxLevel > questMaxNum)
                    {
                        return questMaxNum + "/" + questMaxNum;
                    }
                    else
                    {
                        return maxLevel + "/" + questMaxNum;
                    }
                case "research":
                    int curResearchLevel = App.ProxyMgr.ResearchProxy.GetResearchLevel(questGDS.quest_target);
                    if (curResearchLevel > questMaxNum) {
                        return questMaxNum + "/" + questMaxNum;
                    } else {
                        return curResearchLevel + "/" + questMaxNum;
                    }
                case "game_level":
                    // The current mission level minus one, so a current mission level of 4 with
                    // target 10 shows "3/10"; not clamped.
                    return (App.ProxyMgr.GameLevelProxy.GetCurrectMissionLevel() - 1) + "/" + questMaxNum;
                case "super_pve_level":
                    return App.ProxyMgr.RaidRecordProxy.SuperPveRaidProcess +"/"+ questMaxNum;
                case "equipment_level":
                {
                    // The braces give maxLv and proxy their own scope, so the next case can
                    // declare the same names.
                    int maxLv = 0;
                    var proxy = App.ProxyMgr.EquipmentProxy;
                    foreach (var e in proxy.EquipmentList)
                    {
                        maxLv = UnityEngine.Mathf.Max(maxLv, (int)e.level);
                    }
                    if(maxLv > questMaxNum)
                    {
                        return questMaxNum + "/" + questMaxNum;
                    }
                    else
                    {
                        return maxLv + "/" + questMaxNum;
                    }
                }
                case "equipment_evolve_level":
                {
                    int maxLv = 0;
                    var proxy = App.ProxyMgr.EquipmentProxy;
                    foreach (var e in proxy.EquipmentList)
                    {
                        // Uses the highest star count, not the level, and clamps it to the target
                        // as the other equipment case does.
                        maxLv = UnityEngine.Mathf.Max(maxLv, e.star);
                    }
                    if(maxLv > questMaxNum)
                    {
                        return questMaxNum + "/" + questMaxNum;
                    }
                    else
                    {
                        return maxLv + "/" + questMaxNum;
                    }
                }
            }
            // Fallback for the quest types not listed above: an open quest shows the server count,
            // e.g. "2/5", and a completed one shows "5/5".
            if (!isCompleted)
            {
                return curProgress + "/" + questMaxNum;
            }
            return questMaxNum + "/" + questMaxNum;
        }
    }
}
