using System;
using System.Collections.Generic;
using UnityEngine;

using GamePlatform;

/// <summary>
/// Records how far each start and login got. Every step goes to the log, and is posted to the log
/// server once the server list has named it; the steps posted before that wait and go out with
/// the first one after. A step is posted once per login key unless forced, so a repeated event
/// does not flood the server. The key is made new at every start and restart. The posts go by
/// HTTP, not the game socket, so the socket carries only the game's own requests.
/// </summary>
public class LoadingLogProxy : Proxy
{
    public enum LoginLogStep
    {
        Null,
        AppStart,
        CheckObb,
        ObbDownload,
        FileSysCheck,
        FileSysDecompress,
        FileSysArrange,
        AppFileDepInit,
        DI18nLoad,
        CreateCloud,
        GuiMgrPreInit,
        PlatformSDKInit,
        PlatformDefaultLogin,
        PlatformDefaultLoginSuccess,
        PlatformDefaultLoginFailed,
        BeginPlatformManualLogin,
        PlatformmanualLoginSuccess,
        PlatformmanualLoginFailed,
        PlatformRemedyLoginFailed,
        BeginGoogleLogin,
        BeginGoogleConnect,
        GoogleFinish,
        GoogleFailed,
        ShowGoogleRetryDialog,
        ShowSwapAccount,
        SelectSwapAccount,
        SelectNoSwapAccount,
        LaunchLogin,
        GetTrampoline,
        GetTrampolineSendError,
        GetTrampolineOpen,
        GetTrampolineNotOpen,
        GetServer,
        GetServerSendError,
        GetServerOpen,
        GetServerNotOpen,
        GetResourceAddMain,
        GetResourceSendError,
        DownLoadPrepare,
        DownLoadUpdateDescriptor,
        DownLoadDelete,
        DownLoadSuccess,
        DownLoadError,
        ShowDownLoadError,
        ResMgrReInit,
        GuiMgrInit,
        GDSInit,
        DI18nLoadOperationLocale,
        ConnectServer,
        ConnectServerSuccess,
        ConnectServerError,
        ConnectLost,
        RequestRandomKey,
        RandomKeyReturn,
        RandomKeyOK,
        RandomKeyTimeOut,
        SendDevice,
        SendDeviceTimeOut,
        DeviceReg,
        RequestAnnounceReturn,
        AnnounceShow,
        RequestRealmListReturn,
        DefaultRealmShow,
        DefaultRealmClickMore,
        DefaultRealmClickLogin,
        RequestCampListReturn,
        ChooseCampShow,
        ChooseCampClickRandom,
        RequestCreateUser,
        RequestCreateComplete,
        RequestCreateTimeOut,
        CreateEnterCity,
        FteStart,
        FteConnectServer,
        FteConnectServerError,
        FteConnectLost,
        FteDisconnect,
        FteRequestRandomKey,
        FteRandomKeyReturn,
        FteRandomKeyOK,
        FteRandomKeyTimeOut,
        FteSendDevice,
        FteSendDeviceTimeOut,
        FteDeviceReg,
        FteCreaterUser,
        FteCreateComplete,
        FteCreaterUserTimeOut,
        PVEFTE,
        PlayingConnectLost,
        ReLoginConnectServer,
        ReLoginConnectServerError,
        ReLoginRequestRandomKey,
        ReLoginRandomKeyReturn,
        ReLoginRandomKeyOK,
        ReLoginRandomKeyTimeOut,
        ReLoginSendDevice,
        ReLoginSendDeviceTimeOut,
        ReloginDeviceReg,
        RequestQuitGame,
        ClickRestartDialog,
        ClictQuitDialog,
    }

    public enum RestartReason
    {
        ConnectServerError,
        ConnectLost,
        LoginReconnectMulError,
        LoginError,
        ServerClose,
        KickoutByOther,
        UserNotExist,
        SwitchAccount,
        AccountLogout,
    }

    public enum QuitReason
    {
        PlayerQuit,
        VersionUpgrade,
        ServerMaintenance,
        SdkInitError,
        SdkLoginError,
    }

    /// <summary>
    /// Set when the game has gone through GStatusRestart, so the logs tell a restart from a
    /// cold start.
    /// </summary>
    public static bool IsRestart = false;

    private string mLoginKey = string.Empty;
    private float mKeyStartTime;
    private HashSet<LoginLogStep> mPostedSteps = new HashSet<LoginLogStep>();
    private List<Dictionary<string, string>> mWaitingLogs = new List<Dictionary<string, string>>();

    public LoadingLogProxy()
    {
    }

    public override void DoInit()
    {
    }

    public override void DoDestroy()
    {
    }

    public void ResetLoginKey()
    {
        mLoginKey = Guid.NewGuid().ToString("N");
        mKeyStartTime = Time.realtimeSinceStartup;
        mPostedSteps.Clear();
    }

    public void PostLoginLog(LoginLogStep step, bool force = false, string info = null)
    {
        if (!force && mPostedSteps.Contains(step))
        {
            return;
        }
        mPostedSteps.Add(step);
        string log = step.ToString();
        if (!string.IsNullOrEmpty(info))
        {
            log += "|" + info;
        }
        Post(log);
    }

    /// <summary>
    /// The device and version this start runs on.
    /// </summary>
    public void PostStartUpLog()
    {
        Post("StartUp|" + PlatformManager.Instance.CurPlatform + "|" + PlatformManager.Instance.CurBIChannel + "|" + PlatformManager.Instance.Utils.GetAppVersion() + "|" + PlatformManager.Instance.Utils.GetDeviceInfo());
    }

    public void PostDownLoadLog(string detail, string seconds)
    {
        Post("DownLoad|" + seconds + "|" + detail);
    }

    private void Post(string log)
    {
        int time = (int)((Time.realtimeSinceStartup - mKeyStartTime) * 1000);
        DebugLogger.Log("LoadingLog " + log + " " + time + "ms", DebuggerType.GStatus);

        Dictionary<string, string> form = new Dictionary<string, string>();
        form.Add("key", mLoginKey);
        form.Add("restart", IsRestart.ToString());
        form.Add("log", log);
        form.Add("time", time.ToString());
        mWaitingLogs.Add(form);
        if (App.ProxyMgr == null || App.ProxyMgr.ApplicationProxy == null || string.IsNullOrEmpty(App.ProxyMgr.ApplicationProxy.LogServerIp))
        {
            return;
        }
        string url = "http://" + App.ProxyMgr.ApplicationProxy.LogServerIp + "/post_loading_log";
        foreach (var waiting in mWaitingLogs)
        {
            waiting.Add("mobileId", App.ProxyMgr.ApplicationProxy.mobileId);
            App.TaskMgr.Exec(new HttpWebUploadFormTask(url, waiting).Exec());
        }
        mWaitingLogs.Clear();
    }
}
