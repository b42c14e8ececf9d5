/// <summary>
/// Kinds of target for a mass; None is 0.
/// </summary>
public enum MassTargetType
{
	None = 0,
	Boss,
	Territory,
	SuperResource,
	City,
	Fortress,
	Capital,
	CityWar
}
