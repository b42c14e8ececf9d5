/*
 * Enums for whether a battle runs live or from playback, a player's battle phase, and which kind
 * of battle is being watched.
 */
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace BattleV3
{
    public enum RunType
    {
        REALTIME = 0,
        PLAYBACK,
    }

    public enum PlayerState
    {
        Start,
        Battle,
        End
    }

    public enum WatchType
    {
        SELF_CITY,
        PVP_CITY,
        PVP_WILD,
        PVE_WILD,
        PVP_ARENA,
        OFFLINE
    }
}
