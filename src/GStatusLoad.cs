/*
 * Runs the loading stage after download as a chain of sub-steps: resource reload and manager init,
 * GUI re-init, GDS init, locale reload, then deposit loading. EnterStatus starts each sub-step,
 * and a finish event registered in OnInit moves on to the next one. GUI and GDS finish events are
 * accepted only in the matching sub-step, through AssertStatus. The Lua finish event moves to GUI
 * re-init without any check. A repeating timer animates the loading tip until the deposit finish
 * handler stops it, posts full progress, notifies the socket, map and login proxies, and hands
 * control to the Login status.
 */
using System;
using UnityEngine;

public class GStatusLoad : GStatus
{
    private enum LoadStatusId
    {
        ResMgrReload,
        GuiMgrReInit,
        GDSInit,
        DI18nReLoad,
        DepositLoad
    }

    /// <summary>
    /// The sub-step entered most recently; AssertStatus compares incoming finish events against it.
    /// </summary>
    private LoadStatusId mCurStatus;
    /// <summary>
    /// Id of the repeating tip timer created in OnEnter and destroyed when deposit loading
    /// finishes; it holds -1 until OnEnter runs.
    /// </summary>
    private int nTimerId = -1;
    /// <summary>
    /// Extra GDS progress, capped at 10, added to a base of 70.
    /// </summary>
    private int mGdsInitProgress;
    /// <summary>
    /// Extra deposit progress, capped at 20, added to a base of 80, so the bar never passes 100
    /// before the finish handler posts exactly 100.
    /// </summary>
    private int mPreloadAndDepositLoadProgress;

    public GStatusLoad()
    {
    }

    public override GStatusId StatusId
    {
        get { return GStatusId.Load; }
    }

    public override void OnInit()
    {
        AddListener(EventId.GuiMgrReInitFinish, OnGuiMgrReInitFinish);
        AddListener(EventId.GdsInitFinish, OnGdsInitFinish);
        AddListener(EventId.LuaInitFinish, param =>
                EnterStatus(LoadStatusId.GuiMgrReInit)
            );

        AddListener(EventId.DepositLoadFinish, param =>
            {
                // Final progress is posted, the tip is cleared and the timer is stopped before
                // dependent managers are told loading is done and Login is entered.
                App.EventMgr.Post(EventId.GameLoadingProgress, 100);
                TimerManager.Instance().DestroyTimer(nTimerId);
                App.EventMgr.Post(EventId.GameLoadingProgressTip, string.Empty);

                App.SocketMgr.OnGdsLoaded();
                App.ProxyMgr.MapProxy.OnDdsLoaded();
                App.ProxyMgr.InitLoginDependentProxys();

                mStatusMgr.EnterStatus(GStatusId.Login);
            });

        AddListener(EventId.DepositProgress, param =>
            {
                // Each deposit progress event adds 2 points and the value stops growing at 20; the
                // sixth event posts 80 + 12 = 92.
                mPreloadAndDepositLoadProgress += 2;
                if (mPreloadAndDepositLoadProgress > 20)
                {
                    mPreloadAndDepositLoadProgress = 20;
                }

                App.EventMgr.Post(EventId.GameLoadingProgress, 80 + mPreloadAndDepositLoadProgress);
            });
    }

    public override void OnEnter(GStatusId lastStatusId, object param)
    {
        EnterStatus(LoadStatusId.ResMgrReload);
        // The tip shows between 1 and 8 dots, changing every 10 frames; at frame 35, 35 / 10 % 8 =
        // 3, plus 1 gives 4 dots.
        nTimerId = TimerManager.Instance().RepeatCallFunc((dt) => App.EventMgr.Post(EventId.GameLoadingProgressTip, DI18n.T("loading.progress_2") + "..........".Substring(0, 1 + Time.frameCount / 10 % 8)));
    }

    /// <summary>
    /// Records the sub-step and starts its work. Only DI18nReLoad continues at once, by calling
    /// itself with DepositLoad; the other sub-steps wait for a finish event to start the next one.
    /// </summary>
    void EnterStatus(LoadStatusId statusId, object param = null)
    {
        mCurStatus = statusId;
        switch (mCurStatus)
        {
            case LoadStatusId.ResMgrReload:
                {
                    App.ResMgr.OnResourceUpdated();
                    LuaGameManager.instance().InitAllManager();
                    App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.ResMgrReInit);
                }
                break;
            case LoadStatusId.GuiMgrReInit:
                {
                    App.TaskMgr.Exec(new InitGUITask().Exec());
                }
                break;
            case LoadStatusId.DI18nReLoad:
                {
                    App.DoAfterDownLoad();
                    DI18n.LoadOperationLocale();
                    App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.DI18nLoadOperationLocale);
                    EnterStatus(LoadStatusId.DepositLoad);
                }
                break;
            case LoadStatusId.DepositLoad:
                {
                    App.DepositLoad();
                }
                break;
            case LoadStatusId.GDSInit:
                {
                    // While the GDS task runs, the adjoint callback raises the bar by 2 per tick,
                    // capped at 10, so five ticks take it from 70 to 80.
                    var task = new AdjointTask(new InitGDSTask().Exec(), () =>
                        {
                            mGdsInitProgress += 2;
                            if (mGdsInitProgress > 10)
                            {
                                mGdsInitProgress = 10;
                            }
                            App.EventMgr.Post(EventId.GameLoadingProgress, 70 + mGdsInitProgress);
                        });
                    App.TaskMgr.Exec(task.Exec());
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Runs validCB only when the current sub-step equals the expected one. Otherwise the event is
    /// dropped, an error naming the expected sub-step is logged, and the state stays unchanged.
    /// </summary>
    void AssertStatus(LoadStatusId status, Action validCB, Action<string> errorKey = null)
    {
        if (mCurStatus == status)
        {
            validCB();
        }
        else
        {
            var logKey = string.Empty;
            if (errorKey != null)
            {
                errorKey(logKey);
            }
            DebugLogger.LogError("When " + status.ToString() + "  receive " + logKey, DebuggerType.Common);
        }
    }

    /// <summary>
    /// The GUI and GDS finish handlers each log their step and enter the next sub-step, but only
    /// while the matching sub-step is current.
    /// </summary>
    void OnGuiMgrReInitFinish(object param)
    {
        AssertStatus(LoadStatusId.GuiMgrReInit, () =>
            {
                App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.GuiMgrInit);
                EnterStatus(LoadStatusId.GDSInit);
            }, (string obj) => obj = " receive guiMgr init finish");
    }

    void OnGdsInitFinish(object param)
    {
        AssertStatus(LoadStatusId.GDSInit, () =>
            {
                App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.GDSInit);
                EnterStatus(LoadStatusId.DI18nReLoad);
            }, (string obj) => obj = " receive gds init finish");
    }
}
