/// <summary>
/// Declares integer-backed enums for alliance menus and permissions, buildings, capital state,
/// castle skins, debug channels and equipment sorting; they have no methods or shared state.
/// AllianceFuncMenuId keeps None at 0, so an unset value means no menu, and numbers its entries 1
/// to 14 without gaps.
/// </summary>
public enum AllianceFuncMenuId
{
    None = 0,
    Join = 1,
    Recommend = 2,
    Board = 3,
    Search = 4,
    Create = 5,
    Info = 6,
    Contribute = 7,
    CityWar = 8,
    BattleReport = 9,
    Boss = 10,
    Territory = 11,
    Members = 12,
    Management = 13,
    Quite = 14,
}
public enum AlliancePurview
{
    change_flag = 0,
    dismiss_alliance = 1,
    change_leader = 2,
    boss_summon = 3,
    distribute_boss_drop = 4,
    edit_inside_announcement = 5,
    edit_outside_announcement = 6,
    join_set = 7,
    require_level_set = 8,
    change_alliance_language = 9,
    kick_off_alliance_member = 10,
    upgrade_science = 11,
    change_rank = 12,
    deal_application = 13,
    invite_to_join = 14,
    mail_whole_alliance = 15,
    quit_alliance = 16,
    upgrade_alliance = 17,
    build_territory_build = 18,
    build_territory_flag = 19,
    remove_territory_build = 20,
    remove_territory_flag = 21,
    territory_award_cadre_rights = 22,
    /// <summary>
    /// Count equals the number of permissions above it (0 to 22), so it can bound a loop or size a
    /// per-permission array; it is not a permission itself.
    /// </summary>
    Count = 23,
}
public enum BuffDialogCatalogType
{
    store = 0,
    status = 1,
}
public enum BuildingListMenuStatus
{
    MainCity = 0,
    OuterCity = 1,
}
public enum BuildingType
{
    Fortress = 0,
    Home = 1,
    LoggingCamp = 2,
    Farm = 3,
    StoreHouse = 4,
    ResearchCenter = 5,
    OfficerQuarter = 6,
    Sentry = 7,
    RallyPoint = 8,
    Wall = 9,
    ArcherCamp = 10,
    InfantryCamp = 11,
    PikemanCamp = 12,
    CavalryCamp = 13,
    /// <summary>
    /// BuildingTypeCount is 14, the number of building kinds above it, not a building.
    /// </summary>
    BuildingTypeCount = 14,
}
public enum CapitalBuildingState
{
    /// <summary>
    /// UNKNOWN is -1, below the real states. default(CapitalBuildingState) is NEUTRAL, because
    /// NEUTRAL has value 0.
    /// </summary>
    UNKNOWN = -1,
    NEUTRAL = 0,
    WAITING = 1,
    FIGHTING = 2,
    CLOSED = 3,
}
public enum CastleSkinType
{
    Temporary = 0,
    Permanent = 1,
    Normal = 2,
    CampLeader = 3,
}
public enum DebuggerType
{
    Common = 0,
    /// <summary>
    /// General shares value 0 with Common, so the two can't both be case labels in one switch, and
    /// converting 0 to a name may give either.
    /// </summary>
    General = Common,
    Resource = 1,
    Socket = 2,
    GStatus = 3,
    GUI = 4,
    FTE = 5,
    BattleV3 = 6,
    ForBug = 7,
    Download = 8,
    Voice = 9,
}
public enum EquipmentSorting
{
    NewOld = 0,
    Equiped = 1,
    Quality = 2,
    Star = 3,
    Level = 4,
    CreatTime = 5,
}
