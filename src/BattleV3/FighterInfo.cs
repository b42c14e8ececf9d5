/*
 * Holds a fighter's logical position and its current attributes.
 */
using UnityEngine;

namespace BattleV3
{
    public class FighterInfo
    {
        public Vector2 Position;
        public FighterAttr Attr;
    }
}
