/*
 * Holds a unit's move speed and its attack radius and speed.
 */
using UnityEngine;

namespace BattleV3
{
    public class UnitAttributesData
    {
        public float moveSpeed;
        public float atk_radius;
        public float atk_speed;
    }
}
