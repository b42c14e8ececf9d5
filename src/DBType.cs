/// <summary>
/// Holds eight compile-time string constants, each a lowercase identifier such as "message" or
/// "locale", which fits string keys like the type argument of DbAccess.GetInstance.
/// </summary>
class DBType
{
    public const string MESSAGE = "message";
    public const string SETARMOR = "setarmor";
    public const string LOCALE = "locale";
    public const string ITEM_MANIFEST = "item_manifest";
    public const string MANIFEST = "manifest";
    public const string ARENA_REPORT = "arena_report";
    public const string TROOPSAVING = "troop_saving";
    public const string GDS_DUMP = "gds_dump";
}
