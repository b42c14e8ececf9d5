namespace BattleV3
{
    /// <summary>
    /// One fighter as Lua's battle receives it. Typ is 0 for an attacker and 1 for a defender;
    /// UnitTypeIndex is BattleUtil.UnitNameToIndex's, or 6 for a tower and 7 for a wall.
    /// </summary>
    public class BattleInputToLua
    {
        public int Typ;
        public int UnitQty;
        public float UnitLife;
        public float Attack;
        public float Defense;
        public float MoveSpeed;
        public float AttackSpeed;
        public float Range;
        public float Hit;
        public float Dodge;
        public float Crit;
        public float Impale;
        public int Load;
        public int PosInMarchTeam;
        public int UnitTypeIndex;
    }
}
