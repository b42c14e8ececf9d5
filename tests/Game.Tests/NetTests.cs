using System;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using common;
using NetKit;
using proto_structs;
using UnityEngine;
using Xunit;

public class NetTests : IDisposable
{
    private readonly GameServer.GameServer mServer = new GameServer.GameServer();
    private readonly List<KeyValuePair<EventId, object>> mPosted = new List<KeyValuePair<EventId, object>>();
    private readonly SocketMgr mSocketMgr;
    private readonly string mDir;

    public NetTests()
    {
        // A folder of this run's own: other test runs on the machine use the same temp folder.
        mDir = Directory.CreateTempSubdirectory("net-tests-").FullName;
        EngineHost.Configure(Path.Combine(mDir, "data"), Path.Combine(mDir, "persistent"));
        App.EventMgr = new EventKit.EventMgr();
        App.EventMgr.PostHandler += (id, param) => mPosted.Add(new KeyValuePair<EventId, object>(id, param));
        mSocketMgr = new GameObject("SocketMgr").AddComponent<SocketMgr>();
        mSocketMgr.Init();
        RsaProvider.Init();
        mServer.Start(0);
    }

    public void Dispose()
    {
        mSocketMgr.Close();
        mServer.Stop();
        Directory.Delete(mDir, true);
    }

    /// <summary>
    /// Runs frames until done, giving the socket threads real time between them.
    /// </summary>
    internal static bool RunUntil(Func<bool> done, double seconds = 10)
    {
        Stopwatch clock = Stopwatch.StartNew();
        while (!done())
        {
            if (clock.Elapsed.TotalSeconds > seconds)
            {
                return false;
            }
            EngineHost.RunFrame();
            Thread.Sleep(2);
        }
        return true;
    }

    private bool WasPosted(EventId id)
    {
        return mPosted.Exists(pair => pair.Key == id);
    }

    private void Connect()
    {
        mSocketMgr.Connect("127.0.0.1", mServer.Port);
        Assert.True(RunUntil(() => WasPosted(EventId.ConnectSuccess)));
    }

    [Fact]
    public void RouterHandsAMessageToEachListenerOfItsIdEvenAfterOneThrows()
    {
        var router = new SocketRouter();
        var received = new List<object>();
        Action<object> throwing = data => { throw new InvalidOperationException("listener fails"); };
        Action<object> keeping = data => received.Add(data);
        router.AddListener(ResponseId.PLAYER, throwing);
        router.AddListener(ResponseId.PLAYER, keeping);
        router.AddListener(ResponseId.CITY, data => received.Add("city"));
        var player = new RpPlayer();

        router.DealWithSocketData(new ReceiveMsg { data = new SocketData { handleId = (int)ResponseId.PLAYER, deserialized_data = player } });
        router.RmListener(ResponseId.PLAYER, keeping);
        router.DealWithSocketData(new ReceiveMsg { data = new SocketData { handleId = (int)ResponseId.PLAYER, deserialized_data = player } });

        Assert.Equal(new object[] { player }, received);
    }

    [Fact]
    public void RandomKeyRoundTripsThroughTheFramingAndOnlyThisClientCanReadIt()
    {
        Connect();
        RpRandomKey key = null;
        bool completed = false;
        mSocketMgr.AddListener(ResponseId.CLIENT_RANDOM_KEY, rp => key = (RpRandomKey)rp);

        RqRandomKey rq = RequestVO.Create<RqRandomKey>();
        rq.publicKey = RsaProvider.PublicKey;
        mSocketMgr.SendProto(RequestId.H_GET_CLIENT_RANDOM_KEY, rq.rqData.seqNum, rq, true, () => completed = key != null);

        Assert.True(RunUntil(() => completed));
        Assert.Matches("^[0-9A-F]{32}$", Encoding.UTF8.GetString(RsaProvider.Decrypt(key.encryptedKey)));
        Assert.Contains(new KeyValuePair<EventId, object>(EventId.SocketRequest, RequestId.H_GET_CLIENT_RANDOM_KEY), mPosted);
    }

    [Fact]
    public void DeviceRegistrationWithoutTheRandomKeyFailsTheRequestAndPostsTheError()
    {
        Connect();
        bool failed = false, succeeded = false;
        RqDeviceReg rq = RequestVO.Create<RqDeviceReg>();
        rq.mobileId = "device";
        rq.randomKey = "guessed";

        mSocketMgr.SendProto(RequestId.H_DEVICE_REG, rq.rqData.seqNum, rq, true, () => succeeded = true, () => failed = true);

        Assert.True(RunUntil(() => failed));
        Assert.False(succeeded);
        RpError error = (RpError)mPosted.Find(pair => pair.Key == EventId.RpErrorReceived).Value;
        Assert.Equal(ErrorId.E_FALIED_AUTH_MIDDLEWARE, (ErrorId)error.errorId);
    }

