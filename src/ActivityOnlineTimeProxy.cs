/*
 * Reports the online time activity to ActivityDataManager, registering on init. Open state, notify
 * flag and start and end times come from ActivityLuaManager keyed by this activity's type; the
 * display name is asked from the short-term Lua data manager with the same type and becomes empty
 * when that manager's instance is missing.
 */
using System;
using GDSKit;
using SLua;

public class ActivityOnlineTimeProxy : Proxy, IActivityProxy
{
    private ActivityType activityType = ActivityType.OnlineTime;
    private ActivityLuaManager manager;

    public override void DoInit()
    {
        manager = ActivityLuaManager.GetInstance();

        ActivityDataManager.GetInstance().RegisterActivityProxy(activityType, this);
    }

    public override void DoDestroy()
    {
    }

    public bool IsOpen()
    {
        return manager.GetOpen(activityType);
    }

    public bool HasNotify()
    {
        return manager.GetNotify(activityType);
    }

    public ActivityData GetActivityData()
    {
        string activityName;
        // The Instance call takes no arguments; a result that is not a table leaves the name
        // empty.
        LuaTable table = LuaGameManager.instance().GetState().getTable("ActivityPlayerShortTermDataManager").invoke("Instance", new object[] { }) as LuaTable;
        if (table != null)
        {
            activityName = table.invoke("GetName", new object[] { table, activityType }) as string;
        }
        else
        {
            activityName = string.Empty;
        }
        return new ActivityData(activityType)
        {
            icon = "icon_activity_sumrecharge",
            name = activityName,
            layoutName = "ActivityOnlineTimeLayout",
            checkNew = true,
        };
    }

    public ulong GetStartTime()
    {
        return manager.GetStartTime(activityType);
    }

    public bool IsShowCountDown()
    {
        return true;
    }

    public int GetRemainingTime()
    {
        ulong currTime = App.ProxyMgr.ApplicationProxy.CurrentServerTime;
        ulong endTime = manager.GetEndTime(activityType);
        // E.g. end 500 and now 800 give 0; end 800 and now 500 give 300.
        if (endTime <= currTime)
            return Convert.ToInt32(0);
        return Convert.ToInt32(endTime - currTime);
    }
}
