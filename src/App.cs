/*
 * Holds the game's single set of subsystem managers in static fields, exposed through properties,
 * and receives the Unity lifecycle callbacks that Main forwards. Init builds the persistent Main
 * object and creates the managers under it. FileDepInit later registers scenes and game modules
 * once file data is available. For a restart, DoCleanUp tears the session down but keeps the
 * manager components, except the GUI object, which it destroys; DoPrepare then rebuilds proxies,
 * socket and modules on those components. Unity log messages flow through HandleAppLog into the
 * DumpPipe sinks set up by InitDumpers, and messages from other threads are queued and replayed on
 * the main thread during Update.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.IO;

using UnityEngine;


using GamePlatform;

public delegate void OnCriticalDataReadyDelegate();
public delegate void OnBIDataReadyDelegate();

public static class App
{ 
    public delegate void GUIDelegate();
    /// <summary>
    /// Raised by OnGUI, which Main calls from Unity's OnGUI, so subscribers run inside
    /// immediate-mode GUI passes.
    /// </summary>
    public static event GUIDelegate GUIHandler;
    
    public delegate void AppPauseDelegate(bool ispause);
    /// <summary>
    /// Raised first in OnApplicationPause, before notifications are rescheduled and data is saved.
    /// It gets true on pause or focus loss and false on resume or focus gain.
    /// </summary>
    public static event AppPauseDelegate AppPauseHandler;

    private const string LOG_URL_WELTEVEL = "http://login.example:1901/log";
    
    /// <summary>
    /// Serves both as the PlayerPrefs key that marks a launch as already reported and as the
    /// LogType value in that report. DeleteAllLogFiles wipes PlayerPrefs, so the report is sent
    /// again on the next Init.
    /// </summary>
    private const string FIRST_LAUNCH_FLAG = "first_launch";
    public static int first_enter_scene_time_stamp = 0;
    private static SoundRecordMgr _soundRecordMgr;
    private static VoiceTalkPlayMgr _voiceTalkPlayMgr;
    private static VoiceMgr _voiceMgr;
    private static GameObjectMgr _gameObjectMgr = null;
    private static FileMirror _fileMirror = null;
    private static NewFileManager _newFileMgr = null;
    private static ResMgr _resMgr = null;
    private static FileOperateMgr _fileOperateMgr = null;
    private static TaskMgr _taskMgr = null;
    private static UIAnimMgr _uiAnimMgr = null;
    private static GUIMgr _guiMgr = null;
    private static SceneMgr _sceneMgr = null;
    private static EventKit.EventMgr _eventMgr = null;
    private static UpdateMgr _updateMgr = null;
    private static DownloadMgr _downloadMgr = null;
    private static GDSKit.GDSMgr _gdsMgr = null;
    private static InputMgr _inputMgr = null;
    private static SoundMgr _soundMgr = null;
    private static StatisticsMgr _statisticsMgr = null;
    private static GameObject _mainGo = null;
    private static Game _game = null;
    private static ProxyMgr _proxyMgr = null;
    private static SocketMgr _socketMgr = null;
    private static GameSettingMgr _gameSettingMgr = null;
    private static GameObjectPool _goPool = null;
    private static IGameFormula _formula = null;
    private static GUILogView _logView = null;
    private static GlobalCloudMask _globalCloudMask = null;
    private static CommonConfig _commonConfig = null;
    /// <summary>
    /// Records the most recent request: CreateCloudMask sets it and DestroyCloudMask clears it. The
    /// async load callback reads it, so a destroy that arrives while loading is pending unloads the
    /// asset instead of instantiating it.
    /// </summary>
    private static bool mNeedCloudMask = false;
    /// <summary>
    /// True while a LoadingMask load is in flight, which stops a second load from starting.
    /// </summary>
    private static bool mCloudMaskLoading = false;
    /// <summary>
    /// Filled by HandleThreadedAppLog from non-main threads and drained by FlushThreadedAppLogs in
    /// Update. Every access locks on the queue itself.
    /// </summary>
    private static readonly Queue<object[]> _threadLogs = new Queue<object[]>();

    public static GameObjectMgr GameObjectMgr
    {
        get { return _gameObjectMgr; }
    }

    public static FileMirror FileMirror
    {
        get { return _fileMirror; }
        set { _fileMirror = value; }
    }

    public static NewFileManager NewFileMgr
    {
        get { return _newFileMgr; }
        set { _newFileMgr = value; }
    }

    public static ResMgr ResMgr
    {
        get { return _resMgr; }
        set { _resMgr = value; }
    }

    public static FileOperateMgr FileOperateMgr
    {
        get { return _fileOperateMgr; }
    }

    public static TaskMgr TaskMgr
    {
        get { return _taskMgr; }
    }

    public static UIAnimMgr UIAnimMgr
    {
        get { return _uiAnimMgr; }
    }

    public static GUIMgr GUIMgr
    {
        get { return _guiMgr; }
        set { _guiMgr = value; }
    }

    public static SceneMgr SceneMgr
    {
        get { return _sceneMgr; }
    }

    public static EventKit.EventMgr EventMgr
    {
        get { return _eventMgr; }
        set { _eventMgr = value; }
    }

    public static UpdateMgr UpdateMgr
    {
        get { return _updateMgr; }
    }

    public static DownloadMgr DownloadMgr
    {
        get { return _downloadMgr; }
    }

    public static GDSKit.GDSMgr GDSMgr
    {
        get { return _gdsMgr; }
    }

    public static InputMgr InputMgr
    {
        get { return _inputMgr; }
    }

    public static SoundMgr SoundMgr
    {
        get { return _soundMgr; }
    }

    public static SoundRecordMgr SoundRecordMgr
    {
        get { return _soundRecordMgr; }
    }

    public static VoiceTalkPlayMgr VoiceTalkPlayMgr
    {
        get { return _voiceTalkPlayMgr; }
    }

    public static VoiceMgr VoiceMgr
    {
        get { return _voiceMgr; }
    }

    public static StatisticsMgr StatisticsMgr
    {
        get { return _statisticsMgr; }
    }

    public static GameObject MainGo
    {
        get { return _mainGo; }
    }

    public static Game Game
    {
        get { return _game; }
    }

    public static ProxyMgr ProxyMgr
    {
        get { return _proxyMgr; }
    }

    public static SocketMgr SocketMgr
    {
        get { return _socketMgr; }
    }

    public static GameSettingMgr GameSettingMgr
    {
        get { return _gameSettingMgr; }
    }

    public static GameObjectPool GameObjectPool
    {
        get { return _goPool; }
    }

    public static IGameFormula GameFormula
    {
        get { return _formula; }
    }
    
    public static CommonConfig CommonCfg
    {
        get { return _commonConfig;}
    }
    /// <summary>
    /// False while the mask is not created, including while its load is still pending, and also
    /// false when its GameObject is inactive.
    /// </summary>
    public static bool IsCloudMaskRunning
    {
        get
        {
            return null != _globalCloudMask && _globalCloudMask.gameObject.activeSelf;
        }
    }
    /// <summary>
    /// Repeated calls start at most one load. Example: Create, Create, then Destroy before the
    /// asset arrives gives one load; its callback sees mNeedCloudMask false, unloads the asset and
    /// instantiates nothing.
    /// </summary>
    public static void CreateCloudMask()
    {
        mNeedCloudMask = true;
        if (null != _globalCloudMask || mCloudMaskLoading)
            return;

        mCloudMaskLoading = true;
        // On failure only the loading flag is reset, so mNeedCloudMask stays true and a later call
        // can retry the load.
        _resMgr.LoadAsync<GameObject>(_game, "LoadingMask", (GameObject obj) =>
        {
            mCloudMaskLoading = false;
            if (!mNeedCloudMask)
            {
                ResMgr.Unload("LoadingMask", typeof(GameObject));
                return;
            }
            ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.CreateCloud);
            GameObject go = GameObject.Instantiate(obj) as GameObject;

            _globalCloudMask = go.GetComponent<GlobalCloudMask>();
            // Parenting under _mainGo, which is marked DontDestroyOnLoad, keeps the mask alive
            // across scene loads.
            go.transform.parent = _mainGo.transform;

            _game.AttachMediator<GlobalCloudMaskMediator>(_globalCloudMask.gameObject);
        }
        ,(string error) =>
        {
            mCloudMaskLoading = false;
            Debug.LogError(error);
        }
        );
    }

    /// <summary>
    /// Clearing the need flag even when no instance exists yet is what cancels a load that is still
    /// pending.
    /// </summary>
    static void DestroyCloudMask()
    {
        mNeedCloudMask = false;
        if (null != _globalCloudMask)
        {
            ResMgr.Unload("LoadingMask", typeof(GameObject));
            _game.RemoveMediatorAndDestroy(_globalCloudMask.gameObject);
            _globalCloudMask = null;
        }
    }

    /// <summary>
    /// Order matters here. The main thread is recorded before the log handlers are hooked, so
    /// IsInMainThread works inside them, and the dumpers are connected before any log can reach
    /// them. _mainGo must exist before every component parented to it, _proxyMgr before
    /// LoadingLogProxy is used, and _taskMgr before PostFirstLaunchBILog schedules its upload.
    /// </summary>
    public static void Init()
    {
        AppEnv.mainThread = Thread.CurrentThread;
        InitDumpers();

        Application.logMessageReceived += new Application.LogCallback(HandleAppLog);
        // The threaded callback queues logs from other threads; Update hands them to HandleAppLog.
        Application.logMessageReceivedThreaded += new Application.LogCallback(HandleThreadedAppLog);

        // With vSync off, targetFrameRate caps the frame rate at 30 fps.
        QualitySettings.vSyncCount = 0;

        Application.targetFrameRate = 30;
        // Keeps the screen from dimming or sleeping while the app runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        //资源
        _newFileMgr = new NewFileManager();
		_newFileMgr.Init();

        _mainGo = GameObjectMgr.FindOrCreate<Main>().gameObject;
        _mainGo.name = "Main";
        // The root and every manager parented under it survive scene changes.
        GameObject.DontDestroyOnLoad(_mainGo);

        _game = GameObjectMgr.CreateComponent<Game>("Game", _mainGo.transform);

        _proxyMgr = GameObjectMgr.CreateComponent<ProxyMgr>("ProxyMgr", _mainGo.transform);
		_proxyMgr.CreateFileNotDepProxys();
        _proxyMgr.LoadingLogProxy.ResetLoginKey();

        // Pending local notifications are cancelled at launch; OnApplicationPause and
        // OnApplicationQuit schedule them again.
        LocalNotification.CancelAllNotification();

        Screen.autorotateToLandscapeLeft = true;
        Screen.autorotateToLandscapeRight = true;
        Screen.autorotateToPortrait = false;
        Screen.autorotateToPortraitUpsideDown = false;
        // Restricts auto-rotation to the two landscape orientations.
        Screen.orientation = ScreenOrientation.AutoRotation;

        // The on-screen log view exists only for the DEBUG BI channel without bot login;
        // HandleAppLog feeds every log to it when it is present.
        if (PlatformManager.Instance.CurBIChannel == "DEBUG" && !AppEnv.LoginBot)
        {
            _logView = GameObjectMgr.CreateComponent<GUILogView>("LogView", _mainGo.transform);
        }

        //场景
        _sceneMgr = GameObjectMgr.CreateComponent<SceneMgr>("SceneMgr", _mainGo.transform);

        _updateMgr = GameObjectMgr.CreateComponent<UpdateMgr>("UpdateMgr", _mainGo.transform);

        _taskMgr = GameObjectMgr.CreateComponent<TaskMgr>("TaskMgr", _mainGo.transform);
		_uiAnimMgr = new UIAnimMgr();

		_downloadMgr = new DownloadMgr();
        _gdsMgr = new GDSKit.GDSMgr();
        _inputMgr = new InputMgr();

        _soundMgr = GameObjectMgr.CreateComponent<SoundMgr>("SoundMgr", _mainGo.transform);
        _soundRecordMgr = GameObjectMgr.CreateComponent<SoundRecordMgr>("SoundRecordMgr", _mainGo.transform);
        _voiceTalkPlayMgr = GameObjectMgr.CreateComponent<VoiceTalkPlayMgr>("VoiceTalkPlayMgr", _mainGo.transform);
        _voiceMgr = GameObjectMgr.CreateComponent<VoiceMgr>("VoiceMgr", _mainGo.transform);

        _statisticsMgr = GameObjectMgr.CreateComponent<StatisticsMgr>("StatisticsMgr", _mainGo.transform);
        _statisticsMgr.InitAllStatistics();

        _socketMgr = GameObjectMgr.CreateComponent<SocketMgr>("SocketMgr", _mainGo.transform);
        _socketMgr.Init();

        GameObject goPoolRoot = GameObjectMgr.CreateGo("GoPoolRoot", _mainGo.transform);
        // Kept inactive, so any object placed under this root is inactive in the hierarchy.
        goPoolRoot.SetActive(false);
        _goPool = new GameObjectPool(goPoolRoot);

        // A missing key means the first-launch report was never sent from this device's prefs.
        if (!PlayerPrefs.HasKey(FIRST_LAUNCH_FLAG))
        {
            PostFirstLaunchBILog();
        }

        _fileOperateMgr = new FileOperateMgr();
        _gameSettingMgr = new GameSettingMgr();
        _gameSettingMgr.LoadFromPref();

        _formula = new HardcodeGameFormula();

        PlatformManager.Instance.PlatformSDK.Start(_mainGo.transform);
        ProxyMgr.LoadingLogProxy.PostStartUpLog();
    }

    //初始化依赖于文件的一些东西
    public static void FileDepInit()
    {
        ProxyMgr.CreateProxys();

        ProxyMgr.InitNonGDSDependentProxys();

		SceneMgr.RegisterScene(SceneId.scn_city, typeof(SceneCity));
		SceneMgr.RegisterScene(SceneId.scn_map, typeof(SceneMap));
		SceneMgr.RegisterScene(SceneId.scn_mapeditor, typeof(SceneMapEditor));
		SceneMgr.RegisterScene(SceneId.scn_pvp_city, typeof(ScenePvP_CITY));
		SceneMgr.RegisterScene(SceneId.scn_pve_wild, typeof(ScenePvE));
        SceneMgr.RegisterScene(SceneId.scn_pvp_wild, typeof(ScenePvP_Wild));
        SceneMgr.RegisterScene(SceneId.scn_outer_city, typeof(SceneOuterCity));
        SceneMgr.RegisterScene(SceneId.scn_pvp_arena, typeof(ScenePvP_Arena));

        Game.CreateModule<EventCheckModule>("EventTypeChecker");
        Game.CreateModule<LoadingModule>("Loading");
        Game.CreateModule<SocketWatchModule>("SocketWatchModule");
        Game.CreateModule<BattleSpectatorModule>("BattleSpectatorModule");
        Game.CreateModule<MiscModule>("MiscModule");

        ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.AppFileDepInit);
    }

    /// <summary>
    /// Builds a four-field form and runs the upload as a task on _taskMgr. The flag is written and
    /// saved as soon as the task is scheduled, so the next Init skips this post whatever the
    /// upload's outcome.
    /// </summary>
    private static void PostFirstLaunchBILog()
    {
        Dictionary<string, string> postDict = new Dictionary<string, string>();
        postDict.Add("LogType", FIRST_LAUNCH_FLAG);
        postDict.Add("DeviceInfo", PlatformManager.Instance.Utils.GetDeviceInfo());
        postDict.Add("Channel", PlatformManager.Instance.CurBIChannel);
        postDict.Add("Platform", PlatformManager.Instance.CurPlatform);
        HttpWebUploadFormTask urlTask = new HttpWebUploadFormTask(ApplicationProxy.PointAtServerSetting(LOG_URL_WELTEVEL), postDict);
        _taskMgr.Exec(urlTask.Exec());
        PlayerPrefs.SetString(FIRST_LAUNCH_FLAG, "true");
        PlayerPrefs.Save();
    }

    public static void ShowConnectServerErrorConfirm(LoadingLogProxy.RestartReason reason, Action callback)
    {
        ShowConfirm(callback, DI18n.T("popup.session_expired"));
    }
    
    /// <summary>
    /// Stops FTE and closes all dialogs before showing the prompt. The restart happens only when
    /// the user confirms.
    /// </summary>
    public static void ShowRestartConfirm(string msg, LoadingLogProxy.RestartReason reason)
    {
        EventMgr.Post(EventId.FTEStop);
        GUIMgr.CloseAllDialogs();
        
        ShowConfirm(() =>
        {
            Restart(reason);
        }
        , msg);
    }

    /// <summary>
    /// Does nothing while GUIMgr is null, for example after DoCleanUp and before a new GUIMgr is
    /// assigned through the setter. A null hdl is allowed.
    /// </summary>
    public static void ShowConfirm(Action hdl, string str)
    {
        if (GUIMgr != null)
        {
            GUIMgr.OpenStreamConfirm(str, () =>
            {
                if (hdl != null)
                {
                    hdl();
                }
            });
        }
    }

    /// <summary>
    /// The ProxyMgr check lets this be called before Init has created proxies; the log is posted
    /// before the quit request.
    /// </summary>
    public static void Quit(LoadingLogProxy.QuitReason reason)
    {
        if(ProxyMgr != null)
        {
            ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.ClictQuitDialog, true, reason.ToString());
        }
        Application.Quit();
    }

    /// <summary>
    /// Only logs the reason and switches GStatusMgr to the Restart status; this method performs no
    /// cleanup itself.
    /// </summary>
    public static void Restart(LoadingLogProxy.RestartReason reason)
    {
        if (ProxyMgr != null)
        {
            ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.ClickRestartDialog, true, reason.ToString());
        }
        GStatusMgr.Instant.EnterStatus(GStatusId.Restart);
    }

    /// <summary>
    /// Assumes Init has run and that GUIMgr, ResMgr and the other managers are set; a null one
    /// throws here. The cloud mask is destroyed while _resMgr and _game are still intact, before
    /// ResMgr.UnloadAll. Proxies are destroyed before the socket closes. GUIMgr is left null, so
    /// ShowConfirm is a no-op until a new one is assigned. OnApplicationQuit also calls this.
    /// </summary>
    public static void DoCleanUp()
    {
        Go.killAllTweens();

        LuaGameManager.instance().DestroyAllManager();

        TimerManager.Instance().Destroy();

        _commonConfig = null;

        DestroyCloudMask();

		_newFileMgr.CleanUp();

        _uiAnimMgr.DoCleanUp();

        _updateMgr.ClearAll();

        _taskMgr.ClearAllTasks();

        Game.ClearModules();

        _sceneMgr.OnRestart();

        _guiMgr.RmAllMediators();
        GameObject guiGo = _guiMgr.gameObject;
        _guiMgr = null;
        // The GUI object is detached from the persistent root and then destroyed at once, not at
        // the end of the frame.
        guiGo.transform.parent = null;
        NGUITools.DestroyImmediate(guiGo);

        ActivityDataManager.GetInstance().Clear();
        _proxyMgr.DestroyProxys();
        
        _socketMgr.Close();

        _soundMgr.StopAllBgmAndRandomList();
        _soundRecordMgr.DoClear();
        _voiceTalkPlayMgr.DoClear();
        _voiceMgr.DoClear();

        _goPool.ClearAll();

        // Replacing the instance means no handler from the previous session stays on the EventMgr
        // exposed by the property.
        _eventMgr = new EventKit.EventMgr();

        _resMgr.UnloadAll();

        _eventMgr.ClearAll();

        _gameSettingMgr.Clear();

        // AppEnv.Reset restores only SceneGestureEnabled; other AppEnv flags keep their values.
        AppEnv.Reset();

        System.GC.Collect();

        FileCopyUIManager.Instance.Clear();
    }

    //启动server前一些准备工作
    public static void DoPrepare()
    {
        SocketMgr.Init();

        ProxyMgr.CreateProxys();

        ProxyMgr.CreateFileNotDepProxys();

        ProxyMgr.LoadingLogProxy.ResetLoginKey();

        CreateCloudMask();

        ProxyMgr.InitNonGDSDependentProxys();

        Game.CreateModule<EventCheckModule>("EventTypeChecker");
        Game.CreateModule<LoadingModule>("Loading");
        Game.CreateModule<SocketWatchModule>("SocketWatchModule");
        Game.CreateModule<BattleSpectatorModule>("BattleSpectatorModule");
        Game.CreateModule<MiscModule>("MiscModule");
    }
    
    //外部下载之后加载配置信息
    public static void DoAfterDownLoad()
	{
        CreateCloudMask();

        ResMgr.Load<CommonConfig>("CommonConfig",(CommonConfig obj)=>{
            _commonConfig = obj;
        },
        (string str)=>{});

	}

	public static void DepositLoad()
	{
        EventMgr.Post(EventId.DepositLoadFinish);
	}

	/// <summary>
	/// Threaded logs are flushed first, so the log view and DumpPipe are touched only from the main
	/// thread. _newFileMgr is null-checked because Update can run before the file manager exists.
	/// </summary>
	public static void Update()
	{
        FlushThreadedAppLogs();
        //非热更文件就绪的情况下有可能为空
        if (_newFileMgr != null)
            _newFileMgr.Update();

        GStatusMgr.Instant.Update();
	}

	public static void LateUpdate()
	{

	}

    /// <summary>
    /// Main also calls this with !focus, so it runs on focus changes as well as on pause.
    /// Notifications are scheduled on pause and cancelled on resume. Mail, general and map
    /// preference data are saved on every call, whichever way the flag points.
    /// </summary>
    public static void OnApplicationPause(bool ispause)
	{
        if (AppPauseHandler != null)
            AppPauseHandler(ispause);

        if (ispause)
        {
            LocalNotification.SetAllNotification();
        }
        else
        {
            LocalNotification.CancelAllNotification();
        }

		if(ProxyMgr != null && ProxyMgr.MailProxy != null)
        {
            ProxyMgr.MailProxy.SaveMailData();
        }
        if(ProxyMgr != null && ProxyMgr.GeneralProxy != null)
        {
            ProxyMgr.GeneralProxy.SaveGeneralWrapper();
        }
        if (GUIMgr != null && GUIMgr.MainChrome != null)
        {
            if(GUIMgr.MainChrome.fullMapMenu != null)
            { GUIMgr.MainChrome.fullMapMenu.OnPrefsSettingSave(); }
        }

	}
    
    /// <summary>
    /// Coroutine that polls once per frame, with no time limit, until the SDK reports it has
    /// initialised and has user data. It then copies four user fields into ApplicationProxy and
    /// posts OnSdkLoginSuccess.
    /// </summary>
    public static IEnumerator PlatformSdkLoginCor()
    {
        while (!PlatformManager.Instance.PlatformSDK.HasInited)
        { yield return null; }
        while (PlatformManager.Instance.PlatformSDK.UserData == null)
        { yield return null; }

        GamePlatform.PlatformData userData = PlatformManager.Instance.PlatformSDK.UserData;
        _proxyMgr.ApplicationProxy.mobileId = userData.MobileId;
        _proxyMgr.ApplicationProxy.channel = userData.Channel;
        _proxyMgr.ApplicationProxy.userToken = userData.Token;
        _proxyMgr.ApplicationProxy.appExt = userData.UserName;

        EventMgr.Post(EventId.OnSdkLoginSuccess);
    }

    /// <summary>
    /// Assumes the SDK already has UserData. Only the channel comes from it; the mobile id comes
    /// from the SDK's device id.
    /// </summary>
    public static void EmptyPlatformBotLogin()
    {
        _proxyMgr.ApplicationProxy.channel = PlatformManager.Instance.PlatformSDK.UserData.Channel;
        _proxyMgr.ApplicationProxy.mobileId = PlatformManager.Instance.PlatformSDK.GetWeltevelDeviceId();
        EventMgr.Post(EventId.OnSdkLoginSuccess);
    }

    /// <summary>
    /// Sets only the channel before signalling success; the other ApplicationProxy login fields are
    /// left as they are.
    /// </summary>
    public static void EmptyPlatformLogin()
    {
        _proxyMgr.ApplicationProxy.channel = PlatformManager.Instance.PlatformSDK.UserData.Channel;
        EventMgr.Post(EventId.OnSdkLoginSuccess);
    }

    /// <summary>
    /// Handles escape in this order: close the top dialog if its info allows it and no FTE is
    /// running; otherwise let the SDK exit when its flag demands it; otherwise show a native quit
    /// prompt.
    /// </summary>
    public static void OnAndroidEscape()
    {
        if (!AppEnv.IsFTE && !AppEnv.IsTriggerFTE && null != GUIMgr)
        {
            GUIMgr.GUIDialogItem dialog = GUIMgr.GetCurrentDialog();
            if (dialog != null)
            {
                GUIMgr.GUIDialogInfo info = GUIMgr.QueryDialogInfo(dialog.dialogId);
                if (info.closeOnAndroidEscape)
                {
                    GUIMgr.CloseDialog(dialog.dialogId);
                    return;
                }
            }
        }

        // Bit test on the SDK flags word; any set NeedSdkExitGame bit hands exit to the SDK.
        if ((PlatformManager.Instance.PlatformSDK.GetFlag() & GamePlatform.PlatformFlag.NeedSdkExitGame) > 0)
        {
            PlatformManager.Instance.PlatformSDK.ExitGame();
        }
        else
        {
            // Texts are fixed here rather than localised, because the choice is made only between
            // Chinese and English.
            bool cLang = ApplicationProxy.IsChineseLocale;
            string quitInfoText = cLang ? "您确定要退出游戏吗？" : "Are you sure you want to leave the game?";
            string quitOkText = cLang ? "好的" : "Ok";
            string quitCancelText = cLang ? "取消" : "Cancel";

            PlatformManager.Instance.Utils.AlertDialog(string.Empty,
                quitInfoText,
                0,
                quitOkText, () =>
                {
                    Application.Quit();
                },
                quitCancelText, () =>
                {

                });
        }
    }
	
	/// <summary>
	/// Notifications are cancelled and then set again, so the scheduled set is rebuilt at quit. The
	/// saves match OnApplicationPause. Dumpers close last, so logs produced during DoCleanUp still
	/// reach the files.
	/// </summary>
	public static void OnApplicationQuit()
	{
        LocalNotification.CancelAllNotification();
        LocalNotification.SetAllNotification();

        if(ProxyMgr != null && ProxyMgr.MailProxy != null)
        {
            ProxyMgr.MailProxy.SaveMailData();
        }

        if(ProxyMgr != null && ProxyMgr.GeneralProxy != null)
        {
            ProxyMgr.GeneralProxy.SaveGeneralWrapper();
        }
        
        if (GUIMgr != null && GUIMgr.MainChrome != null)
        {
            if(GUIMgr.MainChrome.fullMapMenu != null)
            { GUIMgr.MainChrome.fullMapMenu.OnPrefsSettingSave(); }
        }

        DoCleanUp();

        CloseDumpers();
	}

    public static void OnGUI()
    {
        if (GUIHandler != null)
            GUIHandler();
    }

    /// <summary>
    /// Message and stack trace are each wrapped in newlines. Assert goes to the local log file
    /// only. Error and Exception go to the local log, the error file and the screen when
    /// DoDumpLogFile is set, and always to the remote sink. Other types write only the message,
    /// without stack trace, to the local log. Example: an Error "x" with an empty trace becomes the
    /// marker line, then "\nx\n", then "\n".
    /// </summary>
    public static void HandleAppLog(string logString, string stackTrace, LogType type)
    {
        if (null != _logView)
        {
            _logView.AddData(logString, stackTrace, type);
        }

        logString = WrapLog(logString);
        stackTrace = WrapLog(stackTrace);
        if (type == LogType.Assert)
        {
            string logMark = "\n" +
                "LOG ASSERT ######################################" + "\n";
            string logContentBatch = logMark + logString + stackTrace;
            if (AppEnv.DoDumpLogFile)
            {
                _dumpPipe.Dump(logContentBatch, LocalLogDumper);
            }
        }
        else if (type == LogType.Error)
        {
            string logMark = "\n" +
                "LOG ERROR ######################################" + "\n";
            string logContentBatch = logMark + logString + stackTrace;
            if (AppEnv.DoDumpLogFile)
            {
                _dumpPipe.DumpBatch(logContentBatch, new String[]{
                    LocalLogDumper,
                    LocalErrorDumper,
                    ScreenDumper
                });
            }
            _dumpPipe.Dump(logContentBatch, RemoteErrorDumper);
        }
        else if (type == LogType.Exception)
        {
            string logMark = "\n" +
                "LOG EXCEPTION ######################################" + "\n";
            string logContentBatch = logMark + logString + stackTrace;
            if (AppEnv.DoDumpLogFile)
            {
                _dumpPipe.DumpBatch(logContentBatch, new String[]{
                    LocalLogDumper,
                    LocalErrorDumper,
                    ScreenDumper
                });
            }
            _dumpPipe.Dump(logContentBatch, RemoteErrorDumper);
        }
        else
        {
            if (AppEnv.DoDumpLogFile)
            {
                _dumpPipe.Dump(logString, LocalLogDumper);
            }
        }
    }

    /// <summary>
    /// Unity raises this callback for logs from every thread. Main-thread logs return early because
    /// logMessageReceived already delivers them, which avoids handling them twice.
    /// </summary>
    private static void HandleThreadedAppLog(string logString, string stackTrace, LogType type)
    {
        if (AppEnv.IsInMainThread)
            return;
        lock (_threadLogs)
        {
            _threadLogs.Enqueue(new object[] { logString, stackTrace, type });
        }
    }

    /// <summary>
    /// The lock is held only for each dequeue. HandleAppLog runs outside it, so other threads can
    /// keep enqueuing during the handling.
    /// </summary>
    private static void FlushThreadedAppLogs()
    {
        while (true)
        {
            object[] log;
            lock (_threadLogs)
            {
                if (_threadLogs.Count == 0)
                    return;
                log = _threadLogs.Dequeue();
            }
            HandleAppLog((string)log[0], (string)log[1], (LogType)log[2]);
        }
    }

    /// <summary>
    /// Example: "abc" becomes "\nabc\n" and "" becomes "\n". A null argument throws.
    /// </summary>
    private static string WrapLog(string s)
    {
        if (!s.StartsWith("\n"))
        {
            s = "\n" + s;
        }
        if (!s.EndsWith("\n"))
        {
            s += "\n";
        }
        return s;
    }

    private static DumpPipe _dumpPipe = new DumpPipe();
    public static DumpPipe DumpPipe
    {
        get { return _dumpPipe; }
    }
    /// <summary>
    /// The two file sinks are keyed by their full paths, the remote and screen sinks by fixed
    /// names. The same key is passed to ConnectToPipe, Dump and ClosePipe.
    /// </summary>
    private static string LocalLogDumper { get; set; }
    private static string LocalErrorDumper { get; set; }
    private static string RemoteErrorDumper { get; set; }
    private static string ScreenDumper { get; set; }

    /// <summary>
    /// File names carry the Unix time, so each launch writes new files; for example, time 12345
    /// gives main_dump_12345.txt and error_12345.txt under dumped_logs. The folder is created
    /// before the file pipes connect.
    /// </summary>
    private static void InitDumpers()
    {
        string persitentDataPath = Application.persistentDataPath;
        string subPath = "dumped_logs";
        ulong curTime = Utils.UnixTime;
        string logFile1 = "main_dump_" + curTime + ".txt";
        string logFile2 = "error_" + curTime + ".txt";
        LocalLogDumper = Path.Combine(persitentDataPath, Path.Combine(subPath, logFile1));
        LocalErrorDumper = Path.Combine(persitentDataPath, Path.Combine(subPath, logFile2));
        RemoteErrorDumper = "remote_dumper";
        ScreenDumper = "screen_dumper";
		
        string dumpFolder = Path.Combine(persitentDataPath, subPath);
        if (!Directory.Exists(dumpFolder))
        {
            Directory.CreateDirectory(dumpFolder);
        }

        _dumpPipe.ConnectToPipe(DumpPipe.PipeType.FILE_SYSTEM, LocalLogDumper);
        _dumpPipe.ConnectToPipe(DumpPipe.PipeType.FILE_SYSTEM, LocalErrorDumper);
        _dumpPipe.ConnectToPipe(DumpPipe.PipeType.REMOTE, RemoteErrorDumper);
        _dumpPipe.ConnectToPipe(DumpPipe.PipeType.SCREEN, ScreenDumper);
    }

    private static void CloseDumpers()
    {
        _dumpPipe.ClosePipe(LocalLogDumper);
        _dumpPipe.ClosePipe(LocalErrorDumper);
        _dumpPipe.ClosePipe(RemoteErrorDumper);
        _dumpPipe.ClosePipe(ScreenDumper);
    }

    /// <summary>
    /// Requires Init to have created _fileOperateMgr. Only the folder's contents are cleared.
    /// </summary>
    public static void DeleteAllLogFiles()
    {
        Utils.AssertNotNull(_fileOperateMgr);

        string persitentDataPath = Application.persistentDataPath;
        string subPath = "dumped_logs";
        string logFolder = Path.Combine(persitentDataPath, subPath);

        if (Directory.Exists(logFolder))
        {
            _fileOperateMgr.ClearDirectory(logFolder);
        }

        // clear playerPrefs
        PlayerPrefs.DeleteAll();
    }
}
