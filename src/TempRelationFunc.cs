using proto_structs;

/// <summary>
/// How the player stands to another player and his marches: himself, his alliance, his camp or
/// another camp.
/// </summary>
public static class TempRelationFunc
{
    public static RelationType GetRelation(string playerId, string allianceId, CampType camp)
    {
        RpPlayer me = App.ProxyMgr.PlayerProxy.player;
        if (playerId == me.id)
        {
            return RelationType.my;
        }
        if (!string.IsNullOrEmpty(allianceId) && allianceId == me.allianceId)
        {
            return RelationType.guild;
        }
        return camp == me.campType ? RelationType.camp : RelationType.otherCamp;
    }

    public static bool IsHostileMarch(MarchInfo marchInfo)
    {
        return new MarchVO(marchInfo).IsHostileMarch();
    }
}
