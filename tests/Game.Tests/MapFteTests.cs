using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MapFteTests
{
    static void Fresh()
    {
        string dir = Path.Combine(Path.GetTempPath(), "map-fte-tests");
        EngineHost.Configure(Path.Combine(dir, "data"), Path.Combine(dir, "persistent"));
    }

    // The map view: the camera comes over a tile and the view reads the tile back under the middle
    // of the screen, telling the map mediator where it now looks.

    static MapView View()
    {
        Fresh();
        return NewView();
    }

    static MapView NewView()
    {
        var go = new GameObject("map");
        go.SetActive(false);
        MapView view = go.AddComponent<MapView>();
        view.Layout = go.AddComponent<MapLayout>();
        view.MapCamera = new GameObject("camera").AddComponent<Camera>();
        view.MapCamera.transform.localEulerAngles = new Vector3(view.CameraPitch, 0, 0);
        view.Lod0 = new GameObject("lod0").AddComponent<MapViewLod0>();
        view.Lod0.territoryBuildHelper = view.Lod0.gameObject.AddComponent<TerritoryBuildHelper>();
        return view;
    }

    [Fact]
    public void MovingToATileBringsItUnderTheMiddleOfTheScreenAndTellsTheMediator()
    {
        MapView view = View();
        var told = new List<Coord>();
        view.hdlCameraMoved = c => told.Add(c);

        foreach (var tile in new[] { new Coord(101, 201), new Coord(8, 13), new Coord(640, 3) })
        {
            view.MoveTo(tile);
            Assert.Equal(tile, view.At);
        }
        Assert.Equal(new[] { new Coord(101, 201), new Coord(8, 13), new Coord(640, 3) }, told);
        Assert.Equal(view.Lod0Height, view.CameraLocalPos.y, 3);
    }

    // A march line: the map takes a parked line from the pool, lays it from tile centre to tile
    // centre, puts the troops as far along as the march's time has gone, and once an update finds
    // the march's end passed the line goes back to the pool and leaves the map's lines.

    static string DataFolder()
    {
        var dir = new DirectoryInfo(System.AppContext.BaseDirectory);
        while (!Directory.Exists(Path.Combine(dir.FullName, "src", "Data")))
        {
            dir = dir.Parent;
        }
        return Path.Combine(dir.FullName, "src", "Data");
    }

    static Transform ParkedMarchLine()
    {
        var go = new GameObject(MapPrefabDef.BATTLE_LOSE_MARCH_LINE);
        go.SetActive(false);
        MarchLine line = go.AddComponent<MarchLine>();
        Transform troop = new GameObject("troop").transform;
        troop.parent = go.transform;
        line.troopList.Add(troop);
        line.sprArrow = new GameObject("arrow").AddComponent<SpriteRenderer>();
        line.lineMeshFilter = go.AddComponent<MeshFilter>();
        line.lineMeshRenderer = go.AddComponent<MeshRenderer>();
        ObjectPoolManager.Instance().ReturnObject(go.name, go);
        return troop;
    }

    [Fact]
    public void AMarchLineRunsBetweenTwoTilesAndGoesBackToThePoolOnArrival()
    {
        string persistent = Path.Combine(Path.GetTempPath(), "map-fte-tests", "persistent");
        EngineHost.Configure(DataFolder(), persistent);
        App.EventMgr = new EventKit.EventMgr();
        App.Init();
        App.ProxyMgr.CreateProxys();
        App.ProxyMgr.PlayerProxy.DoInit();
        App.SocketMgr.FakeDispatch(common.ResponseId.PLAYER, new proto_structs.RpPlayer { id = "player" });
        MapView view = NewView();
        Transform troop = ParkedMarchLine();
        App.ProxyMgr.ApplicationProxy.SetServerTimeMS(1000000);

        var from = new Coord(10, 20);
        var to = new Coord(14, 20);
        var info = new proto_structs.MarchInfo { id = "m1", from = new proto_structs.Coord { x = 10, y = 20 }, to = new proto_structs.Coord { x = 14, y = 20 } };
        info.playerInfo = new proto_structs.MarchPlayerInfo { rpPlayerInfo = new proto_structs.RpPlayerInfo { playerId = "player" } };
        info.jobParams = new proto_structs.JobParams { endAt = 1050, duration = 100 };
        var vo = new MarchVO(info);
        vo.Paths.Add(from);
        vo.Paths.Add(to);
        view.CreateMarch(vo);

        MarchLine line = view.MarchLines["m1"];
        Vector3 middle = (view.Layout.HexCenter(from) + view.Layout.HexCenter(to)) / 2;
        Assert.Equal(0f, (troop.position - middle).magnitude, 2);

        App.ProxyMgr.ApplicationProxy.SetServerTimeMS(1051000);
        view.UpdateMarchState("m1", 1050, 100, null);
        Assert.Empty(view.MarchLines);
        Assert.False(line.gameObject.activeSelf);
        Assert.Same(line.gameObject, ObjectPoolManager.Instance().GetObject(MapPrefabDef.BATTLE_LOSE_MARCH_LINE));
    }

    // The tutorial: the module runs its steps one after another; a step waiting on an event ends
    // when the module hands it that event, and only then the next step starts.

    class WaitStep : FTEStepBase
    {
        readonly EventId mId;
        readonly List<string> mLog;
        readonly string mName;

        public WaitStep(string name, EventId id, List<string> log)
        {
            mName = name;
            mId = id;
            mLog = log;
        }

        public override IEnumerator Exec()
        {
            mLog.Add(mName);
            SetWaitEventId(mId);
            yield return WaitEventId();
        }
    }

    [Fact]
    public void AStepEndsOnTheEventItWaitsForAndTheNextStepThenStarts()
    {
        Fresh();
        FTEModule module = new GameObject("fte").AddComponent<FTEModule>();
        var log = new List<string>();
        var steps = (List<FTEStepBase>)typeof(FTEModule).GetField("_steps", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(module);
        steps.Add(new WaitStep("first", EventId.FTEFinish, log));
        steps.Add(new WaitStep("second", EventId.FTEFinish, log));
        MethodInfo onEvent = typeof(FTEModule).GetMethod("OnEvent", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
        var exec = (IEnumerator)typeof(FTEModule).GetMethod("ExecFTESteps", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(module, null);
        module.StartCoroutine(Task.Recursion(exec));

        EngineHost.RunFor(0.5f);
        onEvent.Invoke(module, new object[] { EventId.DialogOpened, null });
        EngineHost.RunFor(0.5f);
        Assert.Equal(new[] { "first" }, log);

        onEvent.Invoke(module, new object[] { EventId.FTEFinish, null });
        EngineHost.RunFor(0.5f);
        Assert.Equal(new[] { "first", "second" }, log);
    }
}