    [Fact]
    public void ConnectingWhereNothingListensPostsConnectFailed()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int closedPort = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();

        mSocketMgr.Connect("127.0.0.1", closedPort);

        Assert.True(RunUntil(() => WasPosted(EventId.ConnectFailed)));
        Assert.False(WasPosted(EventId.ConnectSuccess));
    }

    [Fact]
    public void ServerClosingTheConnectionPostsConnectionLostWithTheReason()
    {
        Connect();

        mServer.Stop();

        Assert.True(RunUntil(() => WasPosted(EventId.ConnectionLost)));
        var reason = (Tupple<SocketReason, string>)mPosted.Find(pair => pair.Key == EventId.ConnectionLost).Value;
        Assert.Equal(SocketReason.ServerCloseSocket, reason.Item1);
        Assert.Equal(SocketConnectionState.Interrupt, mSocketMgr.State);
    }

    [Fact]
    public void ClosingFromThisSideReportsTheLossOnTheNextFrameUnlessConnectedAgain()
    {
        Connect();

        mSocketMgr.Close();
        Assert.False(WasPosted(EventId.ConnectionLost));
        EngineHost.RunFrame();

        var reason = (Tupple<SocketReason, string>)mPosted.Find(pair => pair.Key == EventId.ConnectionLost).Value;
        Assert.Equal(SocketReason.ClientClose, reason.Item1);
        mPosted.Clear();
        Connect();
        mSocketMgr.Close();
        mSocketMgr.Connect("127.0.0.1", mServer.Port);
        Assert.True(RunUntil(() => WasPosted(EventId.ConnectSuccess)));
        Assert.False(WasPosted(EventId.ConnectionLost));
    }

    [Fact]
    public void WhileTheTutorialPlaysOfflineARequestWaitsForTheFakedAnswer()
    {
        AppEnv.IsFTEFakeFode = true;
        try
        {
            bool completed = false;
            RqData rq = RequestVO.CreateEmpty();
            mSocketMgr.SendProto(RequestId.H_GET_REALM_LIST, rq.seqNum, rq, true, () => completed = true);
            EngineHost.RunFor(20f);

            Assert.False(completed);
            Assert.False(WasPosted(EventId.Timeout));
            Assert.Contains(new KeyValuePair<EventId, object>(EventId.SocketRequest, RequestId.H_GET_REALM_LIST), mPosted);
            // The faked answer comes on a later frame, as a real one does.
            mSocketMgr.FakeReceivedAllRCs();
            Assert.False(completed);
            EngineHost.RunFrame();
            Assert.True(completed);
        }
        finally
        {
            AppEnv.IsFTEFakeFode = false;
        }
    }

    [Fact]
    public void MaskedRequestWithoutAnAnswerFailsAndPostsTimeout()
    {
        var silent = new TcpListener(IPAddress.Loopback, 0);
        silent.Start();
        try
        {
            mSocketMgr.Connect("127.0.0.1", ((IPEndPoint)silent.LocalEndpoint).Port);
            Assert.True(RunUntil(() => WasPosted(EventId.ConnectSuccess)));
            bool failed = false;
            RqData rq = RequestVO.CreateEmpty();
            mSocketMgr.SendProto(RequestId.H_GET_REALM_LIST, rq.seqNum, rq, true, null, () => failed = true);

            EngineHost.RunFor(14f);
            Assert.False(failed);
            EngineHost.RunFor(2f);

            Assert.True(failed);
            Assert.True(WasPosted(EventId.Timeout));
        }
        finally
        {
            silent.Stop();
        }
    }
}

/// <summary>
/// Starts the game once, from its Startup script, against a server stand-in on a free loopback
/// port that the GAME_SERVER setting points the client at.
/// </summary>
public class GameAgainstServerFixture : IDisposable
{
    public readonly GameServer.GameServer Server = new GameServer.GameServer();
    public const string DEVICE_ID = "net-tests-device";
    public readonly GameServer.PlayerState Player;

    /// <summary>
    /// Where the start got to, taken before any test enters the login again: the status, the
    /// scene, the buildings the city shows and whether the main chrome is up, the device and
    /// player the login went in with, and the errors and exceptions logged from the boot through
    /// the login into the city and its first seconds of play.
    /// </summary>
    public readonly GStatusId Status;
    public readonly SceneId Scene;
    public readonly List<uint> BuildingsShown = new List<uint>();
    public readonly bool MainChromeUp;
    public readonly string LoggedInMobileId;
    public readonly string LoggedInPlayerId;
    public readonly List<string> Errors = new List<string>();

