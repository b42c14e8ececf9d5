/*
 * Builds the world map tutorial as one ordered list appended to the inherited _steps. The list
 * covers an unlock effect around a guided map button click, the switch into the map scene, a guide
 * dialog, a switch to Lod1, camera highlights on a random war city, the player's camp area and a
 * fixed point, two pointer arrows, a Go click at the map menu's current coordinate and a return to
 * the city scene. Texts, the random city and the camp are fixed while the list is built; the
 * action bodies and the delegate-based camera targets are evaluated only when invoked.
 */
using System.Collections.Generic;
using GDSKit;
using UnityEngine;

public class FTETriggerMapScene : FTETriggerBaseTask
{
    /// <summary>
    /// Holds the interpolation values for the step_1 text. It is filled with Add, so a second
    /// LoadFTEGDS on the same instance throws ArgumentException on the duplicate unlock_level key.
    /// </summary>
    Dictionary<string, object> vo = new Dictionary<string, object>();

    public FTETriggerMapScene() : base()
    {
    }

    public override void LoadFTEGDS()
    {
        base.LoadFTEGDS();

        // The level is read once here, so the spoken level is the one known at load time, not when
        // the speech step runs.
        this.vo.Add("unlock_level", App.ProxyMgr.MapProxy.unlock_level);

        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant, string.Empty, string.Empty));
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new List<string> { DI18n.T("trigger_fte.world_map.step_1", this.vo) }, null));
        // The unlock effect is created before the guided click and destroyed in the step right
        // after it, so it shows only while that click is awaited.
        _steps.Add(new FTEStepAction(() =>
        {
            App.GUIMgr.MainChrome.mapMenu.CreateMapUnlockEffect();
        }));
        _steps.Add(new FTEGuideMainChromeClick("mainChromeMapScene", null, Vector3.zero, new Vector3(0, -50, 0)));
        _steps.Add(new FTEStepAction(() =>
        {
            App.GUIMgr.MainChrome.mapMenu.DestroyMapUnlockEffect();
        }));

        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));
        // The scene switch comes after the assistant is hidden, and a two-second wait follows it
        // before the assistant speaks again.
        _steps.Add(new FTEStepAction(() =>
        {
            GameUtils.SwitchToMapScene();
        }));
        _steps.Add(new FTEStepWait(2));
        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant, string.Empty, string.Empty));
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new List<string> { DI18n.T("trigger_fte.world_map.step_2") }, null));
        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));
        _steps.Add(new FTEStepAction(() =>
        {
            App.GUIMgr.OpenDialog(GUIDialogId.MapSceneGuide);
        }));
        _steps.Add(new FTEStepWait(0.5f));

        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant, string.Empty, string.Empty));
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new List<string> { DI18n.T("trigger_fte.world_map.step_3") }, null));
        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));

        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant, string.Empty, string.Empty));
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new List<string> { DI18n.T("trigger_fte.world_map.step_4") }, null));
        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));
        _steps.Add(new FTEGuideDialogClick("MapGuideSceneViewCloseButton", null, Vector3.zero));

        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant, string.Empty, string.Empty));
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new List<string> { DI18n.T("trigger_fte.world_map.step_5") }, null));

        _steps.Add(new FTEGuideMainChromeClick("mainChromTopMapButton", null, Vector3.zero, new Vector3(0, -35, 0)));
        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));

        // Does nothing without a current map view, and returns early in any of the four LOD
        // transition states, skipping both currentCoord and the switch; otherwise it saves the
        // view's At position and calls SwithToLod1.
        _steps.Add(new FTEStepAction(() =>
        {
            if (MapView.Current != null)
            {
                switch (MapView.Current.State)
                {
                    case MapView.LodState.GoingToLod0:
                    case MapView.LodState.GoingToLod1:
                    case MapView.LodState.Lod0to1:
                    case MapView.LodState.Lod1to0:
                        return;
                }

                currentCoord = MapView.Current.At;
                MapView.Current.SwithToLod1();
            }
        }));
        _steps.Add(new FTEStepWait(1.5f));

        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant, string.Empty, string.Empty));
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new List<string> { DI18n.T("trigger_fte.world_map.step_6") }, null));
        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));

        // The predicate accepts every entry, so all holds the whole city_war table, and the pick
        // is made once at load. For example, with 5 entries rd.Next(5) yields 0 to 4; with none,
        // Next(0) returns 0 and all[0] throws during load.
        var all = city_war.Find(cfg => true);
        var rd = new System.Random();
        var chosen = all[rd.Next(all.Count)];
        _steps.Add(new FTEStepMoveCameraAndHighlight(new Coord(chosen.x_coordinate, chosen.y_coordinate)));

        var dict = new Dictionary<string, object>();
        // The name key is the prefix plus the chosen city_war_id, and it is passed to step_7 as
        // city_name.
        dict.Add("city_name", DI18n.T("city_war.name." + chosen.city_war_id));
        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant, string.Empty, string.Empty));
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new List<string> { DI18n.T("trigger_fte.world_map.step_7", dict) }, null));
        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));

        // The camp is captured at load; the lambda at the camera step casts it back to CampType
        // for the lookup.
        int camp = (int)App.ProxyMgr.PlayerProxy.player.campType;

        var camp2middleAreaCoords = new Dictionary<proto_structs.CampType, Coord>
        {
            {proto_structs.CampType.CAMP_TYPE_N, new Coord(512,511)} ,
            {proto_structs.CampType.CAMP_TYPE_W, new Coord(288,511)} ,
            {proto_structs.CampType.CAMP_TYPE_E, new Coord(512,287)} ,
            {proto_structs.CampType.CAMP_TYPE_S, new Coord(286,286)} ,
        };
        // The table lookup runs only when the delegate is invoked, and a camp with no entry among
        // the four then throws KeyNotFoundException.
        _steps.Add(new FTEStepMoveCameraAndHighlight(() => camp2middleAreaCoords[(proto_structs.CampType)camp]));
        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant, string.Empty, string.Empty));
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new List<string> { DI18n.T("trigger_fte.world_map.step_8") }, null));
        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));

        _steps.Add(new FTEStepMoveCameraAndHighlight(() => new Coord(400, 400)));
        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant, string.Empty, string.Empty));
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new List<string> { DI18n.T("trigger_fte.world_map.step_9") }, null));
        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));
        // The arrow stays up through the step_10 speech and is hidden by the action after it; the
        // second arrow is handled the same way around step_11.
        _steps.Add(new ShowFTEArrow("MapGuideIllustration", new Vector3(240, 0, 0), ShowFTEArrow.Direction.ToLeft));

        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant, string.Empty, string.Empty));
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new List<string> { DI18n.T("trigger_fte.world_map.step_10") }, null));
        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));
        _steps.Add(new FTEStepAction(() =>
        {
            SingleInstanceComponent<FTEMask>.Get().HideArrow();
        }));
        _steps.Add(new ShowFTEArrow("mainChromeMapGuideMenu", new Vector3(0, 0, 0), ShowFTEArrow.Direction.ToDown));

        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant, string.Empty, string.Empty));
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new List<string> { DI18n.T("trigger_fte.world_map.step_11") }, null));
        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));

        _steps.Add(new FTEStepAction(() =>
        {
            SingleInstanceComponent<FTEMask>.Get().HideArrow();
        }));
        // From here the camera target, the Lod1 click target and the later camera move all read
        // mapMenu.currentCoord when invoked, so they share whatever value it holds at that moment.
        _steps.Add(new FTEStepMoveCameraAndHighlight(() => App.GUIMgr.MainChrome.mapMenu.currentCoord));
        _steps.Add(new FTEStepAction(() =>
        {
            MapView.Current.Lod1.SetClickTarget(App.GUIMgr.MainChrome.mapMenu.currentCoord);
        }));
        _steps.Add(new FTEStepUIClick_Trigger("MoveCityMapGoBtn", true, status =>
        {
        }));
        _steps.Add(new FTEStepMapCameraMove(() => App.GUIMgr.MainChrome.mapMenu.currentCoord, 0.7f));

        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant, string.Empty, string.Empty));
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new List<string> { DI18n.T("trigger_fte.world_map.step_12") }, null));
        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));
        _steps.Add(new FTEGuideMainChromeClick("mainChromeSwitchCityScene", null, Vector3.zero, Vector3.zero, new Vector3(84, -82, 0)));

        // Ends the tutorial by switching back to the city scene once the switch button has been
        // clicked.
        _steps.Add(new FTEStepAction(() =>
        {
            GameUtils.SwitchToCityScene();
        }));
    }


    /// <summary>
    /// Written only by the LOD action step, with the map view's At position at the moment it
    /// switches.
    /// </summary>
    Coord currentCoord;
}
