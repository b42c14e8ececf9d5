/*
 * Guides a city move to a middle area coordinate. At load it asks the map proxy for that
 * coordinate and closes open menus and dialogs at once. It then queues an optional map load, a
 * switch to Lod1, speeches, a camera highlight, a Go click and a final click on the target. The
 * moveCoord delegate supplies that target to every later step.
 */
using proto_structs;

public class FTETriggerMiddleArea : FTETriggerBaseTask
{
    public FTETriggerMiddleArea() : base()
    {
    }

    public override void LoadFTEGDS()
    {
        base.LoadFTEGDS();

        App.ProxyMgr.MapProxy.RqFTEMiddleAreaCoord();

        App.GUIMgr.MainChrome.CloseEventMenu();
        App.GUIMgr.MainChrome.CloseCityInfoView();
        App.GUIMgr.CloseAllDialogs();

        int camp = (int)App.ProxyMgr.PlayerProxy.player.campType;

        // The load-map step is added only outside the map scene, and it loads the map at the
        // player's own city coordinate.
        if (!App.SceneMgr.IsInMapScene)
        {
            _steps.Add(new FTEStepLoadMap(
                () => App.ProxyMgr.CityProxy.city.Coord()
                , false, LoadingLogProxy.LoginLogStep.Null));
        }

        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant, string.Empty, string.Empty));
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new System.Collections.Generic.List<string> { DI18n.T("trigger_FTE.move_city.step_1") }, null));
        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));
        _steps.Add(new FTEStepAction(() =>
        {
            MapView.Current.SwithToLod1();
        }));
        _steps.Add(new FTEStepWait(1));
        _steps.Add(new FTEStepAction(() =>
        {
            MapView.Current.Lod1.SetClickTarget(App.GUIMgr.MainChrome.mapMenu.currentCoord);
        }));

        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant, string.Empty, string.Empty));
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new System.Collections.Generic.List<string> { DI18n.T("trigger_FTE.move_city.step_2") }, null));
        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));

        // Picked once at load from the city's coordinate, to serve as the fallback target.
        Coord chooseCoord = OfflineDataHooker.GetRandomMiddleAreaCoord(App.ProxyMgr.CityProxy.city.Coord());
        // Treats (0,0) as unset: the first call in that state stores chooseCoord in MapProxy.
        // Later calls return the stored value, or any non-zero value written there in the
        // meantime.
        FTEStepLoadMap.EvtGetCoord moveCoord = () =>
        {
            var coord = App.ProxyMgr.MapProxy.FTEMiddleAreaCoord;
            if (coord.x == 0 && coord.y == 0)
            {
                App.ProxyMgr.MapProxy.FTEMiddleAreaCoord = chooseCoord;
                return chooseCoord;
            }
            else
            {
                return coord;
            }
        };

        _steps.Add(new FTEStepMoveCameraAndHighlight(moveCoord));
        _steps.Add(new FTEStepAction(() =>
        {
            // Calls moveCoord again, so the click target matches the highlighted coordinate.
            MapView.Current.Lod1.SetClickTarget(moveCoord());
        }));

        _steps.Add(new FTEStepUIClick_Trigger("MoveCityMapGoBtn", true, status =>
        {
        }));
        _steps.Add(new FTEStepMapCameraMove(moveCoord,0.7f));

        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant, string.Empty, string.Empty));
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new System.Collections.Generic.List<string> { DI18n.T("trigger_FTE.move_city.step_3") }, null));
        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));
        _steps.Add(new FTEStepMapCoordClick(moveCoord));
    }
}