    public GameAgainstServerFixture()
    {
        Server.Start(0);
        Environment.SetEnvironmentVariable(ApplicationProxy.SERVER_SETTING, "127.0.0.1:" + Server.Port);
        // A folder of this run's own, left to the game's log writer at the end.
        string persistent = Directory.CreateTempSubdirectory("net-tests-game-").FullName;
        // The device has played before and has a player on the realm, so the login takes the log-in path.
        Player = OtherDevice.Play(Server, DEVICE_ID);
        AppEnv.LoginBot = true;
        Application.LogCallback log = (condition, stackTrace, type) =>
        {
            if (type != LogType.Log && type != LogType.Warning)
                Errors.Add(type + ": " + condition + "\n" + stackTrace);
        };
        TestSupport.StartGame(persistent, log);
        PlayerPrefs.SetString("EmptyPlatformDeviceId", DEVICE_ID);
        NetTests.RunUntil(() => GStatusMgr.Instant.CurrentStatus == GStatusId.Playing && CityView.Current != null
            && CityView.Current.buildingManager != null && CityView.Current.buildingManager.BuildingGameObjects.Count > 0, 120);
        AppEnv.LoginBot = false;
        EngineHost.RunFor(5f);
        Application.logMessageReceived -= log;
        Status = GStatusMgr.Instant.CurrentStatus;
        Scene = App.SceneMgr.CurrentSceneId;
        if (CityView.Current != null && CityView.Current.buildingManager != null)
            foreach (CityBuilding building in CityView.Current.buildingManager.BuildingGameObjects)
                BuildingsShown.Add(building.building.slot);
        MainChromeUp = App.GUIMgr.MainChrome != null;
        LoggedInMobileId = App.ProxyMgr.ApplicationProxy.mobileId;
        LoggedInPlayerId = App.ProxyMgr.PlayerProxy.player != null && App.ProxyMgr.LoginProxy.LoginSuccessful ? App.ProxyMgr.PlayerProxy.player.id : null;
    }

    public void Dispose()
    {
        // The session ends as the player's quit ends it, so a later App.Init opens its log pipes anew.
        App.OnApplicationQuit();
        Server.Stop();
        Environment.SetEnvironmentVariable(ApplicationProxy.SERVER_SETTING, null);
    }
}

public class LoginTests : IClassFixture<GameAgainstServerFixture>
{
    private readonly GameAgainstServerFixture mGame;

    public LoginTests(GameAgainstServerFixture game)
    {
        mGame = game;
    }

    [Fact]
    public void StartGoesThroughDownloadLoadAndLoginIntoPlaying()
    {
        Assert.Equal(GStatusId.Playing, mGame.Status);
        Assert.Equal(SceneId.scn_city, mGame.Scene);
        foreach (var building in mGame.Player.buildings.buildingList)
            Assert.Contains(building.slot, mGame.BuildingsShown);
        // The static buildings stand beside them: the troop flag, the metal smith.
        Assert.Contains(102u, mGame.BuildingsShown);
        Assert.Contains(112u, mGame.BuildingsShown);
        Assert.True(mGame.MainChromeUp);
        Assert.Equal(GameAgainstServerFixture.DEVICE_ID, mGame.LoggedInMobileId);
        Assert.Equal(mGame.Player.player.id, mGame.LoggedInPlayerId);
        Assert.Empty(mGame.Errors);
    }

    /// <summary>
    /// Enters the login again and runs it to the default realm dialog, where it waits for a tap.
    /// </summary>
    private void LoginToTheRealmDialog()
    {
        GStatusMgr.Instant.EnterStatus(GStatusId.Login);
        Assert.True(NetTests.RunUntil(() => App.GUIMgr.GetDialog(GUIDialogId.DefaultRealm) != null, 30));
    }

