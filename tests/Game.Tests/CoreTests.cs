using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using NewFileSystem;
using proto_structs;
using UnityEngine;
using Xunit;

/// <summary>
/// CoreTests is an event listener only so that a test can register itself for HeartBeat events and
/// count them in mHeartBeats.
/// </summary>
public class CoreTests : IDisposable, EventKit.IEventListener
{
    // A folder of this run's own: other test runs on the machine use the same temp folder.
    static readonly string sRunDir = Path.Combine(Path.GetTempPath(), "core-tests-" + Guid.NewGuid().ToString("N"));

    /// <summary>
    /// Deletes any folder already under this name and makes it again, so a name used twice in one
    /// run still starts out empty.
    /// </summary>
    static string TempFolder(string name)
    {
        string dir = Path.Combine(sRunDir, name);
        if (Directory.Exists(dir))
            Directory.Delete(dir, true);
        Directory.CreateDirectory(dir);
        return dir;
    }

    /// <summary>
    /// xUnit builds a new instance for every test. Each test therefore begins with the engine
    /// pointed at a freshly emptied data and persistent folder, until a test configures its own.
    /// </summary>
    public CoreTests()
    {
        string dir = TempFolder("engine");
        EngineHost.Configure(Path.Combine(dir, "data"), Path.Combine(dir, "persistent"));
    }

    /// <summary>
    /// Set only by StartUpToTheLoginView. Dispose uses it so that only tests that started the game
    /// send the quit message.
    /// </summary>
    bool mStarted;

    // A started game quits as the player host ends it, which closes the log files App.Init opened.
    public void Dispose()
    {
        if (mStarted)
            EngineHost.SendApplicationMessage("OnApplicationQuit", null);
    }

    // Timers

    [Fact]
    public void ADelayedCallRunsOnceWithTheSecondsThatPassed()
    {
        var timers = new TimerManager();
        var calls = new List<float>();
        // A single call, delayed by 1 second, that receives the seconds that passed up to when it
        // fires.
        timers.DelayCallFunc(dt => calls.Add(dt), 1f);

        timers.Tick(0.6f);
        Assert.Empty(calls);
        // This tick takes the total to 1.2 s, past the 1 s delay, so the call fires with 1.2. The
        // third tick then shows it never fires a second time.
        timers.Tick(0.6f);
        timers.Tick(0.6f);

        Assert.Equal(new[] { 1.2f }, calls.ToArray(), new FloatComparer());
    }

    [Fact]
    public void ARepeatingTimerBeginsAtOnceTicksEachIntervalAndEndsAfterItsTotalTime()
    {
        var timers = new TimerManager();
        var log = new List<string>();
        // Ticks every 1 s over 3 s in all. The begin callback runs inside RepeatCallFunc itself,
        // before any Tick.
        timers.RepeatCallFunc(dt => log.Add("tick"), 1f, 3f, () => log.Add("begin"), () => log.Add("end"));
        Assert.Equal(new[] { "begin" }, log);

        // Eight ticks of 0.5 s make 4 s of time. Ticks land at 1, 2 and 3 s and the end callback
        // follows them, so a fourth tick never appears.
        for (int i = 0; i < 8; ++i)
            timers.Tick(0.5f);

        Assert.Equal(new[] { "begin", "tick", "tick", "tick", "end" }, log);
    }

    [Fact]
    public void ADestroyedTimerNeverTicksAgainAndIdsStayApart()
    {
        var timers = new TimerManager();
        int ticks = 0;
        // Given only a callback, the timer runs on every Tick, which is why the first 0.1 s tick
        // counts once.
        int every = timers.RepeatCallFunc(dt => ++ticks);
        int other = timers.DelayCallFunc(dt => { }, 5f);
        Assert.NotEqual(every, other);

        timers.Tick(0.1f);
        timers.DestroyTimer(every);
        // Destroying an id that was never handed out must neither throw nor disturb the other
        // timers.
        timers.DestroyTimer(-1);
        timers.Tick(0.1f);

        Assert.Equal(1, ticks);
    }

    // Tasks

