using System.Collections.Generic;

/// <summary>
/// A general's skill at one level, from the skill table: its name, icon, upgrade cost, and what
/// it does, either as skill effects or as buffs (the row names which table its ids are in).
/// </summary>
public class SkillFinalInfo
{
    public class EffectInfo
    {
        public SkillFinalInfoDef.EffectCode effectCode;
        public SkillFinalInfoDef.TriggerCondition triggerCondition;
        public int valueType;
        public float value;
    }

    public class BuffInfo
    {
        public string buffType;
        public float buffValue;
    }

    public string skillName;
    public string skillIcon;
    public int level;
    public int skillUpgradeItemCost;
    public int skillUpgradeSilverCost;
    public List<EffectInfo> effectInfoList;
    public List<BuffInfo> buffInfoList;
}
