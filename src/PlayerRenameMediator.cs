/*
 * Routes the rename dialog's actions. Name checks go to the player-info proxy, and the server's
 * PlayerNameCheck event goes to SetCheckResult. Renaming passes a gold check and a double
 * confirmation, then calls the proxy's Rename. Its success callback closes the dialog and shows a
 * toaster.
 */
using System;
using System.Collections.Generic;

using UnityEngine;


public class PlayerRenameMediator : Mediator<PlayerRenameDialog>
{
    public override void OnRegister()
    {
        base.OnRegister();

        View.hdlRenameBtnClicked = OnRenameBtnClicked;
		View.hdlCheckName = OnCheckPlayerName;
		View.hdlReturnBtnClicked = OnReturnBtnClicked;
        AddListener(EventId.PlayerNameCheck, OnPlayerNameCheckReceived);
    }

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
		// The open parameter is optional; null means no free-rename tip.
		bool showFree = param == null ? false : (bool)param;
		View.Init(showFree);
    }

	public void OnPlayerNameCheckReceived(object param)
	{
		proto_structs.RpCheckPlayerName checkResult = param as proto_structs.RpCheckPlayerName;
		View.SetCheckResult(checkResult);
	}

	public void OnRenameBtnClicked(string name)
	{
		// Gold is checked only when HasRename is true. With too little gold, the gold-not-enough
		// dialog opens and nothing else happens.
		if (App.ProxyMgr.PlayerProxy.HasRename() && App.ProxyMgr.PlayerProxy.player.gold < PlayerInfoProxy.ReanmeCostGold)
		{
			App.GUIMgr.OpenGoldNotEnough();
			return;
		}

		Tupple<string, Action> data = new Tupple<string, Action>
										(
											DI18n.T("dialog.rename.ask"),
											delegate ()
											{
												// Runs after the server confirms. The toaster reads
												// the player's name from the proxy at that moment.
												SocketMgr.SuccessCallback callback = delegate()
												{
													OnReturnBtnClicked();

													Dictionary<string, object> param = new Dictionary<string, object>();
													param.Add("player_name", App.ProxyMgr.PlayerProxy.player.name);

													 App.GUIMgr.ShowTextToaster(DI18n.T("toaster.rename.success", param));
												};

												App.ProxyMgr.PlayerInfoProxy.Rename(name, callback);
											}
										);

		// The confirmation dialog is queued to open after the dialogs already queued.
		App.GUIMgr.OpenDialog(GUIDialogId.DoubleConfirm, data, waitOption: GUIMgr.GUIDialogWaitOption.WaitForEndOfQueue);
		
	}
	
	public void OnCheckPlayerName(string name)
	{
		App.ProxyMgr.PlayerInfoProxy.CheckName(name);
	}
	
	public void OnReturnBtnClicked()
	{
		// Closes the rename dialog, waiting only for its animation lock.
		GUIMgr.GUIDialogCloseRequest request = new GUIMgr.GUIDialogCloseRequest();
		request.dialogId = GUIDialogId.PlayerRename;
		request.waitOption = GUIMgr.GUIDialogWaitOption.WaitForAnimLockOnly;

		App.GUIMgr.CloseDialog(request);
	}
	
}