    [Fact]
    public void LoginShowsTheErrorConfirmWhenTheServerCannotBeReached()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int closedPort = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        ApplicationProxy app = App.ProxyMgr.ApplicationProxy;
        ApplicationProxy.GetServerResponseVO reachable = app.getserverResponseVO;
        app.getserverResponseVO = new ApplicationProxy.GetServerResponseVO
        {
            status = true,
            servers = new List<ApplicationProxy.ServerAddressInfo> { new ApplicationProxy.ServerAddressInfo { login_addr = "127.0.0.1:" + closedPort } },
        };
        app.ChooseOneServer();
        try
        {
            GStatusMgr.Instant.EnterStatus(GStatusId.Login);

            Assert.True(NetTests.RunUntil(() => App.GUIMgr.GetDialog(GUIDialogId.Confirmation) != null, 30));
            Assert.False(App.ProxyMgr.LoginProxy.LoginSuccessful);
            Assert.Equal(GStatusId.Login, GStatusMgr.Instant.CurrentStatus);
        }
        finally
        {
            App.GUIMgr.CloseDialog(GUIDialogId.Confirmation);
            app.getserverResponseVO = reachable;
            app.ChooseOneServer();
        }
    }

    [Fact]
    public void LoginShowsTheErrorConfirmWhenTheConnectionIsLost()
    {
        LoginToTheRealmDialog();

        int port = mGame.Server.Port;
        mGame.Server.Stop();
        try
        {
            Assert.True(NetTests.RunUntil(() => App.GUIMgr.GetDialog(GUIDialogId.Confirmation) != null, 30));
            Assert.Equal(SocketConnectionState.Interrupt, App.SocketMgr.State);
        }
        finally
        {
            App.GUIMgr.CloseDialog(GUIDialogId.Confirmation);
            mGame.Server.Start(port);
        }
    }

    [Fact]
    public void AGuidesOverlayHasTheChromesMenusMarkTheirTriggers()
    {
        App.GUIMgr.CreateFTE();
        try
        {
            Assert.NotNull(SingleInstanceComponent<FTEMask>.Get().GetTrigger("mainChromePaymentMenu"));
            Assert.NotNull(SingleInstanceComponent<FTEMask>.Get().GetTrigger("mainChromePlayerInfoView"));
        }
        finally
        {
            App.GUIMgr.DestroyFTE();
        }
    }

    [Fact]
    public void TheGameLevelScreenPostedAgainShowsItsOneCopyAndHidesOnItsEvent()
    {
        try
        {
            App.EventMgr.PostLuaEvent("showGameLevelLayout");
            App.EventMgr.PostLuaEvent("hideGameLevelLayout");
            Transform layout = App.GUIMgr.uiRoot.transform.Find("GameLevelLayout(Clone)");
            Assert.False(layout.gameObject.activeSelf);
            App.EventMgr.PostLuaEvent("showGameLevelLayout");

            Assert.True(layout.gameObject.activeSelf);
            int copies = 0;
            foreach (Transform child in App.GUIMgr.uiRoot.transform)
                copies += child.name == "GameLevelLayout(Clone)" ? 1 : 0;
            Assert.Equal(1, copies);
        }
        finally
        {
            App.GUIMgr.CloseLuaLayout("GameLevelLayout");
            EngineHost.RunFrame();
        }
    }

    [Fact]
    public void WhileInTheCityTheServersReconnectAskConnectsAndLogsInAgain()
    {
        GStatusMgr.Instant.EnterStatus(GStatusId.Playing);
        bool relogged = false;
        EventKit.EventMgr.PostDelegate seen = (id, param) => relogged |= id == EventId.ReloginSuccess;
        App.EventMgr.PostHandler += seen;
        try
        {
            App.SocketMgr.FakeDispatch(ResponseId.RECONNECT_SERVER, new RpReconnectServerList());
            Assert.True(AppEnv.Reconnecting);
            Assert.True(NetTests.RunUntil(() => relogged, 30));
            Assert.False(AppEnv.Reconnecting);
            Assert.True(App.ProxyMgr.LoginProxy.LoginSuccessful);
        }
        finally
        {
            App.EventMgr.PostHandler -= seen;
        }
    }

    [Fact]
    public void RealmValidationFailureShowsTheNoticeAndItsDismissalAsksForTheRealmsAgain()
    {
        LoginToTheRealmDialog();
        App.GUIMgr.CloseDialog(GUIDialogId.DefaultRealm);
        NetTests.RunUntil(() => App.GUIMgr.GetDialog(GUIDialogId.DefaultRealm) == null, 5);

        App.SocketMgr.FakeDispatch(ResponseId.REALM_VALIDATE_FAILED, new RpRealmValidateFailed());
        Assert.True(NetTests.RunUntil(() => App.GUIMgr.GetDialog(GUIDialogId.Announcement) != null, 10));
        App.EventMgr.Post(EventId.OnAnnounceOkClick, false);

        Assert.True(NetTests.RunUntil(() => App.GUIMgr.GetDialog(GUIDialogId.DefaultRealm) != null, 30));
    }
}

/// <summary>
/// A new device, from the login view through the realm dialog into the tutorial, tapped through as
/// a player taps: the narration and the NPC's speech, the random camp, the hollow the arrow points
/// at, on to the combat centre, whose first game level opens, past its challenge button and the
/// squad dialog's attack button to the level's battle, whose replay plays and ends in the city.
/// </summary>
public class TutorialTests : IDisposable
{
    private GameServer.GameServer mServer = new GameServer.GameServer();
    private readonly List<string> mErrors = new List<string>();

    public TutorialTests()
    {
        mServer.Start(0);
        Environment.SetEnvironmentVariable(ApplicationProxy.SERVER_SETTING, "127.0.0.1:" + mServer.Port);
        TestSupport.StartGame(Directory.CreateTempSubdirectory("net-tests-fte-").FullName);
        PlayerPrefs.SetString("EmptyPlatformDeviceId", "net-tests-new-device");
    }

    private void OnLog(string condition, string stackTrace, LogType type)
    {
        if (type != LogType.Log && type != LogType.Warning)
            mErrors.Add(type + ": " + condition + "\n" + stackTrace);
    }

