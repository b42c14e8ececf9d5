/*
 * Configuration for a unit type: troop type name, human flag, skills and separation desire.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BattleV3
{
    public class UnitConfigData
    {
        public string troopType;
        public bool isHuman = false;
        public List<SkillConfigData> skillDataList = new List<SkillConfigData>();

        public float seperateDesire;
    }
}
