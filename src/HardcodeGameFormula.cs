using System;

/// <summary>
/// The game's number formulas written out in code. Stats grow linearly with level, scaled by
/// quality; enhancement and the other boosts act as fractions over the base; a stat turns into a
/// ratio that approaches one as it grows (against level for attack, life and defence).
/// </summary>
public class HardcodeGameFormula : IGameFormula
{
    // The stat that gives a ratio of one half at level one, per level for the level-bound ones.
    private const double LEVEL_STAT_HALF = 100.0;
    private const double RATE_STAT_HALF = 1000.0;
    // Enhancement is kept in hundredths.
    private const double ENHANCE_UNIT = 100.0;

    private static int BaseStat(int initial, double coefficient, int quality, int level)
    {
        return (int)(initial + coefficient * quality * (level - 1));
    }

    public int CalculateGeneralBaseAttack(int initial, double coefficient, int quality, int level)
    {
        return BaseStat(initial, coefficient, quality, level);
    }

    public int CalculateGeneralBaseLife(int initial, double coefficient, int quality, int level)
    {
        return BaseStat(initial, coefficient, quality, level);
    }

    public int CalculateGeneralBaseDefence(int initial, double coefficient, int quality, int level)
    {
        return BaseStat(initial, coefficient, quality, level);
    }

    public int CalculateGeneralBaseLeadership(int initial, double coefficient, int quality, int level)
    {
        return BaseStat(initial, coefficient, quality, level);
    }

    public double GeneralEnhanceNumber2Ratio(int enhance)
    {
        return enhance / ENHANCE_UNIT;
    }

    private int FinalStat(int baseValue, int evolveBoost, int enhance, double otherBoost)
    {
        return (int)((baseValue + evolveBoost) * (1.0 + GeneralEnhanceNumber2Ratio(enhance) + otherBoost));
    }

    public int CalculateGeneralFinalAttack(int baseValue, int evolveBoost, int enhance, double otherBoost)
    {
        return FinalStat(baseValue, evolveBoost, enhance, otherBoost);
    }

    public int CalculateGeneralFinalLife(int baseValue, int evolveBoost, int enhance, double otherBoost)
    {
        return FinalStat(baseValue, evolveBoost, enhance, otherBoost);
    }

    public int CalculateGeneralFinalDefence(int baseValue, int evolveBoost, int enhance, double otherBoost)
    {
        return FinalStat(baseValue, evolveBoost, enhance, otherBoost);
    }

    public int CalculateGeneralFinalLeadership(int baseValue, int enhanceBoost, int evolveBoost)
    {
        return baseValue + enhanceBoost + evolveBoost;
    }

    public int CalculateGeneralFinalEnhance(int initialVale, int enhanceBoost, int envolveBoost)
    {
        return initialVale + enhanceBoost + envolveBoost;
    }

    private static double LevelRatio(int value, int level)
    {
        return value <= 0 ? 0.0 : value / (value + LEVEL_STAT_HALF * Math.Max(1, level));
    }

    private static double RateRatio(int value)
    {
        return value <= 0 ? 0.0 : value / (value + RATE_STAT_HALF);
    }

    public double GeneralAttackNumber2Ratio(int attack, int level)
    {
        return LevelRatio(attack, level);
    }

    public double GeneralLifeNumber2Ratio(int life, int level)
    {
        return LevelRatio(life, level);
    }

    public double GeneralDefenceNumber2Ratio(int defence, int level)
    {
        return LevelRatio(defence, level);
    }

    public double GeneralCritNumber2Ratio(int crit)
    {
        return RateRatio(crit);
    }

    public double GeneralDodgeNumber2Ratio(int dodge)
    {
        return RateRatio(dodge);
    }

    public double GeneralHitNumber2Ratio(int hit)
    {
        return RateRatio(hit);
    }

    public int CalculateGeneralFinalCrit(int baseValue, int equipBoost)
    {
        return baseValue + equipBoost;
    }

    public int CalcuateGeneralFinalDodge(int baseValue, int equipBoost)
    {
        return baseValue + equipBoost;
    }

    public int CalcuateGeneralFinalHit(int baseValue, int equipBoost)
    {
        return baseValue + equipBoost;
    }

    public int CalcuateGeneralFinalImpale(int baseValue, int equipBoost)
    {
        return baseValue + equipBoost;
    }

    /// <summary>
    /// A troop stat: its base raised by the general's stat (as a ratio against the general's
    /// level), then by the skill boost and the buff.
    /// </summary>
    private static double TroopStat(int baseValue, int generalValue, int generalLevel, double generalSkillBoost, double buff)
    {
        return baseValue * (1.0 + LevelRatio(generalValue, generalLevel)) * (1.0 + generalSkillBoost + buff);
    }

