/// <summary>
/// Super resource kinds Food, Wood and Silver, numbered 1 to 3; 0 has no name.
/// </summary>
public enum SuperResourceType
{
    Food = 1,
    Wood = 2,
    Silver = 3
}
