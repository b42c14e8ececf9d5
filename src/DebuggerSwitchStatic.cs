/*
 * Stores on/off switches for debug categories, keyed by each category's integer value.
 */
using System.Collections.Generic;

public static class DebuggerSwitchStatic
{
    static Dictionary<int, bool> switchDic = new Dictionary<int, bool>();
    public static bool ClearOthers = false;

    public static bool Check(DebuggerType type)
    {
        int iType = (int)type;

        // A category never passed to Set counts as on. General is also muted by ClearOthers, but
        // only after General has an entry.
        if (switchDic.ContainsKey(iType))
        {
            if (type == DebuggerType.General)
            {
                return !ClearOthers && switchDic[iType];
            }
            else
            {
                return switchDic[iType];
            }
        }
        else
        {
            return true;
        }
    }

    public static void Set(DebuggerType type, bool state)
    {
        int iType = (int)type;
        switchDic[iType] = state;
    }
}
