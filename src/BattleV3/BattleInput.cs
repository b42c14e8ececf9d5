using System.Collections.Generic;

namespace BattleV3
{
    /// <summary>
    /// What one battle starts from: the fighters of each side, in the order FighterManager adds
    /// them (attackers first), the side names, and the instructions the battle is played with.
    /// </summary>
    public partial class BattleInput
    {
        public List<FighterInput> AttackerList = new List<FighterInput>();
        public List<FighterInput> DefenderList = new List<FighterInput>();
        public string AttackerName;
        public string DefenderName;
        public List<Instruction> Instructions = new List<Instruction>();
    }
}