    public void Dispose()
    {
        Application.logMessageReceived -= OnLog;
        App.OnApplicationQuit();
        mServer.Stop();
        Environment.SetEnvironmentVariable(ApplicationProxy.SERVER_SETTING, null);
        // The tutorial's flags as a fresh process has them, where a run stopped halfway.
        AppEnv.IsFTE = false;
        AppEnv.IsFTEFakeFode = false;
        AppEnv.SuppressHUD = false;
        AppEnv.SceneGestureEnabled = true;
    }

    private const string CONFIRM =
        "GUIMgr(Clone)/dialogContainer/DialogTemplate_FadeInAndOut(Clone)/ConfirmationDialog(Clone)/btnConfirm";

    private static void TapWhenShown(string path)
    {
        GameObject go = null;
        Assert.True(NetTests.RunUntil(() => (go = GameObject.Find(path)) != null, 30));
        // A screen goes on opening for a few frames after its objects are there.
        EngineHost.RunFor(0.2f);
        EngineHost.Tap(go);
    }

    /// <summary>
    /// With the server down, waits for the confirmation the game shows and taps it once a server
    /// started anew, which knows no device, is on its port.
    /// </summary>
    private void ConfirmOnceTheServerIsBack(int port)
    {
        GameObject confirm = null;
        Assert.True(NetTests.RunUntil(() => (confirm = GameObject.Find(CONFIRM)) != null, 30));
        mServer = new GameServer.GameServer();
        mServer.Start(port);
        EngineHost.Tap(confirm);
    }

    /// <summary>
    /// One tap every half second, as a user gives them, on what the tutorial or a guide shows: the
    /// battle's result, what its arrow points at (a trigger, the zombies' gift box, or else the
    /// place its hollow opens), its narration or guide, the camp dialog, or else its mask (a toaster
    /// on it).
    /// </summary>
    private static void TapTheTutorial()
    {
        FTEMask mask = UnityEngine.Object.FindObjectOfType<FTEMask>();
        if (Time.frameCount % 15 != 0 || mask == null)
            return;
        ChooseCampDialog camp = UnityEngine.Object.FindObjectOfType<ChooseCampDialog>();
        BattleResultDialog result = UnityEngine.Object.FindObjectOfType<BattleResultDialog>();
        GameObject box = GameObject.Find("ZombieManagerFTE/giftBox");
        GameObject hollow = mask.hollow.gameObject.activeInHierarchy ? mask.hollow.gameObject : null;
        GameObject pointed = mask.arrow.gameObject.activeInHierarchy ? box ?? PointedAt(mask) ?? hollow : null;
        if (result != null)
            EngineHost.Tap(result.btnOk.gameObject);
        else if (pointed != null)
            EngineHost.Tap(pointed);
        else if (mask.narration.gameObject.activeInHierarchy)
            EngineHost.Tap(mask.narration.gameObject);
        else if (mask.npc.gameObject.activeInHierarchy)
            EngineHost.Tap(mask.npc.gameObject);
        else if (camp != null && !mask.comicsMask.gameObject.activeInHierarchy)
            EngineHost.Tap(camp.btnRandom.gameObject);
        else if (mask.mask.activeInHierarchy)
            EngineHost.Tap(mask.mask);
    }

    /// <summary>
    /// The trigger the running step of the tutorial or a guide waits on a tap of, if any: the one
    /// the arrow points at (the blank prefabs put every trigger at one place, so the step names it).
    /// </summary>
    private static GameObject PointedAt(FTEMask mask)
    {
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        object step = (object)UnityEngine.Object.FindObjectOfType<FTEModule>() ?? typeof(GUIMgr).GetField("_nowFte", Private).GetValue(App.GUIMgr);
        for (object inner = step; inner != null; inner = inner.GetType().GetField("_curStep", Private)?.GetValue(inner))
            step = inner;
        FTETrigger trigger = step is FTEStepUIClick_Trigger || step is FTEGuideDialogClick
            ? mask.GetTrigger((string)step.GetType().GetField("triggerName", Private).GetValue(step)) : null;
        // A button that cannot be pressed takes no tap: the step that waits on any tap takes the
        // hollow's.
        return trigger != null && (trigger.GetComponent<UIButton>() == null || trigger.GetComponent<UIButton>().isEnabled) ? trigger.gameObject : null;
    }

