/// <summary>
/// Holds one compile-time string constant, DbVersion, for other code to reference.
/// </summary>
class DBConstants
{
    public const string DbVersion = "v011_";
}
