/*
 * Keeps the plot menu in sync with game state. It refreshes the view's data when it opens and
 * whenever quests or the player change. On each heartbeat it decides whether the guide arrow
 * should show, and it hides the arrow when the mediator is removed.
 */
using System;
using UnityEngine;
using EventKit;
using GDSKit;
using proto_structs;

public class PlotMenuMediator : Mediator<PlotMenu>
{
	/// <summary>
	/// Read once from the parameter table when the mediator is created. Players above this level
	/// never see the arrow.
	/// </summary>
	int guidePlayerLevelLimit = Convert.ToInt32(parameter.GetInstance("guide_quest_depend_player_level").parameter_value);

	public override void OnRegister()
	{
		base.OnRegister();
		AddListener(EventId.QuestsReceived, UpdateMenu);
		AddListener(EventId.PlayerUpdate, UpdateMenu);
		AddListener(EventId.HeartBeat, OnHeartBeat);
	}

	public override void OnOpen(object param)
	{
		base.OnOpen(param);
		UpdateMenu(null);
	}

	public override void OnRemove()
	{
		View.SetArrow(false);
		base.OnRemove();
	}

	public static bool ShowMenu()
	{
		return App.GUIMgr.MainChrome.GetSideMenuType() == typeof(PlotMenu);
	}

	void UpdateMenu(object param)
	{
		var proxy = App.ProxyMgr.PlotProxy;
		var config = proxy.GetCurrentPlotConfig();
		// With no current chapter config, the view keeps whatever it showed before.
		if(config != null){
			var count = proxy.GetCurrentCompletedMissionCount(config.story_id);
			View.SetData(config, count);
		}
	}

	public void OnHeartBeat(object param)
	{
		bool isShow = true;

		// During FTE the arrow is hidden and the remaining checks are skipped.
		if(AppEnv.IsFTE){
			isShow = false;
			View.SetArrow(isShow);
			return;
		}

		// The arrow shows only if the player is at or below the level limit, the main chrome
		// exists, the console menu is folded, and no event menu, city info menu or dialog is open.
		if(App.ProxyMgr.PlayerProxy.player.level > guidePlayerLevelLimit){
			isShow = false;
		} else if(App.GUIMgr.MainChrome == null){
			isShow = false;
		} else if(!App.GUIMgr.MainChrome.consoleMenu.Folded || App.GUIMgr.MainChrome.eventMenu.Activated || App.GUIMgr.MainChrome.cityInfoMenu.Opened ||
			App.GUIMgr.IsAnyDialogShowing()){
			isShow = false;
		}

		View.SetArrow(isShow);
	}
}
