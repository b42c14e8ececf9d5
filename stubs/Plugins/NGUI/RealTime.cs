// Stand-in for NGUI's RealTime: time unaffected by the time scale, from the engine's clock.
using UnityEngine;

public class RealTime : MonoBehaviour
{
    public static float time { get { return Time.realtimeSinceStartup; } }

    public static float deltaTime { get { return Time.unscaledDeltaTime; } }
}
