using proto_structs;

/// <summary>
/// One rank in the change-rank list: how many members hold it and how many may.
/// </summary>
public class AllianceTitleItemInfo
{
    public AllianceTitle allianceTitle;
    public int curCount;
    public int limitCount;
}