    /// <summary>
    /// From the login view, with the save point chosen, taps through the tutorial to its end and
    /// gives the places it went through (the gift box with the music playing there).
    /// </summary>
    private List<string> TapThroughTheTutorialFrom(string savePoint)
    {
        Application.logMessageReceived -= OnLog;
        Application.logMessageReceived += OnLog;
        mErrors.Clear();
        LoginView login = null;
        Assert.True(NetTests.RunUntil(() => (login = UnityEngine.Object.FindObjectOfType<LoginView>()) != null && login.btnLogin.isEnabled, 30));
        while (login.lblFteSavePoint.text != savePoint)
            EngineHost.Tap(login.btnFteSavePoint.gameObject);
        EngineHost.Tap(login.btnLogin.gameObject);
        TapWhenShown("GUIMgr(Clone)/dialogContainer/DialogTemplate_Empty(Clone)/DefaultRealmDialog(Clone)/btnStart");
        var passed = new List<string>();
        App.EventMgr.PostHandler += (id, param) =>
        {
            if (id == EventId.CityViewInteractiveClickTheSlot || id == EventId.DialogOpened || id == EventId.PickUpZombieGiftBox ||
                id == EventId.FTEGamelevelBattleEnd || id == EventId.FTECreateUserEnd || id == EventId.FTEFinish)
                passed.Add((id + " " + (id == EventId.PickUpZombieGiftBox ? MapJobTests.Music() : param)).Trim());
        };
        Assert.True(NetTests.RunUntil(() =>
        {
            TapTheTutorial();
            return passed.Contains("FTEFinish");
        }, 60), string.Join(", ", passed) + "\n" + string.Join("\n", mErrors));
        EngineHost.RunFor(1f);
        Assert.Empty(mErrors);
        return passed;
    }

    private void AssertInTheCityAsTheCreatedPlayer()
    {
        Assert.Equal(GStatusId.Playing, GStatusMgr.Instant.CurrentStatus);
        Assert.Equal(SceneId.scn_city, App.SceneMgr.CurrentSceneId);
        Assert.Null(UnityEngine.Object.FindObjectOfType<FTEModule>());
        Assert.Equal(Assert.Single(mServer.State.Register(App.ProxyMgr.ApplicationProxy.mobileId, out _).players.Values).player.id,
            App.ProxyMgr.PlayerProxy.player.id);
        // It has what the tutorial did: the two game levels won, quest 1 claimed, its generals
        // each a general of his own.
        Assert.Equal(2u, App.ProxyMgr.PlayerProxy.player.completedChapter);
        Assert.DoesNotContain(App.ProxyMgr.QuestProxy.GetAllQuests(), quest => quest.questId == 1);
        List<General> generals = App.ProxyMgr.GeneralProxy.GeneralList.generalList;
        Assert.Equal(generals.Count, generals.Select(general => general.id).Distinct().Count());
    }

    [Fact]
    public void ANewDeviceTapsThroughTheWholeTutorialIntoTheCityInPlaying()
    {
        // The opening, the camp, the city (its music playing) and its gift box, the first level, the quest, the
        // formation, the farm, the training and the second level, where the user is created.
        Assert.Equal(new List<string> { "DialogOpened ChooseCamp", "PickUpZombieGiftBox bgm_city", "CityViewInteractiveClickTheSlot 113",
            "DialogOpened PVESquadInfo", "DialogOpened BattleResult", "FTEGamelevelBattleEnd", "DialogOpened SquadCenter",
            "CityViewInteractiveClickTheSlot 29", "DialogOpened BuildingDetail", "CityViewInteractiveClickTheSlot 12",
            "CityViewInteractiveClickTheSlot 113", "DialogOpened PVESquadInfo", "DialogOpened BattleResult", "FTECreateUserEnd",
            "FTEGamelevelBattleEnd", "FTEFinish" }, TapThroughTheTutorialFrom("NONE"));
        AssertInTheCityAsTheCreatedPlayer();

        // In the tutorial's session, the border fortress's information opened from its tile on the
        // map goes with the map's chrome once the city is entered, and the city asks for no fortress
        // (the tile asks each 10 s on the map).
        var asked = new List<RequestId>();
        App.EventMgr.PostHandler += (id, param) => { if (id == EventId.SocketRequest) asked.Add((RequestId)param); };
        MapJobTests.EnterMap();
        MapTileStrongholdShell stronghold = null;
        Assert.True(NetTests.RunUntil(() => (stronghold = MapView.Current.GetComponentInChildren<MapTileStrongholdShell>()) != null, 10));
        TestSupport.Tap(stronghold.gameObject);
        Assert.NotNull(App.GUIMgr.MainChrome.GetComponentInChildren<FortressInfoView>());
        MapJobTests.LeaveMap();
        Assert.True(NetTests.RunUntil(() => App.GUIMgr.MainChrome.GetComponentInChildren<FortressInfoView>() == null, 5));
        asked.Clear();
        uint left = App.ProxyMgr.ApplicationProxy.CurrentServerTime;
        Assert.True(NetTests.RunUntil(() => App.ProxyMgr.ApplicationProxy.CurrentServerTime > left + 11, 60));
        Assert.DoesNotContain(RequestId.H_GET_FRONTIER_FORTRESS_WARFARE_INFO, asked);

        // In the settings, the notifications' category opens their page, where the switch of an
        // attack on the city is tapped off.
        GameSettingView settings = OpenTheSettings();
        EngineHost.Tap(Array.Find(settings.menuList.GetComponentsInChildren<CategoryItem>(), c => c.lblTroop.text == "Notifications").gameObject);
        Assert.True(settings.notificationSubView.activeSelf);
        EngineHost.Tap(AttackSwitch(settings).gameObject);

        // The server stops: the restart confirm shows; accepted once a new server is up, the game
        // starts again, and the device, which the new server does not know, goes on from its save
        // point (the training) straight into the tutorial's second level, where it is created.
        int port = mServer.Port;
        mServer.Stop();
        ConfirmOnceTheServerIsBack(port);
        Assert.Equal(new List<string> { "CityViewInteractiveClickTheSlot 113", "DialogOpened PVESquadInfo", "DialogOpened BattleResult",
            "FTECreateUserEnd", "FTEGamelevelBattleEnd", "FTEFinish" }, TapThroughTheTutorialFrom("NONE"));
        AssertInTheCityAsTheCreatedPlayer();

        // The settings, opened after the restart, keep the notification off; the music switch is
        // tapped off.
        bool music = App.GameSettingMgr.BgmOpened;
        Assert.False(AttackSwitch(OpenTheSettings()).value);
        TapWhenShown("GUIMgr(Clone)/chromeContainer/MainChrome(Clone)/EventMenuClick(Clone)/subViewContent/GameSettingView(Clone)/" +
            "scrollRegion/gameSettingGroupTemplate(Clone)/rowRoot/rowTemplate(Clone)/toggle");
        Assert.Equal(!music, App.GameSettingMgr.BgmOpened);

        // The back key (as Game hands on Escape) asks whether to leave, and the confirm quits.
        App.OnAndroidEscape();
        TapWhenShown(CONFIRM);
        Assert.True(NetTests.RunUntil(() => EngineHost.QuitRequested, 2));
    }

