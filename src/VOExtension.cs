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
