/*
 * Sends messages to Unity's console. Log and LogWarning print only when DebuggerSwitchStatic
 * allows their category, while errors and exceptions always print.
 */
using System;
using System.Diagnostics;
using UnityEngine;
using Debug = UnityEngine.Debug;

public static class DebugLogger
{
    /// <summary>
    /// With Conditional, builds without the DEBUG_LOG symbol remove these calls and their argument
    /// evaluation entirely.
    /// </summary>
    [Conditional("DEBUG_LOG")]
    public static void Log(object message, DebuggerType type = DebuggerType.General)
    {
        if (DebuggerSwitchStatic.Check(type))
        {
            Debug.Log(message);
        }
    }

    [Conditional("DEBUG_LOG")]
    public static void LogWarning(object message, DebuggerType type = DebuggerType.General)
    {
        if (DebuggerSwitchStatic.Check(type))
        {
            Debug.LogWarning(message);
        }
    }

    public static void LogError(object message, DebuggerType type = DebuggerType.General)
    {
        Debug.LogError(message);
    }

    public static void LogException(Exception e, DebuggerType type = DebuggerType.General)
    {
        Debug.LogException(e);
    }
}
