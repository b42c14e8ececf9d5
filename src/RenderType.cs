/// <summary>
/// Render categories, from City at 0 through Treasure at 10.
/// </summary>
public enum RenderType
{
    City = 0,
    MapBg,
    AllianceTerritory,
    MapPve,
    MapElitePve,
    Resource,
    SuperResource,
    AllianceBuilding,
    AllianceBoss,
    Stronghold,
    Treasure,
}