    /// <summary>
    /// A troop rate: its base plus the general's rate (as a ratio), the skill boost and the buff.
    /// </summary>
    private static double TroopRate(float baseValue, int generalRate, double generalSkillBoost, double buff)
    {
        return baseValue + RateRatio(generalRate) + generalSkillBoost + buff;
    }

    public double CalculateTroopFinalAttack(int baseValue, int generalAttack, int generalLevel, double generalSkillBoost, double buff)
    {
        return TroopStat(baseValue, generalAttack, generalLevel, generalSkillBoost, buff);
    }

    public double CalculateTroopFinalLife(int baseValue, int generalLife, int generalLevel, double generalSkillBoost, double buff)
    {
        return TroopStat(baseValue, generalLife, generalLevel, generalSkillBoost, buff);
    }

    public double CalculateTroopFinalDefence(int baseValue, int generalDefence, int generalLevel, double generalSkillBoost, double buff)
    {
        return TroopStat(baseValue, generalDefence, generalLevel, generalSkillBoost, buff);
    }

    public double CalculateTroopFinalAttackSpeed(int baseValue, int generalAttackSpeed, int generalLevel, double generalSkillBoost, double buff)
    {
        return TroopStat(baseValue, generalAttackSpeed, generalLevel, generalSkillBoost, buff);
    }

    public double CalculateTroopFinalRange(int baseValue, int generalRange, int generalLevel, double generalSkillBoost, double buff)
    {
        return TroopStat(baseValue, generalRange, generalLevel, generalSkillBoost, buff);
    }

    public double CalculateTroopFinalHitRate(float baseValue, int generalHitRate, double generalSkillBoost, double buff)
    {
        return TroopRate(baseValue, generalHitRate, generalSkillBoost, buff);
    }

    public double CalculateTroopFinalDodge(float baseValue, int generalDodgeRate, double generalSkillBoost, double buff)
    {
        return TroopRate(baseValue, generalDodgeRate, generalSkillBoost, buff);
    }

    public double CalculateTroopFinalCrit(float baseValue, int generalCritRate, double generalSkillBoost, double buff)
    {
        return TroopRate(baseValue, generalCritRate, generalSkillBoost, buff);
    }

    public double CalculateTroopFinalImpale(float baseValue, int generalImpaleRate, double generalSkillBoost, double buff)
    {
        return TroopRate(baseValue, generalImpaleRate, generalSkillBoost, buff);
    }

    public double CalculateTroopFinalMoveSpeed(int baseValue, int generalMoveSpeed, int generalLevel, double generalSkillBoost, double buff)
    {
        return TroopStat(baseValue, generalMoveSpeed, generalLevel, generalSkillBoost, buff);
    }

    /// <summary>
    /// A unit's worth is its life, defence and attack per second, raised by its rates, plus its
    /// reach and pace; the squad's power is that times the units, scaled by the modifiers, plus
    /// the general's level.
    /// </summary>
    public int CalculateSquadPower1(
        int quantity, int generalLevel,
        double life, double attack, double defence, double attackSpeed,
        double moveSpeed, double range,
        double hit, double dodge, double crit, double impale,
        double modifier1, double modifier2)
    {
        double unit = (life + defence + attack * attackSpeed) * (1.0 + hit + dodge + crit + impale) + moveSpeed + range;
        return (int)(quantity * unit * modifier1 * modifier2) + generalLevel;
    }

    public int CalculateSquadPower2(
        int quantity, int generalLevel,
        double life, double attack, double defence, double attackSpeed,
        double moveSpeed, double range,
        double hit, double dodge, double crit, double impale,
        double modifier1)
    {
        return CalculateSquadPower1(quantity, generalLevel, life, attack, defence, attackSpeed, moveSpeed, range,
            hit, dodge, crit, impale, modifier1, 1.0);
    }

    /// <summary>
    /// A property of a piece of equipment: its base times the part's share, growing a tenth per
    /// level, a fifth per quality grade and a twentieth per star; a random property gets half.
    /// </summary>
    public int CalculateEquipmentProperty(int level, int quality, int star, int position, int type,
        int baseValue, float partCoef, bool isRandom)
    {
        double value = baseValue * partCoef * (1.0 + 0.1 * (level - 1)) * (1.0 + 0.2 * (quality - 1)) * (1.0 + 0.05 * star);
        return (int)(isRandom ? value / 2.0 : value);
    }
}
