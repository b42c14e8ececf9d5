/// <summary>
/// The general skills' kinds of effect, as general_skill_effect's basic_effect_id names them.
/// </summary>
public class GeneralSkillProxy
{
    public enum general_skill_type
    {
        basic_effect_base_impale = 1,
    }
}
