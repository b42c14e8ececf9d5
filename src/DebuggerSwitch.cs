/*
 * A component that holds inspector-editable booleans, one per debug category plus ClearOthers; it
 * has no logic of its own.
 */
using UnityEngine;

public class DebuggerSwitch : MonoBehaviour
{
    public bool ClearOthers = false;

    public bool Resource = true;
    public bool Socket = true;
    public bool GStatus = true;
    public bool GUI = true;
    public bool FTE = true;
    public bool BattleV3 = true;

    public bool ForBug = true;
    public bool Download = true;
    public bool Voice = true;
}
