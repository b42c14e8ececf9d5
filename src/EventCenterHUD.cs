/*
 * Drives a city HUD badge over the event center building that cycles through whichever timed
 * activities are available and opens the matching screen when tapped. DoValidate rebuilds the
 * activity list from the fortune wheel and one-arm bandit flags, the tournament and border
 * fortress proxies and the world boss schedule, then sets internalVisible from whether the list is
 * non-empty. UpdateSelf runs on each HUDView.UpdateHUDData pass and picks the entry to show from
 * server time. Visible carries the dragging state from outside, and the GameObject is active only
 * when both flags are true. Init registers four events, and Cleanup removes the same four and
 * cancels the boss recheck timer.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using EventKit;

public class EventCenterHUD : BuildingSingleHUD, IEventListener
{
	/// <summary>
	/// OnTipClick branches on this type to decide which screen to open.
	/// </summary>
	private enum ActivityType
	{
		Tournament,
		TurnTable,
		BorderFortress,
		EliteBoss,
		OneArmBandit,
	}

	private class Activity
	{
		public ActivityType type;
		public string icon;
	}

	public LoadTexture texIcon;

	public GameObject effect;

	/// <summary>
	/// Set from FortuneWheelDataUpdate events and read only when DoValidate rebuilds the list.
	/// </summary>
	bool isFortuneWheelOpened;
	/// <summary>
	/// Set by OneArmBanditDataUpdate events and by the Lua query in UpdateIsOneArmBanditOpened.
	/// </summary>
	bool isOneArmBanditOpened;

	int showingIndex;
	/// <summary>
	/// Length of each entry's turn in the rotation, in the same units as server time.
	/// </summary>
	public float switchInterval = 10f;
	/// <summary>
	/// Rotation order is the order DoValidate adds entries: fortune wheel, one-arm bandit,
	/// tournament, border fortress, world boss.
	/// </summary>
	List<Activity> activitys = new List<Activity>();

	public override void Init(object obj)
	{
		base.Init(obj);

		// The object is deactivated before externalVisible copies its active state, so in these
		// modes the badge stays hidden until Visible is set to true.
		if (AppEnv.IsFTE || AppEnv.SuppressHUD) {
			Utils.SetActive (gameObject, false);
		}

		externalVisible = gameObject.activeSelf;
		// The one-arm bandit state is pulled from Lua before the first DoValidate, because the
		// event registration below only reports later changes.
		UpdateIsOneArmBanditOpened();
		DoValidate();
		UpdateSelf();

		SyncFinalVisible();
		App.EventMgr.Register(EventId.TournamentListUpdated, this);
		App.EventMgr.Register(EventId.FortuneWheelDataUpdate, this);
		App.EventMgr.Register(EventId.FortressSimpleInfoRecv, this);
		App.EventMgr.Register(EventId.OneArmBanditDataUpdate, this);
	}

	/// <summary>
	/// Id of the pending world boss recheck timer, or -1 when none is scheduled.
	/// </summary>
	int mBornTimerId = -1;

	public override void Cleanup()
	{
		if (mBornTimerId > 0)
		{
			TimerManager.Instance().DestroyTimer(mBornTimerId);
			mBornTimerId = -1;
		}

		activitys.Clear();
		App.EventMgr.Remove(EventId.TournamentListUpdated, this);
		App.EventMgr.Remove(EventId.FortuneWheelDataUpdate, this);
		App.EventMgr.Remove(EventId.FortressSimpleInfoRecv, this);
		App.EventMgr.Remove(EventId.OneArmBanditDataUpdate, this);
		base.Cleanup();
	}

	public override void SetDragging(bool isDragging)
	{
		// Dragging hides the badge through externalVisible only, so ending the drag shows it again
		// only if internalVisible still holds.
		Visible = !isDragging;
	}

	/// <summary>
	/// externalVisible is driven from outside (Init, drag state) and internalVisible by DoValidate;
	/// SyncFinalVisible combines them with AND.
	/// </summary>
	protected bool externalVisible = true;
	protected bool internalVisible = true;
	public override bool Visible
	{
		get { return externalVisible; }
		set
		{
			externalVisible = value;
			SyncFinalVisible();
		}
	}
	private void UpdateIsOneArmBanditOpened()
	{
		// Calls the Lua OneArmBanditDataManager.Instance, then IsActivityOpening with that
		// instance passed as its self argument. A null table or a null result leaves the previous
		// flag unchanged.
		var uaiListTable = LuaGameManager.instance().GetState().getTable("OneArmBanditDataManager").invoke("Instance", new object[0]) as SLua.LuaTable;
	    if (uaiListTable != null)
	    {
	        SLua.LuaTable uam = (SLua.LuaTable)uaiListTable;
	        
	        var isOn = uam.invoke("IsActivityOpening", new object[] {uam});
	        if (isOn != null)
	        {
	            isOneArmBanditOpened = ((bool) isOn);
	        }
	    }
	    
	}

	private void SyncFinalVisible()
	{
		Utils.SetActive(gameObject, internalVisible && externalVisible);
	}

	private void DoValidate()
	{
		// The list is rebuilt from scratch on each call, so stale entries vanish and none are
		// duplicated.
		activitys.Clear();
		if (isFortuneWheelOpened)
		{
			Activity activity = new Activity();
			activity.type = ActivityType.TurnTable;
			activity.icon = "eventCenter_fortuneWheel";
			activitys.Add(activity);
		}
		
		if (isOneArmBanditOpened)
		{
			Activity activity = new Activity();
			activity.type = ActivityType.OneArmBandit;
			activity.icon = "eventCenter_fortuneWheel";
			activitys.Add(activity);
		}

		// Adds one tournament entry however many tournaments are running or not yet started,
		// stopping at the first match.
		foreach (var pair in App.ProxyMgr.TournamentProxy.Tournaments) 
		{
			if (pair.Value.GetStage () == TournamentStage.RUNNING || pair.Value.GetStage () == TournamentStage.NOT_START) {
				Activity activity = new Activity();
				activity.type = ActivityType.Tournament;
				activity.icon = "eventCenter_tournament";
				activitys.Add(activity);
				break;
			}
		}

		var fortressSimpleInfo = App.ProxyMgr.BorderFortressProxy.GetSimpleFortressInfo();
		if (fortressSimpleInfo != null)
		{
            // Likewise, only one fortress entry is added, as soon as any round has begun.
            for (int i = 0; i < fortressSimpleInfo.simpleInfo.Count; i++)
            {
                if (fortressSimpleInfo.simpleInfo[i].roundBegin)
                {
                    Activity activity = new Activity();
                    activity.type = ActivityType.BorderFortress;
                    activity.icon = "eventCenter_fortressWar";
                    activitys.Add(activity);
                    break;
                }
            }
		}

		// The world boss check and its recheck timer run only after the server has been open for
		// at least the configured number of days.
		int dayOffset = System.Convert.ToInt32(GDSKit.parameter.GetInstance ("server_world_boss_first_open").parameter_value);
		if (App.ProxyMgr.ApplicationProxy.HowManyDaysFromServerOpen () >= dayOffset) 
		{
			ulong duration = System.Convert.ToUInt64(GDSKit.parameter.GetInstance ("world_boss_last_time").parameter_value);

			string[] bossOpenTimeStr = GDSKit.parameter.GetInstance ("world_boss_open_times").parameter_value.Split (new char[] {'|'}, StringSplitOptions.RemoveEmptyEntries);
			List<ulong> bossOpenTime = new List<ulong>();
			for(int i = 0; i < bossOpenTimeStr.Length; ++i)
			{
				bossOpenTime.Add(App.ProxyMgr.ApplicationProxy.GetTodayTimestamp(Convert.ToInt32(bossOpenTimeStr[i])));
			}
			//add the before last day and after first day start time
			bossOpenTime.Insert(0, (bossOpenTime[bossOpenTime.Count-1] - 24 * 3600));
			bossOpenTime.Add(bossOpenTime[1] + 24 * 3600);

			ulong serverTime = App.ProxyMgr.ApplicationProxy.CurrentServerTime;
			ulong timeInterval = 0;
			bool isOpen = false;
			// The scan stops at the first window that contains server time, or at the first start
			// still ahead. With a duration of 600, time 1300 is open with 300 left, and time 2000
			// is closed with 3000 until 5000. If the time is past every entry, timeInterval stays
			// 0.
			for(int i = 0; i < bossOpenTime.Count; ++i)
			{

				if(serverTime > bossOpenTime[i] && serverTime < (bossOpenTime[i]+ duration))
				{
					isOpen = true;
					timeInterval = bossOpenTime[i]+ duration - serverTime;
					break;
				}
				if(serverTime < bossOpenTime[i])
				{
					timeInterval = bossOpenTime[i] - serverTime;
					break;
				}
			}

			if(isOpen)
			{
				Activity activity = new Activity();
				activity.type = ActivityType.EliteBoss;
				activity.icon = "eventCenter_eliteBoss";
				activitys.Add(activity);
			}
				
			// Any earlier recheck is cancelled first, so at most one is pending. DoValidate then
			// reruns itself when the current window ends or the next one starts.
			if (mBornTimerId > 0)
			{
				TimerManager.Instance().DestroyTimer(mBornTimerId);
				mBornTimerId = -1;
			}
			mBornTimerId = TimerManager.Instance().DelayCallFunc(delegate(float dt)
				{
					DoValidate();
                }, System.Convert.ToSingle(timeInterval));
		}
				
		// Only the flag changes here; the active state follows at the next SyncFinalVisible, from
		// UpdateSelf or Visible.
		internalVisible = activitys.Count > 0;
	}

	public override void UpdateSelf()
	{
		base.UpdateSelf();
		if (AppEnv.IsFTE && AppEnv.SuppressHUD)
		{
			Utils.SetActive (gameObject, false);
			return;
		}
		// With no activities the badge is synced hidden and the method returns before the modulo
		// and the indexing below ever see an empty list.
		if (!internalVisible || null == App.ProxyMgr || App.ProxyMgr.ApplicationProxy == null)
		{
			if (!internalVisible)
			{
				SyncFinalVisible();
			}
			return;
		}
		// The shown entry is derived from server time: with switchInterval 10 and 3 entries, time
		// 1000047 gives 1000047 % 30 = 27, so the index is 2.
		float timeElapsed = App.ProxyMgr.ApplicationProxy.CurrentServerTime % (switchInterval * activitys.Count);
		showingIndex = Mathf.FloorToInt((float)timeElapsed / switchInterval);
		// An index that reaches the list length is clamped to the last entry; the static PrintLog
		// limits the error log to once per process.
		if (showingIndex >= activitys.Count)
		{
			// log error only
			if (PrintLog)
			{
				DebugLogger.LogError("EventCenterHUD array out range, time:" + App.ProxyMgr.ApplicationProxy.CurrentServerTime + " switchInterval:" + switchInterval + " activitys.count:" + activitys.Count + " showingIndex:" + showingIndex);
				PrintLog = false;
			}
			showingIndex = activitys.Count - 1;
		}
		texIcon.spriteName = activitys[showingIndex].icon;
		SyncFinalVisible();
	}

    private static bool PrintLog= true;

	/// <summary>
	/// Fortune wheel and one-arm bandit events carry the new open flag. Tournament and fortress
	/// events pass nothing that is read here and only trigger the rebuild.
	/// </summary>
	public void OnEvent (EventId eventId, object param)
	{
		switch(eventId)
		{
		case EventId.FortuneWheelDataUpdate:
			Tupple<bool, string, bool> openInfo = param as Tupple<bool, string, bool>;
			isFortuneWheelOpened = openInfo.Item1;
			break;
		case EventId.OneArmBanditDataUpdate:
			isOneArmBanditOpened = (bool)param;
			break;
		}
		DoValidate();
	}

	public void OnTipClick()
	{
		// Uses the index from the last UpdateSelf, so a tap acts on the entry currently shown.
		Activity activity = activitys[showingIndex];
		if (activity != null)
		{
			if (activity.type == ActivityType.Tournament)
			{
				var args = new Dictionary<string, object>();
				args.Add("name", "DailyActivityLayout_Show");
				args.Add("pageType", "active");
				App.EventMgr.PostLuaEvent("dailyActivity", new object[] {args});
			}
			else if (activity.type == ActivityType.TurnTable)
			{
				App.EventMgr.PostLuaEvent("gotoLuckyTurnTable", null);
			}
			else if (activity.type == ActivityType.EliteBoss)
			{
				GameUtils.SwitchToMapScene(null);
			}
			else if (activity.type == ActivityType.BorderFortress)
			{
				App.GUIMgr.OpenDialog(GUIDialogId.CampWar, false);
			}
			else if(activity.type == ActivityType.OneArmBandit)
			{
				App.EventMgr.PostLuaEvent("showOneArmBandit", null);
			}
		}
	}
}
