/*
 * Connects the profile dialog to the rest of the game. OnRegister wires the button actions and
 * subscribes to events; OnOpen requests detail info for the id given as the open parameter. The
 * PlayerDetailInfo event feeds View.SetData, and PlayerUpdate refreshes the glory red dot.
 */
using System;

using UnityEngine;


public class PlayerInfoMediator : Mediator<PlayerInfoDialog>
{
    public override void OnRegister()
    {
        base.OnRegister();

        View.hdlOnBtnRenameClicked = OnBtnRenameClicked;
		View.hdlOnPlayerIconClicked = OnPlayerIconClicked;
		View.hdlOnEnterGloryClicked = OnBtnPlayerGloryClicked;
        AddListener(EventId.PlayerDetailInfo, OnPlayerDetailInfoReceived);
		AddListener(EventId.PlayerUpdate, OnNotifyCanUnlockGlory);
    }

    public override void OnOpen(object param)
    {
        // A parameter that is not a string yields null here.
        string playerOrPlace = param as string;
        base.OnOpen(param);

        App.ProxyMgr.PlayerInfoProxy.GetPlayerDetailInfo(playerOrPlace);

		// Passing null takes SetData's hide branch, so the panels stay hidden until the reply
		// event arrives.
		OnPlayerDetailInfoReceived(null);

		View.hdlOnTopGeneralClicked = this.OnTopGeneralClicked;

		// 新手引导
		FTEMask.AddTrigger("NobilityClickNobilityButton", View.btnEnterGlory.gameObject);
    }

    public void OnPlayerDetailInfoReceived(object param)
    {
        proto_structs.RpPlayerDetailInfo detailInfo = param as proto_structs.RpPlayerDetailInfo;
        View.SetData(detailInfo);
    }

	private void OnNotifyCanUnlockGlory(object param)
	{
		View.UpdateUnlockGloryUI();
	}
	
	public void OnBtnRenameClicked()
	{
		// Each navigation handler closes the profile and queues the next dialog until every dialog
		// has closed.
		App.GUIMgr.CloseDialog(GUIDialogId.PlayerInfo);
		App.GUIMgr.OpenDialog(GUIDialogId.PlayerRename, waitOption: GUIMgr.GUIDialogWaitOption.WaitUntilAllClosed);
	}

	public void OnPlayerIconClicked()
	{
		App.GUIMgr.CloseDialog(GUIDialogId.PlayerInfo);
		App.GUIMgr.OpenDialog(GUIDialogId.PlayerChangeIcon, waitOption: GUIMgr.GUIDialogWaitOption.WaitUntilAllClosed);
	}

	public void OnBtnPlayerGloryClicked()
	{
		App.GUIMgr.CloseDialog(GUIDialogId.PlayerInfo);
		App.GUIMgr.OpenDialog(GUIDialogId.PlayerGloryDialog, waitOption: GUIMgr.GUIDialogWaitOption.WaitUntilAllClosed);
	}

	/// <summary>
	/// Opens the shared general detail dialog with the clicked id and a callback. The callback
	/// requests details only for a non-empty id.
	/// </summary>
	void OnTopGeneralClicked(string clickedGeneralId)
	{
		Action<object> action = delegate(object param){
			string generalId = param as string;
			if (!string.IsNullOrEmpty(generalId))
			{
				App.ProxyMgr.GeneralProxy.RequestPlayerTopGeneralDetail(generalId, null, null);
			}
		};

		App.GUIMgr.OpenDialog(GUIDialogId.SharedGeneralDetail, new object[] { clickedGeneralId, action } );
	}
	
}
