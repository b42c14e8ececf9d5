/*
 * Runs a scripted onboarding sequence as one ordered list of steps, resuming from a checkpoint
 * saved in PlayerPrefs. OnRegister subscribes OnEvent to App.EventMgr, sets several global flags
 * and starts RunFTE as a coroutine. RunFTE first loads the saved checkpoint and log marks
 * (InitFTE), then builds the step list (LoadFTEGDSNew), then runs it (ExecFTESteps). The builder
 * leaves out each block whose checkpoint was already reached, and each block's last step saves its
 * checkpoint. While steps run, OnEvent passes posted events to the current step and to any routed
 * handler, and FTEStop ends the run early. Progress reports go through SendFteEventLog, which
 * sends only ids above a stored high-water mark.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using common;
using EventKit;
using UnityEngine;
using GarroNo;

public class FTEModule : Module
{
    /// <summary>
    /// The step ExecFTESteps is running now. OnEvent forwards events to it and stops it on FTEStop.
    /// It stays null until the first step starts.
    /// </summary>
    private FTEStepBase _curStep;
    /// <summary>
    /// Built once by LoadFTEGDSNew before anything runs, and executed in insertion order. Steps
    /// before the saved checkpoint are never added, so nothing is skipped at run time.
    /// </summary>
    private List<FTEStepBase> _steps = new List<FTEStepBase>();

    /// <summary>
    /// Holds at most one handler per integer event id. SetResponder fills it, and OnEvent calls the
    /// handler after the current step has seen the event.
    /// </summary>
    private Dictionary<int, EventKit.EventHandler> _nRouter = new Dictionary<int, EventKit.EventHandler>();

    /// <summary>
    /// Copied from FTEUtils.campInt during InitFTE and then cast onto the player's campType.
    /// </summary>
    private int _myCamp;

    /// <summary>
    /// Static so that the static GetFteStepSavePoint and SavePlayerFTEInfo share it with the
    /// builder. The builder's guards read it while the list is built. Lambdas that read it later
    /// see any value SavePlayerFTEInfo has written since.
    /// </summary>
    private static FTEStepSavePoint _curStepSavePoint;
    /// <summary>
    /// The bare name is the key only until InitPlayerFTEInfo or GetFteStepSavePoint runs. After
    /// that it carries the GetFteSavePrefix prefix, so progress is stored separately per device id,
    /// realm and app version.
    /// </summary>
    private static string FTESaveKey = "FTESave";//"123456:1:2.0.0";
    /// <summary>
    /// Key for the persisted high-water log id. It is prefixed the same way in InitPlayerFTEInfo.
    /// </summary>
    private static string FTEEventKey = "fte_event_log_id";//"123456:1";
    /// <summary>
    /// Key for the persisted second-level log value. It is prefixed the same way in
    /// InitPlayerFTEInfo.
    /// </summary>
    private static string FTESecondStepKey = "fet_second_step";//"123456:1";
   
    /// <summary>
    /// Starts at -1 and is replaced by the stored value, or 0, in InitPlayerFTEInfo. Only ids at or
    /// above it can still be reported.
    /// </summary>
    private static int curr_fte_event_log_id = -1;//本地最大fte手机log 上报值；
    /// <summary>
    /// Only compared when a report's id equals curr_fte_event_log_id. It resets whenever a higher
    /// id is reported.
    /// </summary>
    private static int curr_second_step = 0;//上报的fte手机log，二级值；


    #region 回调设置 增删查改
    /// <summary>
    /// Adds the handler, or replaces the existing one for the same id, so a later registration
    /// overrides an earlier one.
    /// </summary>
    private void SetResponder(EventId eventId, EventKit.EventHandler handler)
    {
        int eventIdInt = (int)eventId;
        if (_nRouter.ContainsKey(eventIdInt))
        {
            _nRouter[eventIdInt] = handler;
        }
        else
        {
            _nRouter.Add(eventIdInt, handler);
        }
    }

    /// <summary>
    /// Sends a log only when (id, second_step) is strictly greater than the stored pair, comparing
    /// id first. Example: with the stored pair (15,1), a call with (15,2) sends "15-2" and the pair
    /// becomes (15,2). Calls with (15,1) or (14,5) are dropped. A call with (16,0) sends "16" and
    /// the pair becomes (16,0).
    /// </summary>
    private void SendFteEventLog(FTE_Event_Log_ID id,int second_step = 0, bool save = true)
    {
        // A lower id is dropped, so reports never move backwards even when a step runs again after
        // a resume.
        if((int)id < curr_fte_event_log_id)
        {
            return;
        }
        else if((int)id == curr_fte_event_log_id)
        {
            // For the same id, the second value must grow. A repeated call with second_step 0 is
            // therefore sent only once.
            if(curr_second_step >= second_step)
            {
                return;
            }
        }
        else
        {
            // A higher id is adopted. The second value is reset by the next assignment.
            curr_fte_event_log_id = (int)id;
        }

        // A negative second_step is stored as 0. The check above uses the raw value, so a negative
        // one never passes for an equal id.
        curr_second_step = second_step > 0 ? second_step : 0;
        string log_id = string.Empty;

        // The second value is appended as "id-second" only when positive. Example: id 28 with 3
        // gives "28-3", and id 28 with 0 gives "28".
        if(second_step > 0)
        {
            log_id = ((int)id).ToString() + "-" + second_step.ToString();
        }
        else
        {
            log_id = ((int)id).ToString();
        }

        // The report is sent before persisting. With save false the in-memory mark still advances,
        // but PlayerPrefs keeps the old pair, so after a restart the same id can be reported
        // again.
        App.ProxyMgr.ApplicationProxy.SendFTELog(log_id);

        // Writes to the prefixed keys once InitPlayerFTEInfo has run, or to the bare key names
        // before that.
        if(save )
        {
            PlayerPrefs.SetInt(FTEEventKey, curr_fte_event_log_id);
            PlayerPrefs.SetInt(FTESecondStepKey,curr_second_step);
        }
    }
    /// <summary>
    /// A static overload that takes a raw int and uses the same logic and the same static mark. Int
    /// ids and enum ids are therefore ordered against each other.
    /// </summary>
    public static void SendFteEventLog(int id, int second_step = 0, bool save = true)
    {
        if (id < curr_fte_event_log_id)
        {
            return;
        }
        else if (id == curr_fte_event_log_id)
        {
            if (curr_second_step >= second_step)
            {
                return;
            }
        }
        else
        {
            curr_fte_event_log_id = id;
        }

        curr_second_step = second_step > 0 ? second_step : 0;
        string log_id = string.Empty;

        if (second_step > 0)
        {
            log_id = id.ToString() + "-" + second_step.ToString();
        }
        else
        {
            log_id = id.ToString();
        }

        App.ProxyMgr.ApplicationProxy.SendFTELog(log_id);

        if (save)
        {
            PlayerPrefs.SetInt(FTEEventKey, curr_fte_event_log_id);
            PlayerPrefs.SetInt(FTESecondStepKey, curr_second_step);
        }
    }
    #endregion

    /// <summary>
    /// Subscribes first so that no event posted by the steps is missed. It then disables scene
    /// gestures, turns on the fake-mode and FTE-log flags, and starts RunFTE through Task.Recursion
    /// as a coroutine of this module.
    /// </summary>
    public override void OnRegister()
    {
        base.OnRegister();

        App.EventMgr.PostHandler += OnEvent;

        AppEnv.SceneGestureEnabled = false;
        AppEnv.IsFTEFakeFode = true;
        App.ProxyMgr.ApplicationProxy.isSendFTELog = true;

        StartCoroutine(Task.Recursion(RunFTE()));
    }

    /// <summary>
    /// Undoes each flag that OnRegister set and clears the UI names registered with
    /// FTEMask.SetResponsbleUIName. The base class is called last.
    /// </summary>
    public override void OnRemove()
    {
        App.EventMgr.PostHandler -= OnEvent;

        AppEnv.SceneGestureEnabled = true;
        AppEnv.IsFTEFakeFode = false;
        App.ProxyMgr.ApplicationProxy.isSendFTELog = false;

        SingleInstanceComponent<FTEMask>.Get().ClearUIResponsbleCheck();

        base.OnRemove();
    }

    /// <summary>
    /// Set only by FTEStop. ExecFTESteps checks it before starting each step, so the loop ends
    /// after the current step returns, and then cleanup runs as on normal completion.
    /// </summary>
    private bool interrupted = false;

    /// <summary>
    /// Attached to App.EventMgr.PostHandler, so it sees every event posted while the module is
    /// registered.
    /// </summary>
    private void OnEvent(EventId eventId, object param)
    {
        // Stops the current step, clears AppEnv.IsFTE and announces FTEFinish. The early return
        // keeps FTEStop itself away from the step and the router.
        if(eventId == EventId.FTEStop)
        {
            interrupted = true;

            if (_curStep != null)
            {
                _curStep.StopSelf();
            }
            AppEnv.IsFTE = false;
            App.EventMgr.Post(EventId.FTEFinish, null);
            return;
        }

        int eventIdInt = (int)eventId;

        // The current step gets the event before any routed handler does.
        if (_curStep != null)
        {
            _curStep.OnEvent(eventId, param);
        }

        if (_nRouter.ContainsKey(eventIdInt))
        {
            EventKit.EventHandler hander = _nRouter[eventIdInt];
            // A null handler stored through SetResponder is ignored rather than invoked.
            if (hander != null)
            {
                hander(param);
            }
        }
    }

    /// <summary>
    /// InitFTE must come first, because the builder's guards read the checkpoint that InitFTE
    /// loads. ExecFTESteps then runs the list that LoadFTEGDSNew filled.
    /// </summary>
    private IEnumerator RunFTE()
    {
        InitFTE();
        LoadFTEGDSNew();
        yield return ExecFTESteps();
    }

    /// <summary>
    /// Loads the keys, checkpoint and log marks, applies the stored camp to the player, prepares
    /// offline data for the checkpoint, and creates the FTE GUI.
    /// </summary>
    private void InitFTE()
    {
        InitPlayerFTEInfo();
        // Read once here. On a fresh start the camp picked later in the choose-camp step updates
        // FTEUtils but not _myCamp.
        _myCamp = FTEUtils.campInt;

        OfflineDataHooker.PrepareOfflineLaunch(_curStepSavePoint);
        App.ProxyMgr.PlayerProxy.player.campType = (proto_structs.CampType)_myCamp;

        App.GUIMgr.CreateFTE(false);
    }

    /// <summary>
    /// Builds "mobileId:realmId:appVersion". For example, mobile id "abc" on realm 7 with version
    /// "1.2.0" gives "abc:7:1.2.0". Realm 0 simply yields ":0:" in the middle.
    /// </summary>
    private static string GetFteSavePrefix()
    {
        uint realmId = App.ProxyMgr.LoginProxy.CurrentCreatingRealmId; 
        if (realmId == 0) 
        {
        }
        // 与登录的时候做区别
        string mobileId = App.ProxyMgr.ApplicationProxy.mobileId;
        // realmId is a uint and formats as a plain decimal number inside the key.
        string prefix = mobileId + ":" + realmId + ":" + PlatformManager.Instance.Utils.GetAppVersion();
        return prefix;
    }
    
    /// <summary>
    /// Rebuilds all three keys with the current prefix before any read, so progress read here
    /// matches the device, realm and version in use. Missing keys start both log counters at 0.
    /// </summary>
    private void InitPlayerFTEInfo()
    {
        // AMS相关，需要包含realmId，否则跨服时会将一个服务器的FTE进度给另一个服务器
        FTESaveKey = GetFteSavePrefix() +  ":" + "FTESave";
        FTEEventKey = GetFteSavePrefix() + ":" + "fte_event_log_id";
        FTESecondStepKey = GetFteSavePrefix() + ":" + "fet_second_step";

        // GetFteStepSavePoint also rewrites FTESaveKey to the same prefixed value.
        _curStepSavePoint = GetFteStepSavePoint();

        if (PlayerPrefs.HasKey(FTEEventKey))
        {
            curr_fte_event_log_id = PlayerPrefs.GetInt(FTEEventKey);
        }
        else
        {
            curr_fte_event_log_id = 0;
        }

        if (PlayerPrefs.HasKey(FTESecondStepKey))
        {
            curr_second_step = PlayerPrefs.GetInt(FTESecondStepKey);
        }
        else
        {
            curr_second_step = 0;
        }

        // A non-NONE checkpoint supplied by LoginProxy takes precedence over the locally stored
        // one.
        if (App.ProxyMgr.LoginProxy.FteBeginSavePoint != FTEStepSavePoint.NONE)
        {
            _curStepSavePoint = App.ProxyMgr.LoginProxy.FteBeginSavePoint;
        }
    }

    /// <summary>
    /// Public and static, so it can run before InitPlayerFTEInfo. It recomputes FTESaveKey itself,
    /// so both this read and a later SavePlayerFTEInfo use the prefixed key. It returns NONE when
    /// nothing is stored.
    /// </summary>
    public static FTEStepSavePoint GetFteStepSavePoint()
    {
        // 匹配400、401服的问题
        FTESaveKey = GetFTESaveKey();
        if (PlayerPrefs.HasKey(FTESaveKey))
        {
            // The stored int is cast straight back to the enum, so the enum's numeric values must
            // stay stable across builds.
            return (FTEStepSavePoint)PlayerPrefs.GetInt(FTESaveKey);
        }
        else
        {
            return FTEStepSavePoint.NONE;
        }
    }
    /// <summary>
    /// Produces the same key format that InitPlayerFTEInfo assigns to FTESaveKey.
    /// </summary>
    private static string GetFTESaveKey()
    {
        return GetFteSavePrefix() + ":" + "FTESave";
    }
    /// <summary>
    /// Updates the in-memory checkpoint and persists it under FTESaveKey. Steps already built are
    /// not changed by this, but lambdas that read _curStepSavePoint afterwards see the new value.
    /// </summary>
    public static void SavePlayerFTEInfo(FTEStepSavePoint newSave)
    {
        _curStepSavePoint = newSave;
        PlayerPrefs.SetInt(FTESaveKey, (int) newSave);
    }

    /// <summary>
    /// Removes only the checkpoint key. The log marks are kept.
    /// </summary>
    private void DeletePlayerFTEInfo()
    {
        PlayerPrefs.DeleteKey(FTESaveKey);
    }

    /// <summary>
    /// Removes both log-mark keys. The next InitPlayerFTEInfo then starts them at 0.
    /// </summary>
    private void DeletePlayerEventInfo()
    {
        PlayerPrefs.DeleteKey(FTEEventKey);
        PlayerPrefs.DeleteKey(FTESecondStepKey);
    }
    /// <summary>
    /// Runs each step in list order and waits on its Exec enumerator. _curStep is set before Exec
    /// so events raised during the step reach it. When the loop ends, whether finished or
    /// interrupted, it removes this module and JobWatchModule by name and destroys the FTE GUI.
    /// </summary>
    private IEnumerator ExecFTESteps()
    {
        foreach (var step in _steps)
        {
            if(interrupted)
            {
                break;
            }
            _curStep = step;
            yield return _curStep.Exec();
        }
        App.Game.RemoveModule("FTEModule");
        App.Game.RemoveModule("JobWatchModule");

        App.GUIMgr.DestroyFTE();

        yield break;
    }

    /// <summary>
    /// Each guarded block below is included only when the checkpoint is below its own save point,
    /// and the block ends by saving that point. The enum order must therefore follow the play
    /// order. Lambdas run when their step executes, not while the list is built.
    /// </summary>
    private void LoadFTEGDSNew()
    {
        //初始化声音数据
        FTETempVoiceData.initFTEVoices(_curStepSavePoint);

        //BEGIN
        _steps.Add(new FTEStepAction(() =>
        {
            // Runs first in every resume path. It hides mask elements, focuses a null trigger and
            // posts LoginSceneStatus false.
            SingleInstanceComponent<FTEMask>.Get().HideAll();
            SingleInstanceComponent<FTEMask>.Get().FocusTrigger(null, true);
            App.EventMgr.Post(EventId.LoginSceneStatus, false);
            // Fte music plays only before the city phase. Later resumes start the city music
            // further on instead.
            if (_curStepSavePoint < FTEStepSavePoint.FIRSTSIEGE)
            {
                App.SoundMgr.PlayFteBgm();
            }

        }));

        //fte阶段
        #region 新fte阶段
        if (_curStepSavePoint == FTEStepSavePoint.NONE)
        {
            // Fresh start only (checkpoint NONE). The comic intro and camp choice follow. Each
            // narration line is followed by a log action, so the reported id tracks how far the
            // player read.
            _steps.Add(new FTEStepAction(() => 
            {
                SendFteEventLog(FTE_Event_Log_ID.Click_step1, 0);
            }));

            //漫画界面
            _steps.Add(new FTEStepComicsMaskShow());
            // Comic pages use slot 0. Later pages hide slot 0 first and then show the next image
            // in the same slot.
            _steps.Add(new FTEStepComicsPictureShow(0, "fteComics_0"));

            _steps.Add(new FTEStepNarrationSpeak(new List<string> { DI18n.T("fte.dialog.event1") }, true));
            _steps.Add(new FTEStepAction(() =>
            {
                SendFteEventLog(FTE_Event_Log_ID.Click_step2, 0);
            }));
            _steps.Add(new FTEStepNarrationSpeak(new List<string> { DI18n.T("fte.dialog.event2") }, true));
            _steps.Add(new FTEStepAction(() =>
            {
                SendFteEventLog(FTE_Event_Log_ID.Click_step3, 0);
            }));
            _steps.Add(new FTEStepNarrationSpeak(new List<string> { DI18n.T("fte.dialog.event3") }, true));
            _steps.Add(new FTEStepAction(() =>
            {
                SendFteEventLog(FTE_Event_Log_ID.Click_step4, 0);
            }));

            //漫画界面
            _steps.Add(new FTEStepComicsPictureHide(0));//关闭
            _steps.Add(new FTEStepComicsPictureShow(0, "fteComics_1"));//进入

            _steps.Add(new FTEStepNarrationSpeak(new List<string> { DI18n.T("fte.dialog.event4") }, true));
            _steps.Add(new FTEStepAction(() =>
            {
                SendFteEventLog(FTE_Event_Log_ID.Click_step5, 0);
            }));
            _steps.Add(new FTEStepNarrationSpeak(new List<string> { DI18n.T("fte.dialog.event5") }, true));
            _steps.Add(new FTEStepAction(() =>
            {
                SendFteEventLog(FTE_Event_Log_ID.Click_step6, 0);
            }));

            //漫画界面
            _steps.Add(new FTEStepComicsPictureHide(0));//关闭
            _steps.Add(new FTEStepComicsPictureShow(0, "fteComics_2"));//进入

            _steps.Add(new FTEStepNarrationSpeak(new List<string> { DI18n.T("fte.dialog.event6") }, true));
            _steps.Add(new FTEStepAction(() =>
            {
                SendFteEventLog(FTE_Event_Log_ID.Click_step7, 0);
            }));
            _steps.Add(new FTEStepNarrationSpeak(new List<string> { DI18n.T("fte.dialog.event7") }, true));
            _steps.Add(new FTEStepAction(() =>
            {
                SendFteEventLog(FTE_Event_Log_ID.Click_step8, 0);
            }));
            _steps.Add(new FTEStepNarrationSpeak(new List<string> { DI18n.T("fte.dialog.event8") }, true));
            _steps.Add(new FTEStepAction(() =>
            {
                SendFteEventLog(FTE_Event_Log_ID.Click_step9, 0);
            }));

            //漫画界面
            _steps.Add(new FTEStepComicsPictureHide(0));//关闭
            _steps.Add(new FTEStepComicsPictureShow(0, "fteComics_3"));//进入

            _steps.Add(new FTEStepNarrationSpeak(new List<string> { DI18n.T("fte.dialog.event9") }, true));
            _steps.Add(new FTEStepAction(() =>
            {
                SendFteEventLog(FTE_Event_Log_ID.Click_step10, 0);
            }));
            //漫画界面
            _steps.Add(new FTEStepComicsPictureHide(0));//关闭
            _steps.Add(new FTEStepComicsPictureShow(0, "fteComics_4"));//进入

            _steps.Add(new FTEStepNarrationSpeak(new List<string> { DI18n.T("fte.dialog.event10") }, true));
            _steps.Add(new FTEStepAction(() =>
            {
                SendFteEventLog(FTE_Event_Log_ID.Click_step11, 0);
            }));
            //漫画界面关闭
            _steps.Add(new FTEStepComicsPictureHide(0));

            // The mask is turned off so the ChooseCamp dialog, opened for the realm being created,
            // can be used. The options value makes the dialog open wait only for the animation
            // lock.
            _steps.Add(new FTEStepAction(() =>
            {
                //弹出派系选择页面，关闭界面
                SingleInstanceComponent<FTEMask>.Get().SetMask(false);
                App.GUIMgr.OpenDialog(GUIDialogId.ChooseCamp, App.ProxyMgr.LoginProxy.CurrentCreatingRealmId,
                    options: GUIMgr.GUIDialogWaitOption.WaitForAnimLockOnly);
            }));
            // Hides the comic layer so the camp dialog shows through.
            _steps.Add(new FTEStepComicsMaskHide());

            //玩家选择相信，等待派系选择界面
            _steps.Add(new FTEStepAction(() =>
            {
                //挖空界面，做点击表现
                SingleInstanceComponent<FTEMask>.Get().SetMask(false);
            }));

            // Waits until FteChooseCampFinish is posted. The callback turns the mask back on and
            // copies the chosen camp into FTEUtils before logging.
            _steps.Add(new FTEStepWaitAnyEvent(new EventId[] { EventId.FteChooseCampFinish },() =>
            {
                //选择完成后，记录选择，做连接体表现
                SingleInstanceComponent<FTEMask>.Get().SetMask(true);

                FTEUtils.campType = App.ProxyMgr.LoginProxy.CurrentCampType;
                FTEUtils.campInt = (int)App.ProxyMgr.LoginProxy.CurrentCampType;
                SendFteEventLog(FTE_Event_Log_ID.Click_step12, 0);
            }));
            // Covers the scene with the comic mask again after the choice.
            _steps.Add(new FTEStepComicsMaskShow());
            _steps.Add(new FTEStepAction(() =>
            {
                // FakePlayer still receives NONE here, because the save on the next line has not
                // run yet.
                OfflineDataHooker.FakePlayer(_curStepSavePoint);
                SavePlayerFTEInfo(FTEStepSavePoint.CHOOSECAMP);
            }));

        }
        else
        {
            // Resume path. A stored camp that is negative or at least CAMP_IDLE is replaced by the
            // recommended camp from LoginProxy. For example, -1 becomes the recommended one.
            int curCamp = ChooseCampMediator.GetCurrentSelectedCamp(App.ProxyMgr.ApplicationProxy.mobileId, App.ProxyMgr.LoginProxy.CurrentCreatingRealmId);
            if (curCamp < 0 || curCamp >= (int)proto_structs.CampType.CAMP_IDLE)
                ChooseCampMediator.SetCurrentSelectedCamp((int)App.ProxyMgr.LoginProxy.CampList.recommended, App.ProxyMgr.ApplicationProxy.mobileId, App.ProxyMgr.LoginProxy.CurrentCreatingRealmId);
        }

        //派系选择之后进入城市界面
        #region 新fte阶段出主城
        if (_curStepSavePoint < FTEStepSavePoint.FIRSTSIEGE)
        {
            if (_curStepSavePoint != FTEStepSavePoint.FIRSTSIEGE)
            {
                _steps.Add(new FTEStepComicsMaskShow());
            }

            // City-entry block, run when the checkpoint is below FIRSTSIEGE. It continues the
            // comics, loads the city and ends by saving FIRSTSIEGE.
            _steps.Add(new FTEStepAction(() =>
            {
                SendFteEventLog(FTE_Event_Log_ID.Click_step13, 0);
            }));
            _steps.Add(new FTEStepComicsPictureShow(0, "fteComics_5"));

            // Narrates the camp that was selected.
            _steps.Add(new FTEStepNarrationTellSelectCamp(true));

            _steps.Add(new FTEStepAction(() =>
            {
                SendFteEventLog(FTE_Event_Log_ID.Click_step14, 0);
            }));
            // Stacks images in slots 1 and 2 over slot 0 with a 0.2 second gap. They are hidden
            // below from the top slot down.
            _steps.Add(new FTEStepComicsPictureShow(1, "fteComics_5_1"));
            _steps.Add(new FTEStepWait(0.2f));
            _steps.Add(new FTEStepComicsPictureShow(2, "fteComics_5_2"));
            _steps.Add(new FTEStepNarrationSpeak(new List<string> { DI18n.T("fte.dialog.event12") }, true));
            _steps.Add(new FTEStepComicsPictureHide(2));
            _steps.Add(new FTEStepComicsPictureHide(1));
            _steps.Add(new FTEStepComicsPictureHide(0));

            _steps.Add(new FTEStepAction(() =>
            {
                // Two reports share one id, with second values 1 and then 2. Both pass the
                // high-water check only because 2 is greater than 1. Swapping them would drop the
                // second report.
                SendFteEventLog(FTE_Event_Log_ID.Click_step15, 1);
            }));

            _steps.Add(new FTEStepComicsPictureShow(0, "fteComics_6"));
            _steps.Add(new FTEStepNarrationSpeak(new List<string> { DI18n.T("fte.dialog.event13") }, true));            
            _steps.Add(new FTEStepAction(() =>
            {
                SendFteEventLog(FTE_Event_Log_ID.Click_step15, 2);
            }));
            _steps.Add(new FTEStepNarrationSpeak(new List<string> { DI18n.T("fte.dialog.event14") }, true));
            _steps.Add(new FTEStepAction(() =>
            {
                SendFteEventLog(FTE_Event_Log_ID.Click_step16, 0);
            }));
            _steps.Add(new FTEStepComicsPictureHide(0)); 

            // Shows and then hides the chapter picture before the city loads.
            _steps.Add(new FTEStepChapterPictureShow());
            _steps.Add(new FTEStepChapterPictureHide());

            _steps.Add(new FTEStepAction(() =>
            {
                // Assigns an empty callback, so any CitySceneLoadedHandler set earlier will not
                // run when the city scene loads.
                App.GUIMgr.CitySceneLoadedHandler = delegate()
                {
                }
                ;
            }));

            // Loads the city. The callback posts an event that disables city gestures, so the
            // camera stays under step control.
            _steps.Add(new FTEStepLoadCity(false, () =>
            {
                App.EventMgr.Post(EventId.CityViewInteractiveGestureEnabled, false);
            }, null));

            _steps.Add(new FTEStepAction(() =>
            {
                // Stops whatever music is playing before starting the city playlist, so the two do
                // not overlap.
                App.SoundMgr.StopAllBgmAndRandomList();
                App.SoundMgr.PlayCityBgmAndRandomList();
            }));

            _steps.Add(new FTEStepAction(() =>
            {
                SendFteEventLog(FTE_Event_Log_ID.Click_step17, 0);
            }));

            //镜头初始位置
            _steps.Add(new FTEStepCityCameraMove(new Vector3(2f, 12f, -15f), 0.001f));
            // The previous move has a near-zero duration and jumps the camera while the comic mask
            // still covers the screen. Only then is the mask removed, before the slower 3 second
            // move.
            _steps.Add(new FTEStepComicsMaskHide());
            //镜头拉近3秒
            _steps.Add(new FTEStepCityCameraMove(new Vector3(-4.8f, 6.45f, -14.41f),3f));

            _steps.Add(new FTEStepAction(() =>
            {
                // The fte zombie manager is created after the camera move finishes.
                CityView.Current.CreateZombieManagerFte();
            }));

            _steps.Add(new FTEStepAction(() => 
            {
                // Switches to the main chrome. In the callback, the first-login flag makes the Lua
                // "firstEnterCity" event fire only while isFirstLoginFinish is false on the
                // application proxy.
                App.GUIMgr.SwitchChrome(Chrome.ChromeType.MainChrome, () =>
                {
                    App.EventMgr.Post(EventId.SyncCollectAnimationPos);

                    //切换界面，执行第一次进入city，存储的逻辑
                    if (!App.ProxyMgr.ApplicationProxy.isFirstLoginFinish)
                    {
                        App.ProxyMgr.ApplicationProxy.isFirstLoginFinish = true;
                        // Passes true together with a BOOLEAN type tag and a type name string, as
                        // the Lua event expects.
                        App.EventMgr.PostLuaEvent("firstEnterCity", new object[] { true, (int)GarroNo.LuaDataType.BOOLEAN, "string" });
                    }

                }, true);
            }));

            // FIRSTSIEGE is saved only after MainChromeLoaded arrives, so a restart before then
            // replays the whole city entry.
            _steps.Add(new FTEStepWaitAnyEvent(new EventId[] { EventId.MainChromeLoaded }));
            _steps.Add(new FTEStepAction(() =>
            {
                SavePlayerFTEInfo(FTEStepSavePoint.FIRSTSIEGE);
            }));
        }
        else
        {
            //加载城市页面
            _steps.Add(new FTEStepLoadCity(false, () =>
            {
				// Resume at FIRSTSIEGE or later loads the city directly, without comics or the
				// camera intro.
				App.EventMgr.Post(EventId.CityViewInteractiveGestureEnabled, false);
            }, null));
            _steps.Add(new FTEStepAction(() =>
            {
                App.SoundMgr.PlayCityBgmAndRandomList();
            }));
            //假数据之后出发第一次攻击
            if (_curStepSavePoint < FTEStepSavePoint.SHOWZOMBIEINCITY)
            {
                // Only for resumes between FIRSTSIEGE and SHOWZOMBIEINCITY. It recreates the fte
                // zombie manager and snaps the camera within 0.01 s to the position where the
                // fresh path's 3 second move ends.
                _steps.Add(new FTEStepAction(() =>
                {
                    CityView.Current.CreateZombieManagerFte();
                }));
                _steps.Add(new FTEStepCityCameraMove(new Vector3(-4.8f, 6.45f, -14.41f), 0.01f));
            }
        }
        #endregion
        #endregion

        //假数据之后出发第一次攻击
        if (_curStepSavePoint < FTEStepSavePoint.SHOWZOMBIEINCITY)
        {
            //出现npc头像
            Dictionary<string, object> npcParam = new Dictionary<string, object>();
            // Fills the "camp_npc_name" placeholder of event15 with this literal value.
            npcParam.Add("camp_npc_name", "[boss]");

            _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Host));
            // The text list and key list are passed in parallel, one key per translated line.
            _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom,
                new List<string> { DI18n.T("fte.dialog.event15", npcParam) }, new List<string> { "fte.dialog.event15" }));
            
            //假sb说话，“顺利完成了”
            _steps.Add(new FTEStepAction(() =>
            {
                SendFteEventLog(FTE_Event_Log_ID.Click_step18, 0);
            }));

            _steps.Add(new FTEStepNPCShow(FTEMask.Position.RightBottom, FTEStepNPCShow.NPCType.Myself));
            _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.RightBottom,
                new List<string> { DI18n.T("fte.dialog.event16") }, new List<string> { "fte.dialog.event16" }));

            //真人说话，“这是我们的领主”
            _steps.Add(new FTEStepAction(() =>
            {
                SendFteEventLog(FTE_Event_Log_ID.Click_step19, 0);
            }));

            _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));
            _steps.Add(new FTEStepNPCHide(FTEMask.Position.RightBottom));

            // Puts the fte zombie raid into its Wait state before waiting for the box click.
            _steps.Add(new FTEStepAction(() =>
            {
                CityView.Current.ChangeZombieManagerFteStatus(ZombieRaidStateFte.Wait);
            }));

            //等待玩家点击宝箱
            _steps.Add(new FTEStepCityBoxClick());

            // The fte zombie manager is unloaded before the regular one is created, so the two
            // managers never exist at the same time.
            _steps.Add(new FTEStepAction(() =>
            {
                CityView.Current.UnloadZombieManagerFte();
            }));

            _steps.Add(new FTEStepAction(() =>
            {
                CityView.Current.CreateZombieManager();
            }));

            _steps.Add(new FTEStepAction(() =>
            {
                SendFteEventLog(FTE_Event_Log_ID.Click_step22, 0);
            }));
            _steps.Add(new FTEStepAction(() => 
            {
                // SHOWZOMBIEINCITY is saved as the last step of this block.
                SavePlayerFTEInfo(FTEStepSavePoint.SHOWZOMBIEINCITY);
            }));
        }
        else
        {
            // For resumes at SHOWZOMBIEINCITY or later, only the regular zombie manager is
            // created.
            _steps.Add(new FTEStepAction(() =>
            {
                CityView.Current.CreateZombieManager();
            }));
        }        

        //进入关卡出现星球地图
        if (_curStepSavePoint < FTEStepSavePoint.PUSHFIRSTLEVEL)
        {
            // First-level block, included when the checkpoint is below PUSHFIRSTLEVEL. It ends
            // with fake level data and saves PUSHFIRSTLEVEL.
            _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Host));
            _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom,
                new List<string> { DI18n.T("fte.dialog.event18") }, new List<string> { "fte.dialog.event18" }));

            //“现在进入第一个领地关卡”
            _steps.Add(new FTEStepAction(() =>
            {
                SendFteEventLog(FTE_Event_Log_ID.Click_step23, 0);
            }));

            _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));

            // Focuses the slot and then waits for the player to click it. The same slot is used
            // again for the second level.
            _steps.Add(new FTEStepCitySlotFocus(113));
            _steps.Add(new FTEStepCitySlotClick(113));
            _steps.Add(new FTEStepAction(() =>
            {
                //进入关卡
                SendFteEventLog(FTE_Event_Log_ID.Click_step24, 0);
            }));

            // Finds the named trigger on FTEMask, projects its world position to screen space with
            // the GUI camera, and places a hollow of size 0.2 there.
            _steps.Add(new FTEStepAction(() =>
            {
                //挖空挑战值
                var triger = SingleInstanceComponent<FTEMask>.Get().GetTrigger("GameLevelChallengeButton");
                var pos = App.GUIMgr.currentCamera.cachedCamera.WorldToScreenPoint(triger.transform.position);
                SingleInstanceComponent<FTEMask>.Get().SetHollowPos(pos, 0.2f);
            }));

            // Waits for a click on that trigger.
            _steps.Add(new FTEStepUIClick_Trigger("GameLevelChallengeButton"));

            _steps.Add(new FTEStepAction(() =>
            {
                //关闭一阶段的星球2321 界面，进入一阶段的关卡地图2325
                SendFteEventLog(FTE_Event_Log_ID.Click_step25, 0);
            }));

            // Removes the hollow once the click has happened, before the NPC speaks.
            _steps.Add(new FTEStepAction(() =>
            {
                SingleInstanceComponent<FTEMask>.Get().HideHollow();
            }));

            _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Host));
            _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom,
                new List<string> { DI18n.T("fte.dialog.event19") }, new List<string> { "fte.dialog.event19" }));

            //“现在进入第一个领地关卡”
            _steps.Add(new FTEStepAction(() =>
            {
                SendFteEventLog(FTE_Event_Log_ID.Click_step26, 0);
            }));

            //“找到领地所在的位置，点击确认”
            _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom,
                new List<string> { DI18n.T("fte.dialog.event20") }));

            _steps.Add(new FTEStepAction(() =>
            {
                SendFteEventLog(FTE_Event_Log_ID.Click_step27, 0);
            }));

            _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));

            // Same projection, plus a screen offset of (110,-20) and a smaller hollow size of
            // 0.15.
            _steps.Add(new FTEStepAction(() =>
            {
                //挖空挑战值
                var triger = SingleInstanceComponent<FTEMask>.Get().GetTrigger("PveSpaceInfoDialogAttackButton");
                var pos =
                    App.GUIMgr.currentCamera.cachedCamera.WorldToScreenPoint(triger.transform.position) +
                    new Vector3(110, -20);
                SingleInstanceComponent<FTEMask>.Get().SetHollowPos(pos, 0.15f);
            }));
            //假数据之后，后台发送新任务，点击任务
            if (FTEUtils.CheckShowFTEBattle())
            {
                // With the battle shown, clicking attack closes all dialogs and plays the
                // first-level battle. The flow then waits for FTEGamelevelBattleEnd with the mask
                // off.
                _steps.Add(new FTEStepUIClick_Trigger("PveSpaceInfoDialogAttackButton",true,null,(status)=>{
                    App.GUIMgr.CloseAllDialogs();
                    OfflineDataHooker.PlayFirstLevelBattle();
                }));

                _steps.Add(new FTEStepAction(() =>
                {
                    SingleInstanceComponent<FTEMask>.Get().HideHollow();
                    SingleInstanceComponent<FTEMask>.Get().SetMask(false);
                }));

                _steps.Add(new FTEStepWaitAnyEvent(new EventId[] { EventId.FTEGamelevelBattleEnd }, () =>
                {
                    // Turns the mask back on and restarts the city music once the battle has
                    // ended.
                    SingleInstanceComponent<FTEMask>.Get().SetMask(true);
                    App.SoundMgr.PlayCityBgmAndRandomList();
                }));

    

            }
            else
            {
                // Without the battle, Click_step28 is reported with 1. The shared report further
                // down then adds 3 for the same id.
                _steps.Add(new FTEStepAction(() =>
                {
                    SendFteEventLog(FTE_Event_Log_ID.Click_step28, 1);
                }));

                _steps.Add(new FTEStepUIClick_Trigger("PveSpaceInfoDialogAttackButton", true, null, (status) =>
                {
                    OfflineDataHooker.PlayFirstLevelBattle();
                }));

                _steps.Add(new FTEStepAction(() =>
                {
                    SingleInstanceComponent<FTEMask>.Get().HideHollow();
                    SingleInstanceComponent<FTEMask>.Get().SetMask(false);
                }));

                // Waits for the single event that closes the result dialog, then closes all
                // dialogs, the GameLevelLayout Lua layout, and turns the mask back on.
                _steps.Add(new FTEStepWaitEvent(EventId.FteNoShowBattleCloseResultDialog, () =>
                {
                    App.GUIMgr.CloseAllDialogs();
                    App.GUIMgr.CloseLuaLayout("GameLevelLayout");
                    SingleInstanceComponent<FTEMask>.Get().SetMask(true);
                }));
 
            }

            _steps.Add(new FTEStepAction(() =>
            {
                // Runs after either branch. In the battle branch it is the only Click_step28
                // report.
                SendFteEventLog(FTE_Event_Log_ID.Click_step28, 3, true);//第一个成功关卡后上报
            }));
            _steps.Add(new FTEStepAction(() =>
            {
                //修改假数据，第一阶段结束
                OfflineDataHooker.FakeGameLevel(2);
            }));
            _steps.Add(new FTEStepAction(() =>
            {
                SavePlayerFTEInfo(FTEStepSavePoint.PUSHFIRSTLEVEL);
            }));
        }
        

        //推送任务1和后续处理
        #region 一个新的任务链，
        if (_curStepSavePoint < FTEStepSavePoint.GETGENERALQUEST)
        {
            // Dispatches a fake QUESTS response for quest 1 and then marks all responses received,
            // as the later fake dispatches also do.
            _steps.Add(new FTEStepAction(() =>
            {
                App.SocketMgr.FakeDispatch(ResponseId.QUESTS, OfflineDataHooker.FakeQuests(1, true));
                App.SocketMgr.FakeReceivedAllRCs();
            }));

            _steps.Add(new FTEStepAction(() =>
            {
                SendFteEventLog(FTE_Event_Log_ID.Click_step29, 0);
            }));

            _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Host));
            _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom,
                new List<string> { DI18n.T("fte.dialog.event21") }, new List<string> { "fte.dialog.event21" }));

            //“让我来帮你完成任务吧”，点击“走你”按钮领取任务【主界面任务完成宣言标识闪烁】
            _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));

            _steps.Add(new FTEStepAction(() =>
            {
                SendFteEventLog(FTE_Event_Log_ID.Click_step30, 0);
            }));

            //任务1的奖励，点击办理完成任务
            var questStep = new FTEStepClaimQuestReward();
            // The reward step for quest 1 is told the next quest id and that it grants a general.
            questStep.questId = 1;
            questStep.nextQuestId = 2;
            questStep.isGainGeneral = true;
            _steps.Add(questStep);

            //假数据之后获得将领
            _steps.Add(new FTEStepAction(() =>
            {
                // The fake general list is dispatched in stages 0, 1 and 2 across this and the
                // next block.
                App.SocketMgr.FakeDispatch(ResponseId.GENERAL_LIST, OfflineDataHooker.FakeGeneralList(FTEStepSavePoint.GETGENERALQUEST, 0));
            }));

            _steps.Add(new FTEStepAction(() =>
            {
                SavePlayerFTEInfo(FTEStepSavePoint.GETGENERALQUEST);
            }));
        }
        #endregion

        // Added regardless of the checkpoint. The high-water check drops it when a later id was
        // already reported.
        _steps.Add(new FTEStepAction(() =>
        {
            SendFteEventLog(FTE_Event_Log_ID.Click_step33, 0);
        }));

        if (_curStepSavePoint < FTEStepSavePoint.FORMATIONGENERAL)
        {
            _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Host));
            _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom,
                new List<string> { DI18n.T("fte.dialog.event22") }, new List<string> { "fte.dialog.event22" }));

            _steps.Add(new FTEStepAction(() =>
            {
                SendFteEventLog(FTE_Event_Log_ID.Click_step34, 0);
            }));

            _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));

            // Posts FTEAddTriggerMarchTeamMenu in the same action, before the
            // ConsoleNavigationMenu0 trigger is looked up. The hollow is offset by (70,-50).
            _steps.Add(new FTEStepAction(() =>
            {
                //招募将领组件的意义
                //进入行军界面，修改队列显示
                App.EventMgr.Post(EventId.FTEAddTriggerMarchTeamMenu);

                //排除空白将领
                var triger = SingleInstanceComponent<FTEMask>.Get().GetTrigger("ConsoleNavigationMenu0");
                var pos = App.GUIMgr.currentCamera.cachedCamera.WorldToScreenPoint(triger.transform.position) + new Vector3(70f,-50f);
                SingleInstanceComponent<FTEMask>.Get().SetHollowPos(pos, 0.2f);
            }));

            _steps.Add(new FTEStepUIClick_Trigger("ConsoleNavigationMenu0"));

            _steps.Add(new FTEStepAction(() =>
            {
                SingleInstanceComponent<FTEMask>.Get().HideHollow(); 
            }));

            _steps.Add(new FTEStepAction(() =>
            {
                //招募将领组件的意义
                SendFteEventLog(FTE_Event_Log_ID.Click_step35, 0);
            }));

            // Waits one second after the menu click before the drag sequence starts.
            _steps.Add(new FTEStepWait(1f));

            _steps.Add(new FTEStepAction(() =>
            {
                //锁住其他触发区域
                SingleInstanceComponent<FTEMask>.Get().SetMask(true);
                // Registers the general item, "squadUnit3" and the drag content with the mask.
                // OnRemove clears this list with ClearUIResponsbleCheck.
                SingleInstanceComponent<FTEMask>.Get().SetResponsbleUIName(new System.Collections.Generic.List<string>() { "GeneralItem_0_0", "squadUnit" + 3, "DragContent" });

                // Highlight index 2 goes with squadUnit3. The second drag below uses index 3 with
                // squadUnit4.
                App.EventMgr.Post(EventId.FTESquadCenterHighLightSquad,2);
            }));

            //播放列表拖动动画
            _steps.Add(new FTEPlayDropGeneralAnim("GeneralItem_0_0", "squadUnit" + 3, () =>
            {
                // The start callback posts the same index as the highlight. The end callback posts
                // the dragged pair as a Tupple.
                App.EventMgr.Post(EventId.FTEDragGeneralStart, 2);
            }, (obj1, obj2) =>
            {
                //把拖拽的两个东西放到一块。
                App.EventMgr.Post(EventId.FTEDragGeneralEnd, new Tupple<GameObject, GameObject>(obj1, obj2));
            }));

            _steps.Add(new FTEStepWait(0.5f));

            _steps.Add(new FTEStepAction(() =>
            {
                //通知小队中心，加入高亮表现逻辑
                SingleInstanceComponent<FTEMask>.Get().SetMask(true);
                // Replaces the registered names so the second drag targets squadUnit4.
                SingleInstanceComponent<FTEMask>.Get().SetResponsbleUIName(new System.Collections.Generic.List<string>() { "GeneralItem_0_0", "squadUnit" + 4, "DragContent" });
                App.EventMgr.Post(EventId.FTESquadCenterHighLightSquad, 3);
                
            }));

            _steps.Add(new FTEPlayDropGeneralAnim("GeneralItem_0_0", "squadUnit" + 4, () =>
            {
                App.EventMgr.Post(EventId.FTEDragGeneralStart, 3);
            }, (obj1, obj2) =>
            {
                //把拖拽的两个东西放到一块。
                App.EventMgr.Post(EventId.FTEDragGeneralEnd, new Tupple<GameObject, GameObject>(obj1, obj2));

            }));

            // Stage 1 fake data: general list, one march team and a three-type unit list, followed
            // by FakeReceivedAllRCs.
            _steps.Add(new FTEStepAction(() =>
            {
                App.SocketMgr.FakeDispatch(ResponseId.GENERAL_LIST, OfflineDataHooker.FakeGeneralList(FTEStepSavePoint.GETGENERALQUEST, 1));
                App.SocketMgr.FakeDispatch(ResponseId.MARCH_TEAM_LIST, OfflineDataHooker.CreateFakeMarchTeamList(1));
                var unitList = OfflineDataHooker.FakeUnitListEmpty();
                OfflineDataHooker.FakeUnitListAdd(unitList, TroopProxy.TroopType.Infantry, 1, 1154);
                OfflineDataHooker.FakeUnitListAdd(unitList, TroopProxy.TroopType.Cavalry, 1, 1000);
                OfflineDataHooker.FakeUnitListAdd(unitList, TroopProxy.TroopType.PikeMan, 1, 1000);
                App.SocketMgr.FakeDispatch(ResponseId.UNIT_LIST, unitList);
                App.SocketMgr.FakeReceivedAllRCs();
            }));

            //表现玩家高达点右上角的X，关闭当前队伍列表页面
            _steps.Add(new FTEStepWait(1f));

            // Places a hollow over the close button, offset by (10,-40).
            _steps.Add(new FTEStepAction(() =>
            {
                //挖空挑战值
                var triger = SingleInstanceComponent<FTEMask>.Get().GetTrigger("DialogTemplateCloseButton");
                var pos =
                    App.GUIMgr.currentCamera.cachedCamera.WorldToScreenPoint(triger.transform.position) +
                    new Vector3(10, -40);
                SingleInstanceComponent<FTEMask>.Get().SetHollowPos(pos, 0.2f);
            }));

            _steps.Add(new FTEStepUIClick_Trigger("DialogTemplateCloseButton"));

            _steps.Add(new FTEStepAction(() =>
            {
                SingleInstanceComponent<FTEMask>.Get().HideHollow();
            }));

            _steps.Add(new FTEStepAction(() =>
            {
                // Stage 2 fake data. It differs from stage 1 in the march team list argument and
                // the PikeMan amount.
                App.SocketMgr.FakeDispatch(ResponseId.GENERAL_LIST, OfflineDataHooker.FakeGeneralList(FTEStepSavePoint.GETGENERALQUEST, 2));
                App.SocketMgr.FakeDispatch(ResponseId.MARCH_TEAM_LIST, OfflineDataHooker.CreateFakeMarchTeamList(2));
                var unitList = OfflineDataHooker.FakeUnitListEmpty();
                OfflineDataHooker.FakeUnitListAdd(unitList, TroopProxy.TroopType.Infantry, 1, 1154);
                OfflineDataHooker.FakeUnitListAdd(unitList, TroopProxy.TroopType.Cavalry, 1, 1000);
                OfflineDataHooker.FakeUnitListAdd(unitList, TroopProxy.TroopType.PikeMan, 1, 954);
                App.SocketMgr.FakeDispatch(ResponseId.UNIT_LIST, unitList);
                App.SocketMgr.FakeReceivedAllRCs();
            }));

            // FORMATIONGENERAL is saved only after the stage 2 data has been dispatched.
            _steps.Add(new FTEStepAction(() =>
            {
                SavePlayerFTEInfo(FTEStepSavePoint.FORMATIONGENERAL);
            }));
        }

        // Unconditional, like the Click_step33 report, and dropped if a later id was already
        // reported.
        _steps.Add(new FTEStepAction(() =>
        {
            SendFteEventLog(FTE_Event_Log_ID.Click_step36, 0);
        }));

        if (_curStepSavePoint < FTEStepSavePoint.BUILDFRAM)
        {
            _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Host));
            _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom,
                new List<string> { DI18n.T("fte.dialog.event23") }, new List<string> { "fte.dialog.event23" }));

            //“客人，快来给你的城市建造一座农场吧”
            _steps.Add(new FTEStepAction(() =>
            {
                SendFteEventLog(FTE_Event_Log_ID.Click_step37, 0);
            }));

            _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));

            // The building step is configured through fields. buildingLevels maps the same slot as
            // slotId to the same level as buildingLv.
            var buildingStep = new FTEStepBuilding();
            buildingStep.step_logId = 37;
            buildingStep.buildingName = "farm";
            buildingStep.buildingLv = 1;
            buildingStep.slotId = 29;
            buildingStep.buildingLevels = new Dictionary<uint, uint>() { { 29, 1 } };
            _steps.Add(buildingStep);

            // The int 1 is converted to a float wait of one second.
            _steps.Add(new FTEStepWait(1));

            _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Host));

            //敲击建造完成
            _steps.Add(new FTEStepAction(() =>
            {
                SendFteEventLog(FTE_Event_Log_ID.Click_step40, 0);
            }));
            _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom,
                new List<string> { DI18n.T("fte.dialog.event24") }, new List<string> { "fte.dialog.event24" }));

            //“客人，你刚才敲击的是农场吗？我这就去解锁建造权限”
            _steps.Add(new FTEStepAction(() =>
            {
                SendFteEventLog(FTE_Event_Log_ID.Click_step41, 0);
            }));
            _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom,
                new List<string> { DI18n.T("fte.dialog.event25") }, new List<string> { "fte.dialog.event25" }));

            _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));
            //存储节点快照

            _steps.Add(new FTEStepAction(() =>
            {
                // BUILDFRAM is saved after the NPC dialogue about the farm.
                SavePlayerFTEInfo(FTEStepSavePoint.BUILDFRAM);
            }));
        }


        if (_curStepSavePoint < FTEStepSavePoint.TRAINSOLDIER)
        {
            // The training step gets its log id and slot through fields, and TRAINSOLDIER is saved
            // right after it.
            var trainingStep = new FTEStepTraining();
            trainingStep.step_logId = 42;
            trainingStep.slotId = 12;
            _steps.Add(trainingStep);
            _steps.Add(new FTEStepAction(() =>
            {
                SavePlayerFTEInfo(FTEStepSavePoint.TRAINSOLDIER);
            }));
        }

        //解锁第二关
        if (_curStepSavePoint < FTEStepSavePoint.PUSHSECONDLEVEL)
        {
            // Second-level block, included when the checkpoint is below PUSHSECONDLEVEL. Unlike
            // the earlier blocks, it does not save a checkpoint of its own.
            _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom,FTEStepNPCShow.NPCType.Host));
            _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom,
                new List<string> { DI18n.T("fte.dialog.event26") }, new List<string> { "fte.dialog.event26" }));

            //“友情提示，突破人口上限！点...”
            _steps.Add(new FTEStepAction(() =>
            {
                SendFteEventLog(FTE_Event_Log_ID.Click_step46, 0);
            }));
            _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom,
                new List<string> { DI18n.T("fte.dialog.event27") }, new List<string> { "fte.dialog.event27" }));

            _steps.Add(new FTEStepAction(() =>
            {
                //现在进入第二个领地关卡”点击跳转
                SendFteEventLog(FTE_Event_Log_ID.Click_step47, 0);
            }));
            _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));

            _steps.Add(new FTEStepCitySlotFocus(113));
       

            _steps.Add(new FTEStepAction(() =>
            {
                SendFteEventLog(FTE_Event_Log_ID.Click_step48, 0);
            }));
            _steps.Add(new FTEStepCitySlotClick(113));

            _steps.Add(new FTEStepAction(() =>
            {
                //挖空挑战值
                var triger = SingleInstanceComponent<FTEMask>.Get().GetTrigger("GameLevelChallengeButton");
                var pos = App.GUIMgr.currentCamera.cachedCamera.WorldToScreenPoint(triger.transform.position);
                SingleInstanceComponent<FTEMask>.Get().SetHollowPos(pos, 0.2f);
            }));

            _steps.Add(new FTEStepUIClick_Trigger("GameLevelChallengeButton"));

            _steps.Add(new FTEStepAction(() =>
            {
                SingleInstanceComponent<FTEMask>.Get().HideHollow();
            }));

            _steps.Add(new FTEStepAction(() =>
            {
                SendFteEventLog(FTE_Event_Log_ID.Click_step49, 0);
            }));

            //点击星球后关闭星球页面进入关卡挑战画面
            _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom,FTEStepNPCShow.NPCType.Host));
            _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom,
                new List<string> { DI18n.T("fte.dialog.event28") }, new List<string> { "fte.dialog.event28" }));
           
            //进入关卡地图
            _steps.Add(new FTEStepAction(() =>
            {
                SendFteEventLog(FTE_Event_Log_ID.Click_step50, 0);
            }));
            _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom,
                new List<string> { DI18n.T("fte.dialog.event29") }, new List<string> { "fte.dialog.event29" }));
            
            //被逮捕了做交换将领

            _steps.Add(new FTEStepAction(() =>
            {
                SendFteEventLog(FTE_Event_Log_ID.Click_step51, 0);
            }));
            _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));

            // Exchanges the generals in squadUnit3 and squadUnit4. The callback returns without
            // posting or resetting the mask when the mask or either trigger is missing.
            _steps.Add(new FTEPveExchangeGeneral("squadUnit" + 3, "squadUnit" + 4,() =>
            {
                if (SingleInstanceComponent<FTEMask>.Get() == null) return;

                var name1 = "squadUnit" + 3;
                var name2 = "squadUnit" + 4;
                FTETrigger obj1 = SingleInstanceComponent<FTEMask>.Get().GetTrigger(name1);
                FTETrigger obj2 = SingleInstanceComponent<FTEMask>.Get().GetTrigger(name2);
                if(obj1 == null || obj2 == null)return;
                App.EventMgr.Post(EventId.FTEPveExchangeGeneralEnd, new Tupple<GameObject, GameObject>(obj1.gameObject, obj2.gameObject));
                SingleInstanceComponent<FTEMask>.Get().SetMask(true);
            }));

            //出现开始战斗按钮
            _steps.Add(new FTEStepAction(() =>
            {
                //挖空挑战值
                var triger = SingleInstanceComponent<FTEMask>.Get().GetTrigger("PveSpaceInfoDialogAttackButton");
                // Places a hollow over the attack button, offset by (80,-20), with size 0.15.
                var pos =
                    App.GUIMgr.currentCamera.cachedCamera.WorldToScreenPoint(triger.transform.position) +
                    new Vector3(80, -20);
                SingleInstanceComponent<FTEMask>.Get().SetHollowPos(pos, 0.15f);
            }));
            //发actionlog的信息，战斗完成后前端本地假数据图片资源

            if (FTEUtils.CheckShowFTEBattle())
            {
                // With the battle shown, the flow waits for FTECreateUserEnd, not a battle-end
                // event.
                _steps.Add(new FTEStepUIClick_Trigger("PveSpaceInfoDialogAttackButton", true, null, (status) =>
                {   
                    App.GUIMgr.CloseAllDialogs();
                    OfflineDataHooker.PlaySecondLevelBattle();
                }));

                _steps.Add(new FTEStepAction(() =>
                {
                    SingleInstanceComponent<FTEMask>.Get().HideHollow();
                    SingleInstanceComponent<FTEMask>.Get().SetMask(false);
                }));

                _steps.Add(new FTEStepWaitAnyEvent(new EventId[] { EventId.FTECreateUserEnd }, () =>
                {
                    SingleInstanceComponent<FTEMask>.Get().SetMask(true);
                    App.SoundMgr.PlayCityBgmAndRandomList();
                }));



            }
            else
            {
                // Without the battle, 52 is reported with 1 and then, after the result dialog,
                // with 3.
                _steps.Add(new FTEStepAction(() =>
                {
                    SendFteEventLog(FTE_Event_Log_ID.Click_step52, 1);
                }));

                _steps.Add(new FTEStepUIClick_Trigger("PveSpaceInfoDialogAttackButton", true, null, (status) =>
                {
                    OfflineDataHooker.PlaySecondLevelBattle();
                }));

                _steps.Add(new FTEStepAction(() =>
                {
                    SingleInstanceComponent<FTEMask>.Get().HideHollow();
                    SingleInstanceComponent<FTEMask>.Get().SetMask(false);
                }));

                _steps.Add(new FTEStepWaitEvent(EventId.FteNoShowBattleCloseResultDialog, () =>
                {
                    App.GUIMgr.CloseAllDialogs();
                    App.GUIMgr.CloseLuaLayout("GameLevelLayout");
                    SingleInstanceComponent<FTEMask>.Get().SetMask(true);
                }));
                _steps.Add(new FTEStepAction(() =>
                {
                    // Uses the static int overload, checked against the same high-water mark. It
                    // then clears fake mode and asks for a server connection.
                    SendFteEventLog(52, 3);//创建用户1
                    AppEnv.IsFTEFakeFode = false;
                    App.EventMgr.Post(EventId.FteBeginConnectServer);
                }));
                // Blocks the step list until the FTEUtils.WaitForCreateUser enumerator completes.
                _steps.Add(new FTEStepIEnumeratorAction(FTEUtils.WaitForCreateUser()));
                
            }

            _steps.Add(new FTEStepAction(() =>
            {
                SendFteEventLog(FTE_Event_Log_ID.Click_step53, 0);
            }));
            _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom,FTEStepNPCShow.NPCType.Host));
            _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom,
                new List<string> { DI18n.T("fte.dialog.event30") }, new List<string> { "fte.dialog.event30" }));

            _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));

            _steps.Add(new FTEStepAction(() =>
            {
                // Recreates the regular zombie manager after the second level.
                CityView.Current.CreateZombieManager();
            }));
            _steps.Add(new FTEStepAction(() =>
            {
                SendFteEventLog(FTE_Event_Log_ID.Click_step54, 0);
            }));

            //结束剧情
            //漫画界面
            _steps.Add(new FTEStepComicsMaskShow());
            // Closing comic on slot 0, bracketed by showing and hiding the comic mask.
            _steps.Add(new FTEStepComicsPictureShow(0, "fteComics_8"));
            _steps.Add(new FTEStepNarrationSpeak(new List<string> { DI18n.T("fte.dialog.event31") }, true));
            _steps.Add(new FTEStepAction(() =>
            {
                SendFteEventLog(FTE_Event_Log_ID.Click_step55, 0);
            }));
            _steps.Add(new FTEStepNarrationSpeak(new List<string> { DI18n.T("fte.dialog.event32") }, true));
            _steps.Add(new FTEStepComicsPictureHide(0));//关闭

            _steps.Add(new FTEStepComicsMaskHide());

            _steps.Add(new FTEStepAction(() =>
            {
                SendFteEventLog(FTE_Event_Log_ID.Click_step56, 0);
            }));
            _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom,FTEStepNPCShow.NPCType.Host));
            _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom,
                new List<string> { DI18n.T("fte.dialog.event33") }));
            _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));
        }

        // Always the last step, whatever the checkpoint. It ends FTE mode, restores the HUD, posts
        // FTEFinish and reports guide completion with the player's id, level, name and realm.
        _steps.Add(new FTEStepAction(() =>
        {
            AppEnv.IsFTE = false;
            AppEnv.SuppressHUD = false;
            App.EventMgr.Post(EventId.FTEFinish);
            proto_structs.RpPlayer player = App.ProxyMgr.PlayerProxy.player;
            string roleId = player.id;
            int roleLv = (int)player.level;
            string roleName = player.name;
            string serverID = player.realmId.ToString();
            // Requires realmNameDict to contain the player's realm. The Dictionary indexer throws
            // KeyNotFoundException otherwise.
            string serverName = AppEnv.realmNameDict[player.realmId];
            PlatformManager.Instance.DataSDK.RecordFinishGuide(roleId, roleLv, roleName, serverID, serverName);
        }));
    }

    /// <summary>
    /// Yields null once, which in a Unity coroutine waits one frame.
    /// </summary>
    private IEnumerator NextFrame()
    {
        yield return null;
    }
}
