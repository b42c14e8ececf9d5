using proto_structs;

/// <summary>
/// Small readings of the protocol objects the screens and proxies share.
/// </summary>
public static class VOExtension
{
    public static Coord Coord(this RpCity city)
    {
        return new Coord((int)city.x, (int)city.y);
    }

    /// <summary>
    /// The level of the general's skill at the position; 0 for a skill not learned.
    /// </summary>
    public static int SkillLevel(this General general, int pos)
    {
        foreach (GeneralSkillInfo skill in general.skillInfos)
        {
            if (skill.pos == pos)
            {
                return (int)skill.level;
            }
        }
        return 0;
    }

    /// <summary>
    /// WAITING while the fortress war is not open; once open, NEUTRAL while no defender holds the
    /// fortress, WAITING while defenders hold it and no attacker is there, FIGHTING while both are.
    /// </summary>
    public static FortressState GetFortressState(this RpFrontierFortressDetails details)
    {
        if (App.ProxyMgr.BorderFortressProxy.CheckFortressStatus() != BorderFortressProxy.OpenState.Open)
        {
            return FortressState.WAITING;
        }
        if (details.defender == null || details.defender.units.Count == 0)
        {
            return FortressState.NEUTRAL;
        }
        return details.attacker != null && details.attacker.units.Count > 0 ? FortressState.FIGHTING : FortressState.WAITING;
    }

    /// <summary>
    /// A building of the capital war is closed while the war is, neutral while no camp holds it,
    /// fighting while it has attackers, and else waiting for them with its holder's garrison.
    /// </summary>
    public static CapitalBuildingState GetCapitalBuildingState(this RpCapitalWarBuildingDetails details)
    {
        if (!App.ProxyMgr.CapitalWarProxy.IsActivityOpen)
        {
            return CapitalBuildingState.CLOSED;
        }
        if (details.defCamp == CampType.CAMP_TYPE_NEUTRAL)
        {
            return CapitalBuildingState.NEUTRAL;
        }
        return details.attacker != null && details.attacker.units.Count > 0 ? CapitalBuildingState.FIGHTING : CapitalBuildingState.WAITING;
    }

    /// <summary>
    /// A tournament runs from openAt to closeAt (server seconds).
    /// </summary>
    public static TournamentStage GetStage(this TournamentInfo info)
    {
        ulong now = App.ProxyMgr.ApplicationProxy.CurrentServerTime;
        if (now < info.openAt)
        {
            return TournamentStage.NOT_START;
        }
        return now < info.closeAt ? TournamentStage.RUNNING : TournamentStage.CLOSED;
    }

    /// <summary>
    /// What the general's skills add to one effect (a share, 0.1 for 10%) where the condition
    /// holds: effects for all conditions always count. Plain-valued effects are left out.
    /// </summary>
    public static double GetSkillBoost(General general, SkillFinalInfoDef.EffectCode code, SkillFinalInfoDef.TriggerCondition condition)
    {
        double boost = 0;
        if (general.skillInfos == null)
        {
            return boost;
        }
        GeneralProxy.GeneralFinalInfo finalInfo = App.ProxyMgr.GeneralProxy.GetGeneralFinalInfo(general.name);
        foreach (GeneralSkillInfo skillInfo in general.skillInfos)
        {
            if (skillInfo.level <= 0)
            {
                continue;
            }
            SkillFinalInfo skill = finalInfo.GetSkillFinalInfo((int)skillInfo.pos, (int)skillInfo.level);
            if (skill.effectInfoList == null)
            {
                continue;
            }
            foreach (SkillFinalInfo.EffectInfo effect in skill.effectInfoList)
            {
                if (effect.effectCode == code && effect.valueType == (int)SkillFinalInfoDef.ValueType.PERCENTAGE &&
                    (effect.triggerCondition == SkillFinalInfoDef.TriggerCondition.ALL || effect.triggerCondition == condition))
                {
                    boost += effect.value;
                }
            }
        }
        return boost;
    }
}
