using System.Collections.Generic;
using SLua;

/// <summary>
/// Answers for the activities whose data lives in the Lua data managers (open state, badge, start
/// and end time), asking the manager of the activity type through its Instance() with the type as
/// argument. Nothing is asked before StartLuaChecking, which the activity menu calls once it
/// opens: until then every activity reads as closed.
/// </summary>
public class ActivityLuaManager
{
    private static ActivityLuaManager sInstance;

    private static readonly Dictionary<ActivityType, string> DATA_MANAGERS = new Dictionary<ActivityType, string>
    {
        { ActivityType.LoopCharge, "activityLoopChargeDataManager" },
        { ActivityType.MysteryShop, "ActivityPlayerShortTermDataManager" },
        { ActivityType.OnlineTime, "ActivityPlayerShortTermDataManager" },
    };

    private bool mChecking;

    public static ActivityLuaManager GetInstance()
    {
        if (sInstance == null)
        {
            sInstance = new ActivityLuaManager();
        }
        return sInstance;
    }

    public void StartLuaChecking()
    {
        mChecking = true;
    }

    public bool GetOpen(ActivityType type)
    {
        object open = Ask(type, "IsOpen");
        return open != null && (bool)open;
    }

    public bool GetNotify(ActivityType type)
    {
        object notify = Ask(type, "HasNotify");
        return notify != null && (bool)notify;
    }

    public ulong GetStartTime(ActivityType type)
    {
        object time = Ask(type, "GetStartTime");
        return time == null ? 0 : (ulong)(double)time;
    }

    public ulong GetEndTime(ActivityType type)
    {
        object time = Ask(type, "GetEndTime");
        return time == null ? 0 : (ulong)(double)time;
    }

    private object Ask(ActivityType type, string func)
    {
        string managerName;
        if (!mChecking || !LuaGameManager.instance().CheckAvailable() || !DATA_MANAGERS.TryGetValue(type, out managerName))
        {
            return null;
        }
        LuaTable manager = LuaGameManager.instance().GetState().getTable(managerName);
        LuaTable instance = manager == null ? null : manager.invoke("Instance") as LuaTable;
        if (instance == null)
        {
            return null;
        }
        return instance.invoke(func, instance, type);
    }
}
