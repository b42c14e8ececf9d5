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
