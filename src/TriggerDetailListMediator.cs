/*
 * A mediator for the trigger detail list. OnOpen reads the view type from its parameter,
 * initializes the view and fills it from TreasureProxy or CityWarProxy. Both the treasure and
 * city-war update events refresh whichever type is open. Go closes the list, restores the main
 * chrome and moves the map to the coordinate.
 */
using System.Collections.Generic;
using UnityEngine;
using proto_structs;

public class TriggerDetailListMediator : Mediator<TriggerDetailListDialog>
{
	TriggerTipsMenuControl.UnfoldViewType type;
    public override void OnRegister()
    {
        base.OnRegister();
        AddListener(EventId.TreasureInfoUpdate, OnDataInfoUpdate);
		AddListener(EventId.UpdateCityWarInfo, OnDataInfoUpdate);
    }
	//输入参数 TriggerTipsMenuControl.UnfoldViewType
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
		// The parameter must be a boxed UnfoldViewType, otherwise the cast throws. Init comes
		// before SetData so the list callbacks exist when SetData reloads the list.
		type = (TriggerTipsMenuControl.UnfoldViewType)param;
        View.Init();
        View.gotoTreasureHandler = OnClickGotoHandler;
		if(type == TriggerTipsMenuControl.UnfoldViewType.Treasure)
		{
			List<TreasureInfo> data = App.ProxyMgr.TreasureProxy.GetTreasureList();
			View.SetData(type, data);
		}
		else if(type == TriggerTipsMenuControl.UnfoldViewType.CityWar)
		{
			Dictionary<uint,CityWar> data = App.ProxyMgr.CityWarProxy.GetAllianceAttackCityDic();
			View.SetData(type, data);
		}
    }
    public override void OnRemove()
    {
        base.OnRemove();
    }

    /// <summary>
    /// Either event refreshes the data for the stored type, so a city-war update also reloads an
    /// open treasure list.
    /// </summary>
    void OnDataInfoUpdate(object param)
    {
		if(type == TriggerTipsMenuControl.UnfoldViewType.Treasure)
		{
			List<TreasureInfo> data = App.ProxyMgr.TreasureProxy.GetTreasureList();
			View.SetData(type, data);
		}
		else if(type == TriggerTipsMenuControl.UnfoldViewType.CityWar)
		{
			Dictionary<uint,CityWar> data = App.ProxyMgr.CityWarProxy.GetAllianceAttackCityDic();
			View.SetData(type, data);
		}
    }

    void OnClickGotoHandler(Coord c)
    {
        View.CloseSelf(GUIMgr.GUIDialogWaitOption.IfFailIgnore);
        App.GUIMgr.MainChrome.ResumeFromHide();
        App.ProxyMgr.MapProxy.MoveTo(c);
    }
}
