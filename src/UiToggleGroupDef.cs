/// <summary>
/// The UIToggle group number of each toggle group: toggles of one group turn each other off.
/// </summary>
public static class UiToggleGroupDef
{
    public static int getUiToggleGroup(UiToggleGroupType type)
    {
        return (int)type;
    }
}
