/*
 * Holds one player's battle state, which starts as Waiting.
 */
using UnityEngine;

public class PlayerBattleStatus
{
    public BattleStatus battleStatus = BattleStatus.Waiting;

    public enum BattleStatus
    { 
        Waiting,
        InBattle,
        Died
    };

}