    /// <summary>
    /// The player's head opens the player's info, whose settings button (once it shows the player)
    /// opens the settings, shown a frame.
    /// </summary>
    internal static GameSettingView OpenTheSettings()
    {
        TapWhenShown("GUIMgr(Clone)/chromeContainer/MainChrome(Clone)/PlayerInfoMenu(Clone)/playerHead");
        PlayerInfoDialog info = null;
        Assert.True(NetTests.RunUntil(() => (info = UnityEngine.Object.FindObjectOfType<PlayerInfoDialog>()) != null &&
            info.lblPlayerName.text == App.ProxyMgr.PlayerProxy.player.name, 5));
        TapWhenShown("GUIMgr(Clone)/dialogContainer/DialogTemplate_FadeInAndOut(Clone)/PlayerInfoDialog(Clone)/btnSetting");
        GameSettingView settings = null;
        Assert.True(NetTests.RunUntil(() => (settings = UnityEngine.Object.FindObjectOfType<GameSettingView>()) != null, 5));
        EngineHost.RunFrame();
        return settings;
    }

    private static UIToggle AttackSwitch(GameSettingView settings)
    {
        return Array.Find(settings.scrollRegionNotification.GetComponentsInChildren<UILabel>(), l => l.text == "Your city is attacked")
            .transform.parent.GetComponentInChildren<UIToggle>();
    }

    [Fact]
    public void TheSavePointChosenStartsTheTutorialThere()
    {
        // From the quest's general on: the formation (no team yet, the generals in none), the
        // farm, the training and the second level, where the user is created.
        Assert.Equal(new List<string> { "DialogOpened SquadCenter", "CityViewInteractiveClickTheSlot 29", "DialogOpened BuildingDetail",
            "CityViewInteractiveClickTheSlot 12", "CityViewInteractiveClickTheSlot 113", "DialogOpened PVESquadInfo",
            "DialogOpened BattleResult", "FTECreateUserEnd", "FTEGamelevelBattleEnd", "FTEFinish" },
            TapThroughTheTutorialFrom("GETGENERALQUEST"));
        AssertInTheCityAsTheCreatedPlayer();
    }

