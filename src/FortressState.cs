using UnityEngine;

public enum FortressState
{
    /// <summary>
    /// UNKNOWN is -1, so default(FortressState) is NEUTRAL, not UNKNOWN.
    /// </summary>
    UNKNOWN = -1,
    NEUTRAL = 0,
    WAITING = 1,       //not open, can't attack
    FIGHTING = 2,      //attackable and has defender
    CLOSED = 3,        //attackable but no defender
}
