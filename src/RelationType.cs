/// <summary>
/// Relation kinds my, guild, camp and otherCamp, numbered 1 to 4; 0 has no name.
/// </summary>
public enum RelationType
{
    my = 1,
    guild = 2,
    camp = 3,
    otherCamp = 4
}
