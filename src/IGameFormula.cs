/// <summary>
/// Declares the game's stat formulas as signatures only. Base stats of a general come from an
/// initial value, a coefficient, quality and level. Final general stats then apply evolve, enhance
/// and other boosts, and converters turn stats into double ratios. Troop finals combine a unit base
/// value with the general's stat, skill boost and buff, feeding two squad power formulas. A
/// separate formula derives equipment property values.
/// </summary>
public interface IGameFormula
{
    int CalculateGeneralBaseAttack(int initial, double coefficient, int quality, int level);
    int CalculateGeneralBaseLife(int initial, double coefficient, int quality, int level);
    int CalculateGeneralBaseDefence(int initial, double coefficient, int quality, int level);
    int CalculateGeneralBaseLeadership(int initial, double coefficient, int quality, int level);


    double GeneralEnhanceNumber2Ratio(int enhance);
    int CalculateGeneralFinalAttack(int baseValue, int evolveBoost, int enhance, double otherBoost);
    int CalculateGeneralFinalLife(int baseValue, int evolveBoost, int enhance, double otherBoost);
    int CalculateGeneralFinalDefence(int baseValue, int evolveBoost, int enhance, double otherBoost);
    /// <summary>
    /// Unlike the three formulas above, this one takes enhanceBoost before evolveBoost and has no
    /// otherBoost, so callers must pass the arguments in this order.
    /// </summary>
    int CalculateGeneralFinalLeadership(int baseValue, int enhanceBoost, int evolveBoost);
    /// <summary>
    /// This also takes the enhance boost before the evolve boost.
    /// </summary>
    int CalculateGeneralFinalEnhance(int initialVale, int enhanceBoost, int envolveBoost);


    /// <summary>
    /// The attack, life and defence ratios take the level as well, while crit, dodge and hit take
    /// only the stat.
    /// </summary>
    double GeneralAttackNumber2Ratio(int attack, int level);
    double GeneralLifeNumber2Ratio(int life, int level);
    double GeneralDefenceNumber2Ratio(int defence, int level);
    double GeneralCritNumber2Ratio(int crit);
    double GeneralDodgeNumber2Ratio(int dodge);
    double GeneralHitNumber2Ratio(int hit);

    /// <summary>
    /// These four take an equipment boost in place of the evolve and enhance inputs used by the
    /// attack, life and defence finals.
    /// </summary>
    int CalculateGeneralFinalCrit(int baseValue, int equipBoost);
    int CalcuateGeneralFinalDodge(int baseValue, int equipBoost);
    int CalcuateGeneralFinalHit(int baseValue, int equipBoost);
    int CalcuateGeneralFinalImpale(int baseValue, int equipBoost);

    double CalculateTroopFinalAttack(int baseValue, int generalAttack, int generalLevel, double generalSkillBoost, double buff);
    double CalculateTroopFinalLife(int baseValue, int generalLife, int generalLevel, double generalSkillBoost, double buff);
    double CalculateTroopFinalDefence(int baseValue, int generalDefence, int generalLevel, double generalSkillBoost, double buff);
    double CalculateTroopFinalAttackSpeed(int baseValue, int generalAttackSpeed, int generalLevel, double generalSkillBoost, double buff);
    double CalculateTroopFinalRange(int baseValue, int generalRange, int generalLevel, double generalSkillBoost, double buff);
    /// <summary>
    /// Hit rate, dodge, crit and impale take a float base and no general level, unlike the
    /// int-based troop formulas above them.
    /// </summary>
    double CalculateTroopFinalHitRate(float baseValue, int generalHitRate, double generalSkillBoost, double buff);
    double CalculateTroopFinalDodge(float baseValue, int generalDodgeRate, double generalSkillBoost, double buff);
    double CalculateTroopFinalCrit(float baseValue, int generalCritRate, double generalSkillBoost, double buff);
    double CalculateTroopFinalImpale(float baseValue, int generalImpaleRate, double generalSkillBoost, double buff);
    double CalculateTroopFinalMoveSpeed(int baseValue, int generalMoveSpeed, int generalLevel, double generalSkillBoost, double buff);
    int CalculateSquadPower1(
        int quantity, int generalLevel, 
        double life, double attack, double defence, double attackSpeed, 
        double moveSpeed, double range, 
        double hit, double dodge, double crit, double impale, 
        double modifier1, double modifier2);

    /// <summary>
    /// This takes the same stat list as CalculateSquadPower1 but only one modifier.
    /// </summary>
    int CalculateSquadPower2(
        int quantity, int generalLevel,
        double life, double attack, double defence, double attackSpeed,
        double moveSpeed, double range,
        double hit, double dodge, double crit, double impale,
        double modifier1);

    int CalculateEquipmentProperty(int level, int quality, int star, int position, int type, 
        int baseValue, float partCoef, bool isRandom);                                    

}
