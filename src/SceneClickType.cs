/// <summary>
/// Kinds of scene click; None is 0, the default value.
/// </summary>
public enum SceneClickType
{
    None = 0,
    PvpAndPveTile,
    OpenSpace,
    CityBuildingDonotPopupCityInfo,
    CityBuilding,
}
