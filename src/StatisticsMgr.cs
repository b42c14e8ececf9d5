/*
 * Unity component that gives the statistics agent the device model and screen size, forwards
 * samples to it, and asks it to post from Update once ten minutes of TickCount time have passed.
 */
using UnityEngine;
using System;


public class StatisticsMgr : MonoBehaviour 
{
    private const int CHECK_INTERVAL = 10 * 60 * 1000;      // every 10 minutes

    
    /// <summary>
    /// Zero means not started. The first Update only records the time.
    /// </summary>
    private int nTimeStamp = 0;

	private StatisticsAgent agent = new StatisticsAgent();
	
    public void InitAllStatistics()
    {
        //----------------component: device info------------------------
        agent.deviceModel = SystemInfo.deviceModel;

        // window info
        agent.screenWidth = Screen.width;
        agent.screenHeight = Screen.height;
    }

    public void AddRequestSample(string[] tags, ulong elapstime)
    {
        agent.AddRequestSample(tags, elapstime);
    }

    public void AddOperationSample(string[] tags)
    {
        agent.AddOperationSample(tags);
    }

    protected void Update()
    {
        int nowTimeStamp = Environment.TickCount;

        if (nTimeStamp == 0)
        {
            nTimeStamp = nowTimeStamp;
            return;
        }
        
        int nTimeDelta = nowTimeStamp - nTimeStamp;

        // check if need post
        if (nTimeDelta >= CHECK_INTERVAL)
        {
            agent.CheckPost();
            nTimeStamp = nowTimeStamp;
        }
    }
}
