/*
 * Tells whether a stored server timestamp falls before the latest daily reset, which happens at
 * the given UTC hour, measured against the current server time.
 */
using System;
using UnityEngine;

public class GUIUtils
{
	public static bool IsBeyondHour(ulong last_time, int hour)
    {
        DateTime curTime = TimeFormatter.ServerTimeToUTC(App.ProxyMgr.ApplicationProxy.CurrentServerTime);
        int curTimeTokenValue = curTime.Hour * 3600 + curTime.Minute * 60 + curTime.Second;

        ulong day_of_sec = 86400;

        // Example: at 10:00 with hour 5, this subtracts 18000 seconds, giving today 05:00. At
        // 03:00 the difference is negative, but it wraps in the ulong cast and subtraction to give
        // today 05:00, which is later than now, so the check below steps back one day.
        ulong beginTime = App.ProxyMgr.ApplicationProxy.CurrentServerTime -
            (ulong)(curTimeTokenValue - hour * 3600);  //这一轮开始的时间点

        ulong prevTime = beginTime - day_of_sec;

        // 跨轮判断
        if (App.ProxyMgr.ApplicationProxy.CurrentServerTime < beginTime)
        {
            beginTime = prevTime;
        }

        // A last_time exactly equal to the reset moment also counts as before it.
        return last_time <= beginTime; //上一次刷新时间是否在这一轮之前
    }
}
