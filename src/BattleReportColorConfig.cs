/*
 * Color asset for battle reports, created from the editor's asset menu: ally and opponent colors
 * plus one coordinate color per kind of mass-attack target.
 */
using UnityEngine;


[CreateAssetMenu(menuName = "Customed Configs/BattleReportColorConfig")]
public class BattleReportColorConfig : ScriptableObject
{
    public Color ally;
    public Color opponent;

    //mass report_coord颜色字段
    public Color mass_city;
    public Color mass_boss;
    public Color mass_fortress;
    public Color mass_territory;
    public Color mass_super_resource;

    public Color mass_capital;    //国战
    public Color mass_citywar;    //城战
}
