/*
 * Reports the loop-charge activity to ActivityDataManager, under which it registers itself on
 * init. Open state, notify flag and start and end times come from ActivityLuaManager for this
 * type, while the display name is read from a Lua data manager singleton.
 */
using System;
using GDSKit;
using SLua;

public class ActivityLoopChargeProxy : Proxy, IActivityProxy
{
    private ActivityType TYPE = ActivityType.LoopCharge;
    private ActivityLuaManager manager;
	
	public override void DoInit()
	{
        manager = ActivityLuaManager.GetInstance();

        ActivityDataManager.GetInstance().RegisterActivityProxy(ActivityType.LoopCharge,this);
	}
    

    public override void DoDestroy()
	{
    }

    public bool IsOpen()
    {
        return manager.GetOpen(TYPE);
    }

    public bool HasNotify()
    {
        return manager.GetNotify(TYPE);
    }

    public ActivityData GetActivityData()
    {
        string activityName;
        // Looks up the Lua singleton by calling its Instance function; if that gives no table, the
        // name falls back to an empty string.
        LuaTable table = LuaGameManager.instance().GetState().getTable("activityLoopChargeDataManager").invoke("Instance", new object[] { }) as LuaTable;
        if (table != null)
        {
            // The table is passed as the first argument, standing for self in the Lua method.
            activityName = table.invoke("GetName", new object[] { table }) as string;
        }
        else
        {
            activityName = string.Empty;
        }
	    return new ActivityData(ActivityType.LoopCharge)
		{
            icon = "icon_activity_sumrecharge",
            name = activityName,
			layoutName = "activityLoopChargeLayout",
			checkNew = true,
		};
    }

    public ulong GetStartTime()
    {
        return manager.GetStartTime(TYPE);
    }

    public bool IsShowCountDown()
    {
        return true;
    }

    public int GetRemainingTime()
    {
        ulong currTime = App.ProxyMgr.ApplicationProxy.CurrentServerTime;
        ulong endTime = manager.GetEndTime(TYPE);
        // The time left is clamped at zero once the end passes, so the unsigned subtraction never
        // runs backwards; e.g. end 1000 and now 400 give 600.
        if (endTime <= currTime)
            return Convert.ToInt32(0);
        return Convert.ToInt32(endTime - currTime);
    }
}