    [Fact]
    public void ATaskWaitEndsOnceItsSecondsOfGameTimeHavePassed()
    {
        // TaskMgr runs its coroutines on engine frames, so the wait only moves forward through
        // EngineHost.RunFor.
        var taskMgr = new GameObject("TaskMgr").AddComponent<TaskMgr>();
        bool done = false;
        taskMgr.Exec(WaitThen(0.5f, () => done = true));

        EngineHost.RunFor(0.4f);
        Assert.False(done);
        // After this call 0.6 s of game time has passed in all, past the 0.5 s wait. After the
        // first call it was 0.4 s, short of it.
        EngineHost.RunFor(0.2f);

        Assert.True(done);
    }

    static IEnumerator WaitThen(float seconds, Action then)
    {
        yield return Task.Wait(seconds);
        then();
    }

    [Fact]
    public void ActionsHandedFromAnotherThreadRunOnTheMainThreadInTheirOrder()
    {
        var taskMgr = new GameObject("TaskMgr").AddComponent<TaskMgr>();
        int mainThread = Thread.CurrentThread.ManagedThreadId;
        var runs = new List<Tupple<int, int>>();
        var worker = new Thread(() =>
        {
            for (int i = 0; i < 3; ++i)
            {
                int n = i;
                taskMgr.AddMainThreadTasks(() => runs.Add(new Tupple<int, int>(n, Thread.CurrentThread.ManagedThreadId)));
            }
        });
        // The worker is joined before any frame runs. All three actions are queued by then, but
        // none has run yet.
        worker.Start();
        worker.Join();
        Assert.Empty(runs);

        // One frame drains the queue on the test thread, which is the thread recorded in
        // mainThread.
        EngineHost.RunFrame();

        Assert.Equal(new[] { 0, 1, 2 }, runs.ConvertAll(r => r.Item1).ToArray());
        Assert.All(runs, r => Assert.Equal(mainThread, r.Item2));
    }

    [Fact]
    public void ClearAllTasksStopsTheRunningTasksAndDropsTheActionsNotYetRun()
    {
        var taskMgr = new GameObject("TaskMgr").AddComponent<TaskMgr>();
        int steps = 0;
        bool ran = false;
        taskMgr.Exec(CountFrames(() => ++steps));
        // One frame lets the endless coroutine step at least once. before records how far it got.
        EngineHost.RunFrame();
        int before = steps;
        taskMgr.AddMainThreadTasks(() => ran = true);

        taskMgr.ClearAllTasks();
        // After ClearAllTasks, 0.2 s of frames may neither step the coroutine nor run the queued
        // action.
        EngineHost.RunFor(0.2f);

        Assert.Equal(before, steps);
        Assert.False(ran);
    }

    static IEnumerator CountFrames(Action step)
    {
        while (true)
        {
            step();
            yield return null;
        }
    }

    [Fact]
    public void RecursionRunsANestedCoroutineInPlaceAndPassesOtherValuesOn()
    {
        var seen = new List<object>();
        // Recursion is stepped by hand. The enumerator that Outer yields is expanded in place into
        // 1 and 2, and the plain value 3 is passed on unchanged.
        IEnumerator flat = Task.Recursion(Outer());
        while (flat.MoveNext())
            seen.Add(flat.Current);

        Assert.Equal(new object[] { 1, 2, 3 }, seen.ToArray());
    }

    static IEnumerator Outer()
    {
        yield return Inner();
        yield return 3;
    }

    static IEnumerator Inner()
    {
        yield return 1;
        yield return 2;
    }

    [Fact]
    public void AnUploadNothingAnswersEndsFailedWithItsErrorAndNoResponse()
    {
        // Binding to port 0 gets a free port from the system. The listener is stopped at once, so
        // nothing is listening on that port when the upload connects.
        var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        listener.Start();
        int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        bool answered = false;
        var upload = new HttpWebUploadFormTask("http://127.0.0.1:" + port + "/get_server",
            new Dictionary<string, string> { { "version", "1" } }, bytes => answered = true);

        IEnumerator run = upload.Exec();
        // Exec is stepped by hand, sleeping between steps, until the request gives up.
        while (run.MoveNext())
            Thread.Sleep(10);

        Assert.Equal(TaskState.FAIL, upload.State);
        Assert.NotEqual(string.Empty, upload.Error);
        Assert.False(answered);
    }

    // Texts

