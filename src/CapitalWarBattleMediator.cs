/*
 * Connects the battle dialog to the capital war proxy for one building. On open it requests the
 * detail and logs; each frame, DoUpdate checks the cached detail, re-requests it on a schedule and
 * passes the frame on to the view. Proxy events for other buildings are ignored by comparing IDs.
 * isRequestingData holds back new requests until a reply or a failure arrives, and isClosing stops
 * all work once a CLOSED building makes the dialog close.
 */
using System.Collections.Generic;
using UnityEngine;
using proto_structs;

public class CapitalWarBattleMediator : Mediator<CapitalWarBattleDialog>
{
	private CapitalBuildingId buildingID;
	private long timestamp;
	private bool isClosing;
	private bool isRequestingData;
	/// <summary>
	/// Seconds between refreshes before fighting starts, counted from timestamp.
	/// </summary>
	private long intervalNoMatch = 5;
	private long intervalInBattle = 5;

	public override void OnRegister()
	{
		base.OnRegister();

		AddListener(EventId.CapitalBuildingDetailReceived, RefreshCapitalBuildingDetail);
		AddListener(EventId.CapitalBuildingLogsReceived, RefreshCapitalBuildingLogs);

		AddListener(EventId.MarchTeamStatUpdated, OnMarchTeamStatUpdated);

		App.UpdateMgr.AddUpdate(DoUpdate);

		// The no-match timer starts here, so the first scheduled refresh in NEUTRAL or WAITING
		// comes more than 5 seconds after registration.
		timestamp = (long)App.ProxyMgr.ApplicationProxy.CurrentServerTime;
	}

	public override void OnOpen(object param)
	{
		base.OnOpen(param);
		View.OnOpen();
		buildingID = param as CapitalBuildingId;
		View.Init(buildingID);

		RequestBattleData(true);
		DoUpdate();
	}

	public override void OnOpened()
	{
		base.OnOpened();
		App.EventMgr.Post(EventId.CloseAllSubMenus, null);
    }
	
	public override void OnRemove()
	{
		App.UpdateMgr.RmvUpdate(DoUpdate);
		base.OnRemove();
	}

	private void RefreshCapitalBuildingDetail(object param)
	{
		if(!CapitalWarProxy.EqualBuildingID(buildingID, param as CapitalBuildingId))
		{
			return;
		}

		isRequestingData = false;
		RpCapitalWarBuildingDetails detail = App.ProxyMgr.CapitalWarProxy.GetBuildingDetail(buildingID);
		View.RefreshDetailData(detail);
	}

	private void RefreshCapitalBuildingLogs(object param)
	{
		if (!CapitalWarProxy.EqualBuildingID(buildingID, param as CapitalBuildingId))
		{
			return;
		}

		List<CapitalWarBuildingLog> logs = App.ProxyMgr.CapitalWarProxy.GetBuildingLogs(buildingID);
		View.RefreshLogData(logs);
	}

	private void OnMarchTeamStatUpdated(object param)
	{
		RequestBattleData(false);
	}

	private void DoUpdate()
	{
		if (null == App.ProxyMgr || App.ProxyMgr.ApplicationProxy == null || App.ProxyMgr.CapitalWarProxy == null)
		{
			return;
		}
		if(isClosing)
		{
			return;
		}
		if(isRequestingData || AppEnv.Reconnecting)
		{
			View.OnUpdate();
			return;
		}

		var capitalWarProxy = App.ProxyMgr.CapitalWarProxy;

		var detail = capitalWarProxy.GetBuildingDetail(buildingID);
		// With nothing cached, a request is sent and the view stays cleared until data comes back.
		if (detail == null)
		{
			RequestBattleData(false);
			// 此时无数据, 界面需要清空
			View.RefreshDetailData(null);
			View.OnUpdate();
			return;
		}

		var buildingState = detail.GetCapitalBuildingState();
		if (buildingState == CapitalBuildingState.CLOSED)	// 建筑关闭, 需要关闭界面
		{
			isClosing = true;
			View.CloseSelf(GUIMgr.GUIDialogWaitOption.WaitForAnimLockOnly, null);
		}
		else if (buildingState == CapitalBuildingState.NEUTRAL || buildingState == CapitalBuildingState.WAITING)	// 战争未打响, 定时刷新
		{
			long local = (long)App.ProxyMgr.ApplicationProxy.CurrentServerTime;
			if (local > intervalNoMatch + timestamp)
			{
				timestamp = local;
				RequestBattleData(false);
			}
		}
		else if (buildingState == CapitalBuildingState.FIGHTING)	// 战争打响, 定时刷新
		{
			long local = (long)App.ProxyMgr.ApplicationProxy.CurrentServerTime;
			// In battle the refresh is tied to lastMatchAt, not timestamp. Once now passes
			// lastMatchAt + 5, every frame not held back by a pending request sends a new request,
			// until a newer lastMatchAt arrives.
			if (local > (detail.lastMatchAt + intervalInBattle))
			{
				RequestBattleData(false);
			}
		}

		View.OnUpdate();
	}

	private void RequestBattleData(bool showMask)
	{
		// The flag is set before sending so that DoUpdate stops polling; both the success and the
		// failure callbacks clear it. Logs are requested alongside but do not touch the flag.
		isRequestingData = true;
		App.ProxyMgr.CapitalWarProxy.RqBuildingDetails(buildingID.typ, buildingID.id, showMask, 
			() =>
			{
				isRequestingData = false;
			},
			() =>
			{
				isRequestingData = false;
			});

		App.ProxyMgr.CapitalWarProxy.RqBuildingLogs(buildingID.typ, buildingID.id, showMask);

	}
}
