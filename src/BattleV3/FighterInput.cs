namespace BattleV3
{
    /// <summary>
    /// One fighter as a battle starts: its static data and its live info, whose Life is the
    /// unit's life times the troop quantity.
    /// </summary>
    public class FighterInput
    {
        public FighterData Data;
        public FighterInfo Info;
    }
}
