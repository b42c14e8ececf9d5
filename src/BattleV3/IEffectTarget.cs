/*
 * Contract for anything an effect can hit: its position, whether it is dead, and a hit callback.
 */
using UnityEngine;

namespace BattleV3
{
    public interface IEffectTarget
    {
        bool IsDead { get; }

        void OnHit(EffectData.EffectType type, SpaceInfo hitPos, float posZ);
        SpaceInfo Position { get; }
    }
}