    [Fact]
    public void TheLoginTextsComeFromTheLocaleFileInTheDataFolder()
    {
        EngineHost.Configure(TestSupport.DataFolder(), TempFolder("persistent"));
        // Clears texts that earlier tests loaded, so the lookup can only come from the locale
        // loaded here.
        DI18n.Clear();

        DI18n.Load(Locale.EN);

        Assert.Equal("Connecting to the server", DI18n.T("loading.progress_3"));
    }

    [Fact]
    public void ATextHasItsPartsReplacedAndAMissingKeyShowsTheKey()
    {
        string data = TempFolder("locale");
        Directory.CreateDirectory(Path.Combine(data, "Locale"));
        // A one-key FR locale in which %{name} appears twice, to show that every occurrence is
        // replaced.
        File.WriteAllText(Path.Combine(data, "Locale", "FR.json"), "{\"toaster.item_buy\": \"%{count} x %{name}, %{name}\"}");
        EngineHost.Configure(data, TempFolder("persistent"));
        DI18n.Clear();
        DI18n.Load(Locale.FR);

        var replaces = DI18n.GetCachedReplaceDic();
        replaces.Add("name", "Sword");
        replaces.Add("count", 2);
        string text = DI18n.T("toaster.item_buy", replaces);
        string missing;

        Assert.Equal("2 x Sword, Sword", text);
        Assert.Equal("no.such.key", DI18n.T("no.such.key"));
        Assert.False(DI18n.Lookup("no.such.key", out missing));
        // The shared replace dictionary is empty again after T has used it, so the next caller
        // starts with no leftover parts.
        Assert.Empty(DI18n.GetCachedReplaceDic());
    }

    // Utils

    [Fact]
    public void TheCacheForgetsTheEntryUsedLongestAgo()
    {
        // Capacity 2. Fetching "a" makes it the most recently used entry, so filling "c" evicts
        // "b" rather than "a".
        var cache = new Utils.LatestifyCache<string, object>(2);
        cache.Fill("a", 1);
        cache.Fill("b", 2);
        Assert.Equal(1, cache.Fetch("a"));

        cache.Fill("c", 3);

        Assert.Null(cache.Fetch("b"));
        Assert.Equal(1, cache.Fetch("a"));
        Assert.Equal(3, cache.Fetch("c"));
    }

    [Fact]
    public void ServerAddressesSplitIntoHostAndPort()
    {
        string ip;
        int port;
        Utils.HandleResponseAddressFormat("127.0.0.1:1901", out ip, out port);
        Assert.Equal(("127.0.0.1", 1901), (ip, port));

        // A bracketed IPv6 host loses its brackets. An address with no port gives port 0.
        Utils.HandleResponseAddressFormat("[::1]:8080", out ip, out port);
        Assert.Equal(("::1", 8080), (ip, port));

        Utils.HandleResponseAddressFormat("login.example", out ip, out port);
        Assert.Equal(("login.example", 0), (ip, port));
    }

    [Fact]
    public void ATypedAddressIsWrittenInStandardNotation()
    {
        // Surrounding spaces and leading zeros of each octet are removed. A name, or an octet
        // above 255, comes back as given.
        Assert.Equal("127.0.0.1", Utils.GetIpAddressStandardNotation(" 127.000.000.001 "));
        Assert.Equal("login.example", Utils.GetIpAddressStandardNotation("login.example"));
        Assert.Equal("300.1.1.1", Utils.GetIpAddressStandardNotation("300.1.1.1"));
    }

    [Fact]
    public void MD5IsLowerCaseHexOfTheUtf8Bytes()
    {
        Assert.Equal("d41d8cd98f00b204e9800998ecf8427e", Utils.MD5(string.Empty));
        // The string overload must hash the same bytes as the UTF-8 encoding of "é".
        Assert.Equal(Utils.MD5(new byte[] { 0xC3, 0xA9 }), Utils.MD5("é"));
    }

