/*
 * Drives the mass list dialog in either list mode or single-march info mode. OnRegister caches
 * proxies and subscribes to MassMarchUpdate. OnOpen wires the view callbacks and picks the mode
 * from the open parameter. OnOpened settles the mass type, selects its tab and asks marchProxy for
 * that type's list. Each MassMarchUpdate redraws the current mode, and the view's button, member
 * check and member detail callbacks route into the handlers below, which focus the map, close
 * dialogs or open confirmation and squad dialogs.
 */
using System;
using System.Collections.Generic;
using proto_structs;
using EventKit;
using GDSKit;

public class MassListMediator :Mediator<MassListDialog>,IEventListener 
{

	private MarchProxy marchProxy;
	private MarchTeamProxy marchTeamProxy;
	private JobProxy jobProxy;

	public MassListMediator():base()
	{
	}
	public override void OnRegister ()
	{
		base.OnRegister ();
		// marchProxy must be set here, before OnOpened calls OnSwitchList.
		marchProxy = App.ProxyMgr.MarchProxy;
		marchTeamProxy = App.ProxyMgr.MarchTeamProxy;
		jobProxy = App.ProxyMgr.JobProxy;
		AddListener(EventId.MassMarchUpdate,HandleMarchUpdate);
	}

	/// <summary>
	/// Set only when the dialog opens with a MarchInfo, and cleared in the default branch;
	/// HandleMarchUpdate redraws info mode from this object.
	/// </summary>
	private MarchInfo openMarchInfo = null;
	private MassMarchType openMassType;

	public override void OnOpen (object param)
	{
		base.OnOpen (param);

		// Callbacks are assigned before View.Init and the mode init, so the view has them from the
		// start.
		View.CallbackSwitchList = OnSwitchList;
		View.CallbackMassFunction = OnFunction;
		View.CallbackMassInfoCheck = OnInfoCheck;
		View.CallbackMassInfoDetail = OnInfoDetail;

		View.Init ();

		// A MassMarchType opens list mode on that tab, a MarchInfo opens info mode for that march,
		// and any other value, null included, opens list mode on the attack tab.
		if(param is MassMarchType){
			// 从列表打开
			openMassType = (MassMarchType)param;
			View.InitList();
		}else if(param is MarchInfo){
			// 从投射器或者推送链接打开
			openMarchInfo = param as MarchInfo;
			View.InitInfo();
		}else{
			// 默认为攻击
			openMarchInfo = null;
			openMassType = MassMarchType.MASS_MARCH_TYPE_ATTACK;
			View.InitList();
		}
	}

	public override void OnOpened ()
	{
		base.OnOpened ();

		// In info mode the tab is derived from the march, so the matching type is selected and its
		// list is still requested.
		if(openMarchInfo != null)
			openMassType = MassUtils.GetMassType(openMarchInfo);

		View.SelectMassType(openMassType);

		//请求拥有集结类型（同列表界面）
		OnSwitchList(openMassType);
	}

	public override void OnRemove ()
	{
		base.OnRemove ();

		View.CallbackMassFunction = null;
		View.CallbackMassInfoCheck = null;
		View.CallbackMassInfoDetail = null;
		View.Dispose ();
	}

	#region EventListener
	/// <summary>
	/// The event payload is ignored; info mode redraws from openMarchInfo, and list mode re-reads
	/// the list data.
	/// </summary>
	public void HandleMarchUpdate(object param)
	{
		if(View.ShowInfo){
			View.SetInfoData(openMarchInfo);
		}else{
			View.SetListData();
		}
	}
	#endregion

	#region view callback
	/// <summary>
	/// 左侧类型切换
	/// </summary>
	private void OnSwitchList(MassMarchType massType)
	{
		marchProxy.RequestMassMarchList(massType);
	}

