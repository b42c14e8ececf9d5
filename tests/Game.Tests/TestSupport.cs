using System;
using System.IO;
using System.Reflection;
using Xunit;

// The engine stand-in keeps one scene in statics, so the tests that drive it do not run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What the test classes share: the repo's data folder, the way a test that starts App lets a
/// previous start in the same process go, putting a design table back to unread, booting the
/// game as a fresh process does, starting App with its GUIMgr for the screen tests, and a
/// tap, an open dialog and a refused request as the job tests take them.
/// </summary>
static class TestSupport
{
    /// <summary>
    /// The repo's src/Data, found by walking up from the test binaries.
    /// </summary>
    public static string DataFolder()
    {
        var dir = new DirectoryInfo(AppContext.BaseDirectory);
        while (dir != null && !Directory.Exists(Path.Combine(dir.FullName, "src", "Data")))
            dir = dir.Parent;
        return Path.Combine(dir.FullName, "src", "Data");
    }

    /// <summary>
    /// A game another test started gives up its log pipes, so App.Init can open them again.
    /// </summary>
    public static void CloseAppDumpers()
    {
        typeof(App).GetMethod("CloseDumpers", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
    }

    /// <summary>
    /// A design table as a fresh process has it: unread and empty, so its next load reads it anew.
    /// </summary>
    public static void UnloadTable(Type table)
    {
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Static;
        table.GetField("_isInited_", Private).SetValue(null, false);
        ((System.Collections.IDictionary)table.GetField("_dict_", Private).GetValue(null)).Clear();
    }

    /// <summary>
    /// Boots as the player host does in a fresh process: a previous start's log pipes given up, no
    /// status yet, the tables unread (the data tests leave one read), the real data and the given
    /// persistent folder, and the boot object carrying Startup. The caller runs the frames; a log
    /// callback given hears the log from the boot on.
    /// </summary>
    public static void StartGame(string persistent, UnityEngine.Application.LogCallback log = null)
    {
        CloseAppDumpers();
        NoTutorial();
        typeof(GStatusMgr).GetField("mInstant", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        UnloadTable(typeof(GDSKit.city_building));
        UnityEngine.EngineHost.Configure(DataFolder(), persistent);
        UnityEngine.Application.logMessageReceived += log;
        new UnityEngine.GameObject("Startup", typeof(Startup));
    }

    /// <summary>
    /// The game quits and starts anew, and the device logs in to its city, as a player who opens
    /// the game again does; a log callback given hears the log from the boot on.
    /// </summary>
    public static void LogInAs(string device, UnityEngine.Application.LogCallback log = null)
    {
        App.OnApplicationQuit();
        StartGame(Directory.CreateTempSubdirectory("login-tests-").FullName, log);
        UnityEngine.PlayerPrefs.SetString("EmptyPlatformDeviceId", device);
        AppEnv.LoginBot = true;
        Assert.True(NetTests.RunUntil(() => GStatusMgr.Instant.CurrentStatus == GStatusId.Playing && CityView.Current != null
            && CityView.Current.buildingManager != null && CityView.Current.buildingManager.BuildingGameObjects.Count > 0, 60));
        AppEnv.LoginBot = false;
        UnityEngine.EngineHost.RunFor(3f);
    }

    /// <summary>
    /// No tutorial or guide running, as in a fresh process: a test before may have left one.
    /// </summary>
    static void NoTutorial()
    {
        AppEnv.IsFTE = AppEnv.IsTriggerFTE = AppEnv.IsFTEFakeFode = false;
    }

    /// <summary>
    /// App and its managers as the start makes them (the status manager first, as it makes an event
    /// manager the frames update), with the GUIMgr prefab published as App.GUIMgr.
    /// </summary>
    public static GUIMgr StartGUI(string persistent)
    {
        UnityEngine.EngineHost.Configure(DataFolder(), persistent);
        NoTutorial();
        _ = GStatusMgr.Instant;
        App.EventMgr = new EventKit.EventMgr();
        CloseAppDumpers();
        App.Init();
        App.ResMgr = GameObjectMgr.CreateComponent<ResMgr>("ResMgr", App.MainGo.transform);
        App.ResMgr.InitResources();
        UnityEngine.GameObject go = UnityEngine.Object.Instantiate(App.ResMgr.LoadSync<UnityEngine.GameObject>("GUIMgr"));
        UnityEngine.Object.DontDestroyOnLoad(go);
        App.GUIMgr = go.GetComponent<GUIMgr>();
        return App.GUIMgr;
    }

    /// <summary>
    /// A tap on the object, and half a second of frames for what it sets off.
    /// </summary>
    public static void Tap(UnityEngine.GameObject go)
    {
        UnityEngine.EngineHost.Tap(go);
        UnityEngine.EngineHost.RunFor(0.5f);
    }

    /// <summary>
    /// The component T of the dialog of that id, once it is open (null if it is not open within
    /// five seconds).
    /// </summary>
    public static T Dialog<T>(GUIDialogId id) where T : UnityEngine.Component
    {
        NetTests.RunUntil(() => App.GUIMgr.GetDialog(id) != null && App.GUIMgr.GetDialog(id).dialog != null, 5);
        GUIMgr.GUIDialogItem item = App.GUIMgr.GetDialog(id);
        return item == null ? null : item.dialog.GetComponent<T>();
    }

    /// <summary>
    /// The object is the guide trigger of that name, whose hollow a guide can place (the rect needs
    /// its collider).
    /// </summary>
    public static void AssertTrigger(string name, UnityEngine.Component target)
    {
        FTETrigger trigger = target.GetComponent<FTETrigger>();
        Assert.Equal(name, trigger.triggerName);
        trigger.GetScreenRect();
    }

    /// <summary>
    /// The one request refused since the last look is the one error the client logs, taken off
    /// the errors the test class heard.
    /// </summary>
    public static void Refused(System.Collections.Generic.List<string> errors, common.RequestId request)
    {
        Assert.True(NetTests.RunUntil(() => errors.Count > 0, 5));
        Assert.Single(errors, e => e.Contains("Request error " + request));
        errors.Clear();
    }
}

/// <summary>
/// The errors and exceptions the game logs from its making to its disposal.
/// </summary>
class LoggedErrors : IDisposable
{
    public readonly System.Collections.Generic.List<string> errors = new System.Collections.Generic.List<string>();

    public LoggedErrors()
    {
        UnityEngine.Application.logMessageReceived += OnLog;
    }

    private void OnLog(string condition, string stackTrace, UnityEngine.LogType type)
    {
        if (type != UnityEngine.LogType.Log && type != UnityEngine.LogType.Warning)
            errors.Add(type + ": " + condition + "\n" + stackTrace);
    }

    public void Dispose()
    {
        UnityEngine.Application.logMessageReceived -= OnLog;
    }
}
