using proto_structs;

/// <summary>
/// How the player stands to an owner or a march on the map: the player, the player's alliance,
/// the player's camp, or the other camp.
/// </summary>
public static class TempRelationFunc
{
    public static RelationType GetRelation(string playerId, string allianceId, CampType camp)
    {
        if (playerId == App.ProxyMgr.PlayerProxy.playerId)
        {
            return RelationType.my;
        }
        if (!string.IsNullOrEmpty(allianceId) && App.ProxyMgr.AllianceProxy.IsSameAlliance(allianceId))
        {
            return RelationType.guild;
        }
        if (camp == App.ProxyMgr.PlayerProxy.player.campType)
        {
            return RelationType.camp;
        }
        return RelationType.otherCamp;
    }

    /// <summary>
    /// As MarchVO judges it, by the march's type.
    /// </summary>
    public static bool IsHostileMarch(MarchInfo marchInfo)
    {
        return new MarchVO(marchInfo).IsHostileMarch();
    }
}