    [Fact]
    public void CollectionHelpersKeepOrderAndDropWhatMatches()
    {
        var list = new List<Tupple<int, string>> { new Tupple<int, string>(2, "a"), new Tupple<int, string>(1, "b"), new Tupple<int, string>(2, "c") };
        // Keys 2, 1, 2 sort to 1, 2, 2. The two 2s keep their order "a" then "c", which gives
        // "bac".
        Utils.StableSort(list, (x, y) => x.Item1.CompareTo(y.Item1));
        Assert.Equal("bac", string.Concat(list.ConvertAll(t => t.Item2)));

        var dict = new Dictionary<string, int> { { "a", 1 }, { "b", 2 }, { "c", 3 } };
        Utils.RemoveAll(dict, v => v % 2 == 1);
        Assert.Equal(new[] { "b" }, new List<string>(dict.Keys).ToArray());

        // Returns the items of the first list that have no match in the second.
        var missing = Utils.ComplementList(new List<int> { 1, 2, 3 }, new List<int> { 2 }, (x, y) => x == y);
        Assert.Equal(new[] { 1, 3 }, missing.ToArray());
    }

    [Fact]
    public void ColoursGoToAndFromTextPrefixes()
    {
        // Eight hex digits, read as colour plus alpha. The NGUI prefix keeps all eight digits,
        // while the HTML form drops the alpha.
        Color color = Utils.ParseColorStr("FF800040");

        Assert.Equal("[FF800040]", Utils.Color2NGUIPrefix(color));
        Assert.Equal("[FF8000]", Utils.ToHtmlColor(color));
        Assert.Equal(Color.white, Utils.ParseColorStr("not a colour"));
    }

    // Pools and resources

    [Fact]
    public void APooledObjectIsReusedUnderItsKeyAndParkedHidden()
    {
        var root = new GameObject("GoPoolRoot");
        // The pool's root is inactive, so objects parked under it are inactive in the hierarchy.
        root.SetActive(false);
        var pool = new GameObjectPool(root);
        var prefab = new GameObject("DropItem");

        GameObject first = pool.SpawnGo(prefab);
        // The recycle key is the spawned object's name, which the count under "DropItem" shows is
        // the prefab's name.
        pool.RecycleGo(first.name, first);
        Assert.Equal(1, pool.GetGoCount("DropItem"));
        Assert.False(first.activeInHierarchy);

        Assert.Same(first, pool.SpawnGo(prefab));
        Assert.Equal(0, pool.GetGoCount("DropItem"));
        Assert.True(first.activeInHierarchy);
        // The one parked object was handed out again, so nothing is left to withdraw.
        Assert.Null(pool.WithdrawGo("DropItem"));
    }

    [Fact]
    public void AnAsyncLoadAnswersBeforeItReturnsAsTheCallersUseTheAssetOnTheNextLine()
    {
        var resMgr = new GameObject("ResMgr").AddComponent<ResMgr>();
        var owner = new GameObject("Owner").AddComponent<TaskMgr>();
        GameObject loaded = null;
        // The callback must run before LoadAsync returns. The second load must give back the same
        // object.
        resMgr.LoadAsync<GameObject>(owner, "LoadingMask", go => loaded = go);
        Assert.NotNull(loaded);
        GameObject kept = null;
        resMgr.LoadAsync<GameObject>(owner, "LoadingMask", go => kept = go);
        Assert.Same(loaded, kept);
    }

    // File lists

    [Fact]
    public void AFileListReadsBackAsWrittenAndABadLineIsNamed()
    {
        var list = new Dictionary<string, FileDetailInfo>
        {
            { "bgm", new FileDetailInfo { fileName = "bgm", filePath = "audio/bgm.ogg", fileMd5 = "abc", fileLength = 12 } },
        };
        FileListUtils.FileListParseError error;

        var read = FileListUtils.StringToFileList(FileListUtils.FileListToString(list), out error);
        Assert.Equal(FileListUtils.FileListParseError.Null, error);
        Assert.Equal("audio/bgm.ogg", read["bgm"].filePath);
        Assert.Equal(12, read["bgm"].fileLength);

        // A line that does not parse is reported through the error code, not by an exception.
        FileListUtils.StringToFileList("bgm,audio/bgm.ogg,abc,twelve\n", out error);
        Assert.Equal(FileListUtils.FileListParseError.WrongLength, error);
    }

    // Start and the status machine

