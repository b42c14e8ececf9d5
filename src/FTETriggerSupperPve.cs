/*
 * Guides the player to attack the nearest super PVE point. At load it closes the event menu and
 * starts moving the map to that coordinate, and the first step waits for the move callback to
 * report completion. The player then clicks the map coordinate. Once the info view's attack-button
 * trigger exists, an arrow and a hollow are placed on the button; after the click, both are hidden
 * and scene gestures are enabled again.
 */
using UnityEngine;

public class FTETriggerSupperPve : FTETriggerBaseTask
{
    /// <summary>
    /// The MoveTo callback sets this flag. Nothing here clears it, so it stays true for the rest of
    /// this instance.
    /// </summary>
    private bool mHasMoveToMapFinish;

	public FTETriggerSupperPve()
	{
			
	}
	
	public override void LoadFTEGDS()
	{
		base.LoadFTEGDS();

		App.GUIMgr.MainChrome.CloseEventMenu();

        // Computed once at load, so the map move and the later click step target the same
        // coordinate.
        Coord coord = OfflineDataHooker.NearestSuperPVECoord(App.ProxyMgr.CityProxy.city.Coord(), 1);
        App.ProxyMgr.MapProxy.MoveTo(coord, delegate()
        {
            mHasMoveToMapFinish = true;
        });

        _steps.Add(new FTEStepWaitState<bool>(delegate
		{
            return mHasMoveToMapFinish;
		}));

        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant));
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom,
            DI18n.T("trigger_fte.super_pve.step_1")));
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom,
            DI18n.T("trigger_fte.super_pve.step_2")));
        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));


        _steps.Add(new FTEStepMapCoordClick(delegate()
        {
            return coord;
        }));

        _steps.Add(new FTEStepAction(delegate
        {
            AppEnv.SceneGestureEnabled = false;
        })); 

        _steps.Add(new FTEStepWait(1f));

		_steps.Add(new FTEStepWaitState<bool>(delegate
		{
			FTETrigger param = SingleInstanceComponent<FTEMask>.Get().GetTrigger("MapPVESpaceInfoViewAttackButton");
			return param != null;
		}));
		//将引导箭头指向PVE攻打按钮周围
        _steps.Add(new FTEStepAction(delegate
        {
            FTETrigger fteTrigger = SingleInstanceComponent<FTEMask>.Get().GetTrigger("MapPVESpaceInfoViewAttackButton");
            fteTrigger.arrow_offset = new Vector3(-250f, 0f);

            Vector2 pos = App.GUIMgr.currentCamera.cachedCamera.WorldToScreenPoint(fteTrigger.transform.position) + new Vector3(35, -40f);
            // The arrow sits 50 pixels above the hollow centre and points down at it. For example,
            // a button at screen point (400, 300) gives a hollow at (435, 260) and an arrow at
            // (435, 310).
            SingleInstanceComponent<FTEMask>.Get().SetArrowScreenPosition(pos + new Vector2(0, 50), ShowFTEArrow.Direction.ToDown);
            SingleInstanceComponent<FTEMask>.Get().SetHollowPos(pos);
        }));

		_steps.Add(new FTEStepUIClick_Trigger("MapPVESpaceInfoViewAttackButton"));
		//关闭指引箭头
		_steps.Add(new FTEStepAction(delegate
        {
            SingleInstanceComponent<FTEMask>.Get().HideArrow();
            SingleInstanceComponent<FTEMask>.Get().HideHollow();
            AppEnv.SceneGestureEnabled = true;
        }));

		
		_steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant));
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom,
            DI18n.T("trigger_fte.super_pve.step_3")));
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom,
            DI18n.T("trigger_fte.super_pve.step_4")));
        
        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));

	}
}
