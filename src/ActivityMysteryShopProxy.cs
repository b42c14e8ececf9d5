/*
 * Reports the mystery shop activity to ActivityDataManager, registering itself on init, with open
 * state, notify flag and times taken from ActivityLuaManager for this type. The name comes from a
 * short-term Lua data manager that the online time activity also uses, so the activity type is
 * passed to pick the name.
 */
using System;
using SLua;
using GDSKit;

public class ActivityMysteryShopProxy : Proxy,IActivityProxy
{
    private ActivityType activityType = ActivityType.MysteryShop;
    private ActivityLuaManager manager;

    public override void DoInit()
    {
        manager = ActivityLuaManager.GetInstance();

        ActivityDataManager.GetInstance().RegisterActivityProxy(activityType,this);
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
        // If the singleton cannot be obtained, the name is left empty instead of failing.
        LuaTable table = LuaGameManager.instance().GetState().getTable("ActivityPlayerShortTermDataManager").invoke("Instance", new object[] { }) as LuaTable;
        if (table != null)
        {
            // Arguments are the table as self and this activity's type.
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
            layoutName = "ActivityMysteryShopLayout",
            checkNew = true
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
        // Returns zero once the end time has passed, so the unsigned subtraction below only runs
        // when the end is ahead.
        if (endTime <= currTime)
            return Convert.ToInt32(0);
        return Convert.ToInt32(endTime - currTime);
    }
}
