using GDSKit;
using proto_structs;

/// <summary>
/// The alliance's territory tab: the flags placed, whether the player stands inside the territory,
/// whether a territory ranking reward waits, and the stronghold to build where the player chose.
/// </summary>
public class AllianceTerritoryView : GUIView
{
    /// <summary>
    /// An alliance building as its info dialog shows it: its state and its row of the
    /// alliance_building table.
    /// </summary>
    public class AllianceBuilding
    {
        public AllianceTerritory building_status;
        public alliance_building building_cfg;
    }

    public UILabel lblFlagCount;
    public UILabel lblInArea;
    public UnityEngine.GameObject objRewardNotify;
    public UIButton btnBuild;
    public UILabel lblBuild;
}