    // Boots as the player host does: a fresh status machine (status 0), the real data, the boot
    // object carrying Startup, frames until the login view is up.
    void StartUpToTheLoginView([System.Runtime.CompilerServices.CallerMemberName] string test = "")
    {
        mStarted = true;
        // A folder per test: App names its log pipes by the second, and a pipe of the previous
        // start under the same name may not have drained yet.
        TestSupport.StartGame(TempFolder("start-" + test));
        // The start counts as done once the GUI manager exists and a LoginView sits under its UI
        // container.
        Assert.True(RunFramesUntil(() => App.GUIMgr != null && App.GUIMgr.uiContainer.GetComponentInChildren<LoginView>() != null));
    }

    // The start and the load copy and read files on worker threads: frames run until done or 20 s
    // of real time have passed.
    static bool RunFramesUntil(Func<bool> done)
    {
        // Measured in real time, because worker threads go on while no frames run.
        var clock = System.Diagnostics.Stopwatch.StartNew();
        bool up = false;
        while (!up && clock.Elapsed.TotalSeconds < 20)
        {
            // Each call runs frames over at most 0.1 s of game time and reports whether done has
            // become true. The Sleep hands real time to the worker threads.
            up = EngineHost.RunUntil(done, 0.1f);
            System.Threading.Thread.Sleep(1);
        }
        return up;
    }

    [Fact]
    public void TheBootObjectStartsTheGameUpToTheLoginViewAndASecondOneChangesNothing()
    {
        StartUpToTheLoginView();
        Assert.Equal(GStatusId.StartUp, GStatusMgr.Instant.CurrentStatus);
        Assert.NotNull(App.ProxyMgr);
        Assert.NotNull(App.SocketMgr);
        Assert.NotNull(App.ResMgr);

        ProxyMgr proxies = App.ProxyMgr;
        // A second boot object must leave the existing managers and the status as they were.
        new GameObject("Startup", typeof(Startup));
        EngineHost.RunFrame();
        Assert.Same(proxies, App.ProxyMgr);
        Assert.Equal(GStatusId.StartUp, GStatusMgr.Instant.CurrentStatus);
    }

    int mHeartBeats;

    /// <summary>
    /// Counts every event delivered. Only HeartBeat is registered, so the count is the number of
    /// beats.
    /// </summary>
    public void OnEvent(EventId eventId, object param)
    {
        ++mHeartBeats;
    }

    [Fact]
    public void OnceStartedTheGameBeatsEverySecond()
    {
        StartUpToTheLoginView();
        App.EventMgr.Register(EventId.HeartBeat, this);

        // 3.05 s lets the third beat, at 3 s, fall inside the run with a little margin, and no
        // fourth beat can come.
        EngineHost.RunFor(3.05f);

        Assert.Equal(3, mHeartBeats);
    }

    [Fact]
    public void TheLoadsEndStartsTheActivityProxiesBeforeTheLogin()
    {
        StartUpToTheLoginView();
        // The parameter table the map reads as the load ends, as the download would have brought it.
        TestSupport.UnloadTable(typeof(GDSKit.parameter));
        // Loads the parameter table straight from its CSV in place of the download.
        GDSKit.parameter.Initialize(GDSKit.CSVParser.Parse(File.ReadAllText(Path.Combine(TestSupport.DataFolder(), "gds", "parameter.csv"))).data);

        GStatusMgr.Instant.EnterStatus(GStatusId.Load);
        Assert.True(RunFramesUntil(() => GStatusMgr.Instant.CurrentStatus == GStatusId.Login));
        // The reward reaches the count only if the activity login proxy was already listening once
        // the Login status was reached.
        App.SocketMgr.FakeDispatch(common.ResponseId.ACC_REWARDS, new RpAccRewards { rewards = { new Reward() } });

        Assert.Equal(1, App.ProxyMgr.ActivityLoginProxy.GetRewardCount());
    }

    class FloatComparer : IEqualityComparer<float>
    {
        /// <summary>
        /// A tolerance of 1e-4 absorbs float rounding in summed tick times such as 0.6 + 0.6.
        /// </summary>
        public bool Equals(float x, float y) { return Math.Abs(x - y) < 1e-4f; }
        /// <summary>
        /// Every float hashes to 0. Values that Equals treats as equal may still differ, so they
        /// must share a hash.
        /// </summary>
        public int GetHashCode(float f) { return 0; }
    }
}
