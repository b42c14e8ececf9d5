/*
 * Copies the name, icon, level and both upgrade costs from the general_skill row for the skill and
 * level. It then resolves every id in table_id in the table that corresponding_table selects, one
 * entry per id, kept in table_id order. Only one of buffInfoList and effectInfoList is assigned
 * here, and an empty table_id gives an empty list.
 */
using System.Collections.Generic;

/// <summary>
/// Reads a skill level's SkillFinalInfo from the skill tables: general_skill names the table its
/// ids are in (BUFF_TABLE for buff_table, otherwise general_skill_effect).
/// </summary>
public class SkillGDSProxy : Proxy
{
    public const int BUFF_TABLE = 2;

    public SkillFinalInfo GetSkillFinalInfo(int skillId, int skillLevel)
    {
        // GetInstance is used without a HasInstance check, so the skill and level must exist in
        // the table.
        GDSKit.general_skill skill = GDSKit.general_skill.GetInstance(skillId, skillLevel);
        SkillFinalInfo info = new SkillFinalInfo();
        info.skillName = skill.skill_name;
        info.skillIcon = skill.skill_icon;
        info.level = skill.skill_level;
        info.skillUpgradeItemCost = skill.skill_book_cost;
        info.skillUpgradeSilverCost = skill.silver_cost;
        if (skill.corresponding_table == BUFF_TABLE)
        {
            info.buffInfoList = new List<SkillFinalInfo.BuffInfo>();
            foreach (int id in skill.table_id)
            {
                GDSKit.buff_table buff = GDSKit.buff_table.GetInstance(id);
                SkillFinalInfo.BuffInfo buffInfo = new SkillFinalInfo.BuffInfo();
                buffInfo.buffType = buff.buff_type;
                buffInfo.buffValue = buff.buff_value;
                info.buffInfoList.Add(buffInfo);
            }
        }
        else
        {
            info.effectInfoList = new List<SkillFinalInfo.EffectInfo>();
            foreach (int id in skill.table_id)
            {
                GDSKit.general_skill_effect effect = GDSKit.general_skill_effect.GetInstance(id);
                SkillFinalInfo.EffectInfo effectInfo = new SkillFinalInfo.EffectInfo();
                // Both table numbers are cast directly, so a value with no matching enum member
                // passes through unchanged.
                effectInfo.effectCode = (SkillFinalInfoDef.EffectCode)effect.basic_effect_id;
                effectInfo.triggerCondition = (SkillFinalInfoDef.TriggerCondition)effect.triggercondition;
                effectInfo.valueType = effect.value_type;
                effectInfo.value = effect.value;
                info.effectInfoList.Add(effectInfo);
            }
        }
        return info;
    }
}