    [Fact]
    public void ASavePointPastTheTutorialEndsItAndCreatesTheUser()
    {
        Assert.Equal(new List<string> { "FTEFinish" }, TapThroughTheTutorialFrom("End"));
        Assert.True(NetTests.RunUntil(() => GStatusMgr.Instant.CurrentStatus == GStatusId.Playing, 10));
        AssertInTheCityAsTheCreatedPlayer();

        // Back from a screen (the settings), the quest menu shows its story button, which opens the
        // chapter after the two game levels, its quest open.
        OpenTheSettings();
        TapWhenShown("GUIMgr(Clone)/chromeContainer/MainChrome(Clone)/EventMenuClick(Clone)/mask");
        TapWhenShown("GUIMgr(Clone)/chromeContainer/MainChrome(Clone)/QuestMenu(Clone)/buttonPlotLocked");
        GameObject plot = null;
        Assert.True(NetTests.RunUntil(() => (plot = GameObject.Find("GUIMgr(Clone)/uiRoot/plotLayout(Clone)")) != null, 5));
        Assert.Equal("dialog.story_3.name", Utils.FindChild(plot, "lblTitle").GetComponent<UILabel>().text);
        Assert.Equal("0/1", Utils.FindChild(plot, "lblProgress").GetComponent<UILabel>().text);
        App.GUIMgr.CloseLuaLayout("plotLayout");

        // Quest 2 (the farm) claimed from the quest menu raises the player to level 3; his toaster
        // gone, function_unlock's first guide, the world map's, is tapped through to its end (on
        // the map, where its illustration dialog lists the map's kinds, the first selected, and
        // back in the city), where a building's menu opens its detail.
        ClaimFromTheQuestMenu();
        Assert.Equal(3u, App.ProxyMgr.PlayerProxy.player.level);
        string illustrated = null;
        Assert.True(NetTests.RunUntil(() =>
        {
            MapSceneGuideView guide = UnityEngine.Object.FindObjectOfType<MapSceneGuideView>();
            if (illustrated == null && guide != null && guide.lbl_title.text != "")
                illustrated = MapJobTests.GuideSelected(guide).lbl_name.text;
            TapTheTutorial();
            return App.ProxyMgr.ApplicationProxy.CheckTriggerFTERecord(TriggerFTE.MapSceneUnlock.ToString())
                && UnityEngine.Object.FindObjectOfType<FTEMask>() == null && CityView.Current != null && !CityView.Current.buildingManager.LoadingBuilding;
        }, 60));
        Assert.Equal("City", illustrated);
        EngineHost.Tap(CityView.Current.GetSlot(1).gameObject);
        TapWhenShown("GUIMgr(Clone)/chromeContainer/MainChrome(Clone)/CityInfoMenu(Clone)/BaseBuildingInfoView(Clone)/menuGo/BuildingInfoMenu_1/btnMenu");
        Assert.True(NetTests.RunUntil(() => UnityEngine.Object.FindObjectOfType<BuildingDetailDialog>() != null, 5));
        Assert.Empty(mErrors);
    }

    /// <summary>
    /// The quest menu's claim, and its reward toaster tapped once it has shown the exp gained.
    /// </summary>
    private static void ClaimFromTheQuestMenu()
    {
        TapWhenShown("GUIMgr(Clone)/chromeContainer/MainChrome(Clone)/QuestMenu(Clone)/btnClaim");
        RewardToaster toaster = null;
        Assert.True(NetTests.RunUntil(() => (toaster = UnityEngine.Object.FindObjectOfType<RewardToaster>()) != null, 5));
        EngineHost.RunFor(3f);
        EngineHost.Tap(toaster.gameObject);
        Assert.True(NetTests.RunUntil(() => UnityEngine.Object.FindObjectOfType<RewardToaster>() == null, 5));
    }

    /// <summary>
    /// The game's log posts reach the log server the server list names, each a line the server
    /// writes: the start's (the platform and version), the loading's steps, the tutorial's first
    /// step and an error the game logs.
    /// </summary>
    [Fact]
    public void TheStartTheLoadingATutorialStepAndAnErrorArePostedToTheLogServer()
    {
        StringWriter output = new StringWriter();
        TextWriter heard = TextWriter.Synchronized(output), console = Console.Out;
        Func<string, string, bool> posted = (path, field) =>
        {
            lock (heard)
                return Array.Exists(output.ToString().Split('\n'), line => line.StartsWith("post " + path + " ") && line.Contains(field));
        };
        Console.SetOut(heard);
        try
        {
            TapWhenShown("GUIMgr(Clone)/uiRoot/LoginView(Clone)/btnLogin");
            TapWhenShown("GUIMgr(Clone)/dialogContainer/DialogTemplate_Empty(Clone)/DefaultRealmDialog(Clone)/btnStart");
            Assert.True(NetTests.RunUntil(() => posted("/post_fte_log", "&step=1&"), 10));
            UnityEngine.Debug.LogError("LogPostedToTheServer");
            Assert.True(NetTests.RunUntil(() => posted("/post_errors", "LogPostedToTheServer"), 5));
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.True(posted("/post_loading_log", "&log=StartUp%7C"));
        Assert.True(posted("/post_loading_log", "&log=DownLoadSuccess&"));
    }

    [Fact]
    public void StartedWithNoServerTheStartAsksToRetryAndTheRetryGoesOnOnceTheServerIsUp()
    {
        int port = mServer.Port;
        mServer.Stop();
        TapWhenShown("GUIMgr(Clone)/uiRoot/LoginView(Clone)/btnLogin");
        ConfirmOnceTheServerIsBack(port);
        TapWhenShown("GUIMgr(Clone)/dialogContainer/DialogTemplate_Empty(Clone)/DefaultRealmDialog(Clone)/btnStart");
        Assert.True(NetTests.RunUntil(() => GStatusMgr.Instant.CurrentStatus == GStatusId.Fte, 5));
    }
}
