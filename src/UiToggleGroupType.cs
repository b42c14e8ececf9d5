/// <summary>
/// Toggle group ids start at 1, so the default 0 names no group.
/// </summary>
public enum UiToggleGroupType
{
    AllianceMembersTab = 1,
    AllianceChangeTitle = 2,
    MassTimeSelect = 3,
}