	/// <summary>
	/// 主按钮功能
	/// </summary>
	private void OnFunction()
	{
        // The fortress_level_limit parameter is parsed on every press, and int.Parse throws if it
        // is not an integer. With a limit of 10, a level 9 player gets a toaster with player_level
        // set to 10 and nothing else happens; level 10 passes.
        int NeedLevel = int.Parse(parameter.GetInstance("fortress_level_limit").parameter_value);
        if (App.ProxyMgr.PlayerProxy.player.level < NeedLevel)
        {
            Dictionary<string,object> keyValuePairs=new Dictionary<string,object>();
            keyValuePairs.Add("player_level", NeedLevel);
            App.GUIMgr.ShowTextToaster(DI18n.T("toaster.borderwar.player_level_not_satisfied", keyValuePairs), -1, false);
            return;
        }
		if(View.CurrentMarchInfo==null)
		    return;
		var status=MassUtils.GetMassStatus(View.CurrentMarchInfo);
		// A waiting attacker dismisses. Marching, mass-marching and recall states focus the march.
		// Battle states and every helper state move to the defender castle. An audience that can
		// join moves to the attacker castle. Defender states and member march or wait do nothing.
		switch(status)
		{
		case MassStatus.Attacker_Wait:
			DoDismiss();
			break;
		case MassStatus.Attacker_March:
			DoMoveToMarch();
			break;
		case MassStatus.Attacker_Battle:
			DoMoveToDefender();
			break;
		case MassStatus.Defender_Wait:
			break;
		case MassStatus.Defender_March:
			break;
		case MassStatus.Defender_Battle:
			break;
		case MassStatus.Member_March:
		case MassStatus.Member_Wait:
			break;
		case MassStatus.Member_MassMarch:
			DoMoveToMarch();
			break;
		case MassStatus.Member_Battle:
			DoMoveToDefender();
			break;
		case MassStatus.Helper_Wait:
		case MassStatus.Helper_March:
		case MassStatus.Helper_Battle:
			DoMoveToDefender();
			break;
		case MassStatus.Audience_CanJoin:
			DoMoveToAttacker();
			break;
		case MassStatus.Audience_March:
			DoMoveToMarch();
			break;
		case MassStatus.Audience_Battle:
			DoMoveToDefender();
			break;
		case MassStatus.Recall:
			DoMoveToMarch();
			break;
		}
	}
	private void DoDismiss()
	{
		// The dismiss request reads the march selected at confirm time, then the view falls back
		// to list mode.
		Tupple<string,Action> display=new Tupple<string,Action>(DI18n.T("popup.mass.dismiss"),()=>{
			marchProxy.RequestDismissMassMarch(View.CurrentMarchInfo.id);
			View.InitList();
		});
		App.GUIMgr.OpenDialog(GUIDialogId.DoubleConfirm, display);
	}
	private void DoMoveToMarch()
	{
		App.GUIMgr.CloseAllDialogs(()=>{
			if(!App.SceneMgr.IsInMapScene){

				// 没有行军，并且不是集结的行军
				if(!MassUtils.IsMyMarch(View.CurrentMarchInfo)
					&& !MassUtils.IsMarchMember(View.CurrentMarchInfo)){

					MarchVO marchVO=App.ProxyMgr.MarchProxy.GetMarchByMarchId(View.CurrentMarchInfo.id);
					if(marchVO==null){
						SceneMap.EnterArg arg=new SceneMap.EnterArg();
						arg.action=SceneMap.EnterArg.Action.FocusOnTile;
						arg.coord=new Coord((int)View.CurrentMarchInfo.from.x, (int)View.CurrentMarchInfo.from.y);
						GameUtils.SwitchToMapScene(arg);
						return;
					}
				}

				GameUtils.SwitchToMapScene(new SceneMap.EnterArg{action=SceneMap.EnterArg.Action.FocusOnMarch,marchId=View.CurrentMarchInfo.id});
			}else{
				// Inside the map the same missing-MarchVO fallback pans to the origin, without the
				// ownership check.
				MarchVO marchVO=App.ProxyMgr.MarchProxy.GetMarchByMarchId(View.CurrentMarchInfo.id);
				if(marchVO==null){
					MapView.Current.MoveTo(new Coord((int)View.CurrentMarchInfo.from.x, (int)View.CurrentMarchInfo.from.y));
					return;
				}
				MapView.Current.SetFocusMarch(View.CurrentMarchInfo.id,true);
			}
		});
	}
	private void DoMoveToAttacker()
	{
		DoMoveToCastle(true);
	}
	private void DoMoveToDefender()
	{
		DoMoveToCastle(false);
	}
	private void DoMoveToCastle(bool isAttacker)
	{
		// The attacker castle is the march's from coordinate and the defender castle its to
		// coordinate. Only the mass list dialog is closed before moving, and a failed close is
		// ignored.
		Coord dist= isAttacker ? View.CurrentMarchInfo.from : View.CurrentMarchInfo.to;
		App.GUIMgr.CloseDialog(GUIDialogId.MassList, ()=>{
			MassUtils.MoveToCastle(dist, View.CurrentMarchInfo.id,isAttacker);
		},GUIMgr.GUIDialogWaitOption.IfFailIgnore);
	}
	private void OnInfoCheck(MassMarchMember memberInfo)
	{
		// The status comes from the current march, not from the clicked member. A marching member
		// focuses that member's own march. A waiting member gets a quit confirmation that closes
		// this dialog and recalls the member's team. Other statuses do nothing.
		var status=MassUtils.GetMassStatus(View.CurrentMarchInfo);
		if(status == MassStatus.Member_March)
		{
			App.GUIMgr.CloseAllDialogs(()=>{
				if(!App.SceneMgr.IsInMapScene){
					GameUtils.SwitchToMapScene(new SceneMap.EnterArg{action=SceneMap.EnterArg.Action.FocusOnMarch,marchId=memberInfo.marchId});
				}else{
					MapView.Current.SetFocusMarch(memberInfo.marchId,true);
				}
			});
		}
		else if(status == MassStatus.Member_Wait)
		{
			Tupple<string,Action> display=new Tupple<string, Action>();
			display.Item1 = DI18n.T("popup.mass.quit");
			display.Item2 = ()=>{
				View.CloseSelf(GUIMgr.GUIDialogWaitOption.IfFailIgnore);
				App.ProxyMgr.MarchTeamProxy.RecallMarchTeam(memberInfo.marchTeam.marchTeamId);
			};
			App.GUIMgr.OpenDialog(GUIDialogId.DoubleConfirm, display);
		}
	}
	private void OnInfoDetail(MassMarchMember memberInfo)
	{
		// Item1 and Item2 are unpacked by the squad dialog's mediator. Detail is shown for
		// non-opponent marches, or for opponent marches when the sentry-level check on
		// targetSentryLvl allows MASS_DETAIL_INFO.
		Tupple<List<General>,bool> data=new Tupple<List<General>, bool>();
		data.Item1=memberInfo.marchTeam.generalList;
		data.Item2 = !MassUtils.IsOpponentMarch(View.CurrentMarchInfo) || App.ProxyMgr.CityProxy.CheckMassDisplayLevel(View.CurrentMarchInfo.massMarchInfo.targetSentryLvl,CityProxy.MassDisplayOption.MASS_DETAIL_INFO);
		App.GUIMgr.OpenDialog(GUIDialogId.MassSquadInfo,data);
	}
	#endregion
}
