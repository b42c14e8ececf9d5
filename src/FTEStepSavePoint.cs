/// <summary>
/// Values are explicit, so reordering lines keeps each save point's number.
/// </summary>
public enum FTEStepSavePoint
{
    NONE = 0,
    CHOOSECAMP = 1,
    FIRSTSIEGE = 2,
    SHOWZOMBIEINCITY = 3,
    PUSHFIRSTLEVEL = 4,
    ClaimedQuest = 5,
    GETGENERALQUEST = 6,
    FORMATIONGENERAL = 7,
    BUILDFRAM = 8,
    TRAINSOLDIER = 9,
    PUSHSECONDLEVEL = 10,
    /// <summary>
    /// Past the second level, where the side menu stops offering quests during the tutorial.
    /// </summary>
    BattleTab = 11,
    /// <summary>
    /// The tutorial is over: above every save point, so any step compares below it.
    /// </summary>
    End = 1000,
}
