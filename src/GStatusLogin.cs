/*
 * Runs the login flow as a state machine: connect, exchange a random key, register the device,
 * fetch and possibly show announcements, fetch realms, and show either the default realm or the
 * full list. From there it logs in an existing player or picks a camp and creates one. EnterStatus
 * starts each step, and a UI event or socket response registered in OnInit advances it; most
 * handlers go through AssertStatus, so an event arriving in the wrong step is logged and ignored.
 * Connection failures offer a reconnect to another server, and after repeated failures the app
 * restarts instead. A completed login leaves for the Playing status, and OnDestroy removes socket
 * listeners and closes the dialog of the previous step.
 */
using System;
using UnityEngine;
using proto_structs;
using common;

public class GStatusLogin : GStatus
{
    private int mProgress;

    enum LoginStatusId
    {
        ConnectServer,
        ConnectServerError,
        ConnectLost,
        RequestRandomKey,
        SendDevice,
        RequestAnnouncement,
        ShowAnnouncement,
        RequestRealmList,
        RealmValidate,
        ShowDefaultRealm,
        ShowDefaultRealmWithAnnouncement,
        ShowRealmList,
        RequestCampList,
        ShowIntroVideo,
        CreateUser,
        CreateUserError,
        UserLogin,
        UserLoginError,
    }

    private LoginStatusId mCurStatus;
    /// <summary>
    /// The step that was current before the latest EnterStatus. OnDestroy closes dialogs based on
    /// it, because the final login and create steps open no dialog of their own.
    /// </summary>
    private LoginStatusId mLastStauts;
    /// <summary>
    /// Tip text set when connecting; Update appends animated dots to it every frame.
    /// </summary>
    private string mLoadingProgressStr = string.Empty;
    private string mDots = "..........";
    /// <summary>
    /// Records which realm dialog, default or full list, was shown last, so that an error
    /// announcement returns the player to that same dialog.
    /// </summary>
    LoginStatusId mRealmDialogStatus = LoginStatusId.ShowDefaultRealm;

    public GStatusLogin()
    {
    }

    public override GStatusId StatusId
    {
        get { return GStatusId.Login; }
    }

    public override void OnInit()
    {
        AddListener(EventId.OnAnnounceOkClick, OnAnnouncementOkClick);
        AddListener(EventId.OnAnnouncementBtnClick, OnAnnouncementBtnClick);
        AddListener(EventId.OnDefaultRealmClickMore, OnDefaultRealmClickMore);
        AddListener(EventId.OnDefaultRealmClickPlay, OnDefaultRealmClickPlay);
        AddListener(EventId.OnRealmListClickCreate, OnRealmListClickCreate);
        AddListener(EventId.OnRealmListClickLogin, OnRealmlistClickLoign);
        AddListener(EventId.IntroVideoPreloadLoadScene, OnIntroVideoPreLoad);
        AddListener(EventId.SkipFTECreateUser, SkipFTECreateUser);
        AddListener(EventId.LoginComplete, OnLoginCompelete);
        AddListener(EventId.ConnectionLost, OnConnectLost);
        AddListener(EventId.ConnectSuccess, OnSocketConnectSuccess);
        AddListener(EventId.ConnectFailed, OnConnectFailed);
        AddListener(EventId.OnRandomKeyReceive, OnRandomKeyReceived);
        AddListener(EventId.OnRandomKeyTimeOut, OnRandomKeyTimeOut);
        AddSockListener();
    }

    /// <summary>
    /// Uses the previous step rather than the current one. For example, after ShowDefaultRealm
    /// leads to UserLogin, mLastStauts is ShowDefaultRealm, so the DefaultRealm dialog is closed; a
    /// close that fails is ignored.
    /// </summary>
    public override void OnDestroy()
    {
        RmSockListener();

        switch (mLastStauts)
        {
            case LoginStatusId.ShowAnnouncement:
            case LoginStatusId.RealmValidate:
            case LoginStatusId.ShowDefaultRealmWithAnnouncement:
                {
                    App.GUIMgr.CloseDialog(GUIDialogId.Announcement, null, GUIMgr.GUIDialogWaitOption.IfFailIgnore);
                    break;
                }
            case LoginStatusId.ShowDefaultRealm:
                {
                    App.GUIMgr.CloseDialog(GUIDialogId.DefaultRealm, null, GUIMgr.GUIDialogWaitOption.IfFailIgnore);
                    break;
                }
            case LoginStatusId.ShowRealmList:
                {
                    App.GUIMgr.CloseDialog(GUIDialogId.RealmList, null, GUIMgr.GUIDialogWaitOption.IfFailIgnore);
                    break;
                }
            case LoginStatusId.ShowIntroVideo:
                break;
            default:
                break;
        }
    }

    public override void OnEnter(GStatusId lastStatusId, object param = null)
    {
        EnterStatus(LoginStatusId.ConnectServer);
    }

    public override void Update()
    {
        // Shows 3 to 10 dots, changing every 10 frames; at frame 75, 75 / 10 % 8 = 7, and 10 - 7 +
        // 7 gives 10 dots.
        App.EventMgr.Post(EventId.GameLoadingProgressTip, mLoadingProgressStr + mDots.Substring(0, mDots.Length - 7 + Time.frameCount / 10 % 8));
    }

    /// <summary>
    /// Registers the same handlers that RmSockListener removes: they are added in OnInit and
    /// removed in OnDestroy, so the two lists must stay in step.
    /// </summary>
    void AddSockListener()
    {
        App.SocketMgr.AddListener(ResponseId.ANNOUNCEMENT_LIST, OnAnnouncementReceived);
        App.SocketMgr.AddListener(ResponseId.DEVICE_REG, OnRpDeviceReg);
        App.SocketMgr.AddListener(ResponseId.REALM_LIST, OnRealmListReceived);
        App.SocketMgr.AddListener(ResponseId.REALM_VALIDATE_FAILED, OnRealmValidationReceived);
        App.SocketMgr.AddListener(ResponseId.CAMP_STATUS_LIST, OnCampListReceived);
    }

    void RmSockListener()
    {
        App.SocketMgr.RmListener(ResponseId.ANNOUNCEMENT_LIST, OnAnnouncementReceived);
        App.SocketMgr.RmListener(ResponseId.DEVICE_REG, OnRpDeviceReg);
        App.SocketMgr.RmListener(ResponseId.REALM_LIST, OnRealmListReceived);
        App.SocketMgr.RmListener(ResponseId.REALM_VALIDATE_FAILED, OnRealmValidationReceived);
        App.SocketMgr.RmListener(ResponseId.CAMP_STATUS_LIST, OnCampListReceived);
    }

    /// <summary>
    /// Runs validCB only when the current step equals status; otherwise the event is ignored and an
    /// error naming both the current and the expected step is logged.
    /// </summary>
    void AssertStatus(LoginStatusId status, Action validCB, Action<string> errorKey = null)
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
            DebugLogger.LogError("When " + mCurStatus.ToString() + "  " + status.ToString() + "  " + logKey, DebuggerType.Common);
        }
    }

    /// <summary>
    /// Each reconnect increments the login proxy's connect counter. When the counter reaches 3 (for
    /// example going from 2 to 3) the app restarts; otherwise another server is chosen and Login is
    /// re-entered through the status manager.
    /// </summary>
    void ChooseOneServerReconnect()
    {
        var loginProxy = App.ProxyMgr.LoginProxy;
        if ((++loginProxy.LoginConnectServerTimes) >= 3)
        {
            App.Restart(LoadingLogProxy.RestartReason.LoginReconnectMulError);
            return;
        }
        App.ProxyMgr.ApplicationProxy.ChooseOneServer();
        GStatusMgr.Instant.EnterStatus(GStatusId.Login);
    }

    /// <summary>
    /// Saves the old step in mLastStauts before switching, then runs the new step's action. Steps
    /// that wait on the server only send a request, and the matching handler later calls
    /// EnterStatus again.
    /// </summary>
    void EnterStatus(LoginStatusId statusId, object param = null)
    {
        mLastStauts = mCurStatus;
        mCurStatus = statusId;
        switch (mCurStatus)
        {
            case LoginStatusId.ConnectServer:
                {
                    ConnectServer();
                    break;
                }
            case LoginStatusId.ConnectServerError:
                {
                    App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.ConnectServerError);
                    App.ShowConnectServerErrorConfirm(LoadingLogProxy.RestartReason.ConnectServerError, ChooseOneServerReconnect);
                    break;
                }
            case LoginStatusId.ConnectLost:
                {
                    // param must be the socket reason and message pair passed on from the
                    // connection-lost event; both parts are joined with a double underscore in the
                    // log entry.
                    var tupple = param as Tupple<SocketReason, string>;
                    App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.ConnectLost, true, tupple.Item1.ToString() + "__" + tupple.Item2);
                    App.ShowConnectServerErrorConfirm(LoadingLogProxy.RestartReason.ConnectLost, ChooseOneServerReconnect);
                    break;
                }
            case LoginStatusId.RequestRandomKey:
                {
                    App.ProxyMgr.LoginProxy.RequestClientRandomKey(LoadingLogProxy.LoginLogStep.RequestRandomKey, LoadingLogProxy.LoginLogStep.RandomKeyReturn, LoadingLogProxy.LoginLogStep.RandomKeyOK);
                    break;
                }
            case LoginStatusId.SendDevice:
                {
                    App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.SendDevice);
                    App.ProxyMgr.LoginProxy.SendDevice(() => App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.SendDeviceTimeOut));
                    break;
                }
            case LoginStatusId.RequestAnnouncement:
                {
                    App.ProxyMgr.LoginProxy.GetAnnouncement();
                    break;
                }
            case LoginStatusId.ShowAnnouncement:
                {
                    App.EventMgr.Post(EventId.LoginSceneSwitchAllTip, false);
                    App.EventMgr.Post(EventId.LoginSceneProgressBar, false);
                    App.GUIMgr.OpenDialog(GUIDialogId.Announcement, param, null, null, GUIMgr.GUIDialogWaitOption.WaitForAnimLockOnly);
                    break;
                }
            case LoginStatusId.RequestRealmList:
                {
                    App.ProxyMgr.LoginProxy.GetRealmList();
                    break;
                }
            // A realm validation failure is shown in the announcement dialog. If its OK click
            // reports a login error, the player returns to the last realm dialog.
            case LoginStatusId.RealmValidate:
                {
                    App.GUIMgr.OpenDialog(GUIDialogId.Announcement, param, null, null, GUIMgr.GUIDialogWaitOption.WaitForAnimLockOnly);
                    break;
                }
            case LoginStatusId.ShowDefaultRealm:
                {
                    mRealmDialogStatus = LoginStatusId.ShowDefaultRealm;
                    App.EventMgr.Post(EventId.LoginSceneSwitchAllTip, false);
                    App.EventMgr.Post(EventId.LoginSceneProgressBar, false);
                    App.GUIMgr.OpenDialog(GUIDialogId.DefaultRealm, param, null, null, GUIMgr.GUIDialogWaitOption.WaitForAnimLockOnly);
                    break;
                }
            // Opens announcements over the default realm screen while keeping ShowDefaultRealm as
            // the dialog to return to.
            case LoginStatusId.ShowDefaultRealmWithAnnouncement:
                {
                    mRealmDialogStatus = LoginStatusId.ShowDefaultRealm;
                    App.GUIMgr.OpenDialog(GUIDialogId.Announcement, param, null, null, GUIMgr.GUIDialogWaitOption.WaitForAnimLockOnly);
                    break;
                }
            case LoginStatusId.ShowRealmList:
                {
                    mRealmDialogStatus = LoginStatusId.ShowRealmList;
                    App.GUIMgr.OpenDialog(GUIDialogId.RealmList, App.ProxyMgr.LoginProxy.realmList, null, null, GUIMgr.GUIDialogWaitOption.WaitForAnimLockOnly);
                    break;
                }
            case LoginStatusId.RequestCampList:
                {
                    App.ProxyMgr.LoginProxy.GetCampStatusList(App.ProxyMgr.LoginProxy.CurrentCreatingRealmId);
                    break;
                }
            case LoginStatusId.ShowIntroVideo:
                {
                    App.EventMgr.Post(EventId.LoginSceneStatus, false);
                    ShowIntroVideo();
                    break;
                }
            case LoginStatusId.CreateUser:
                {
                    App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.RequestCreateUser);
                    // param is cast to bool, so this step needs a boolean argument; each caller
                    // shown passes true.
                    App.ProxyMgr.LoginProxy.SendRequestCreate(App.ProxyMgr.LoginProxy.CurrentCampType, App.ProxyMgr.LoginProxy.CurrentCreatingRealmId, () => App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.RequestCreateComplete), () => App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.RequestCreateTimeOut), (bool)param);
                    break;
                }
            case LoginStatusId.CreateUserError:
                {
                    break;
                }
            case LoginStatusId.UserLogin:
                {
                    // param must be a Realm with at least one entry in playerList. The first
                    // player is logged in, and the realm id and status are stored on the login
                    // proxy.
                    var realm = param as Realm;
                    App.ProxyMgr.LoginProxy.CurrentCreatingRealmId = realm.id;
                    App.ProxyMgr.LoginProxy.SendRequestLogin(realm.id, realm.playerList[0].playerId);
                    App.ProxyMgr.LoginProxy.realm_status = realm.status;
                    break;
                }
            case LoginStatusId.UserLoginError:
                {
                    break;
                }
            default:
                break;
        }
    }

    /// <summary>
    /// Clears the previous login result and marks realm choosing before the socket connect; success
    /// or failure arrives later through ConnectSuccess or ConnectFailed.
    /// </summary>
    void ConnectServer()
    {
        App.ProxyMgr.LoginProxy.LoginSuccessful = false;
        AppEnv.ChoosingRealm = true;
        App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.ConnectServer);
        App.SocketMgr.Connect(App.ProxyMgr.ApplicationProxy.ServerIp, App.ProxyMgr.ApplicationProxy.ServerPort);
        mLoadingProgressStr = DI18n.T("loading.progress_3");
    }

    void OnSocketConnectSuccess(object param)
    {
        App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.ConnectServerSuccess);
        EnterStatus(LoginStatusId.RequestRandomKey);
    }

    void OnConnectFailed(object param)
    {
        EnterStatus(LoginStatusId.ConnectServerError);
    }

    void OnConnectLost(object param)
    {
        EnterStatus(LoginStatusId.ConnectLost, param);
    }

    void OnRandomKeyReceived(object rp)
    {
        AssertStatus(LoginStatusId.RequestRandomKey, () =>
            {
                EnterStatus(LoginStatusId.SendDevice);
            }, (string obj) => obj = "RandomKey");
    }

    /// <summary>
    /// Only logs the timeout; the step stays RequestRandomKey.
    /// </summary>
    void OnRandomKeyTimeOut(object rp)
    {
        App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.RandomKeyTimeOut);
    }

    void OnRpDeviceReg(object rp)
    {
        // The device reply is logged before the step check. If the response is not an RpDeviceReg,
        // the step stays SendDevice.
        App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.DeviceReg);
        AssertStatus(LoginStatusId.SendDevice, () =>
            {
                var rpDevice = rp as RpDeviceReg;
                if (rpDevice != null)
                {
                    App.ProxyMgr.LoginProxy.SeedLoginData(rpDevice);
                    EnterStatus(LoginStatusId.RequestAnnouncement);
                }
            }, (string obj) => obj = "DeviceReg");
    }

    void OnAnnouncementReceived(object rp)
    {
        AssertStatus(LoginStatusId.RequestAnnouncement, () =>
            {
                var rpAnnouceList = rp as RpAnnouncementList;
                App.ProxyMgr.LoginProxy.announcement_list_ = rpAnnouceList;
                App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.RequestAnnounceReturn);
                // Announcements are skipped when there are none, or when the stored date string
                // equals today's, which means they were already shown today. Otherwise only the
                // first announcement is passed to the dialog.
                var str = GameUtils.GetDeviceConfig("LastAnnouncementOpenedDate", string.Empty);
                var announcementTimesUp = string.Equals(System.DateTime.Today.ToString(), str);
                if (rpAnnouceList.announcementList.Count == 0 || announcementTimesUp)
                {
                    EnterStatus(LoginStatusId.RequestRealmList);
                }
                else
                {
                    EnterStatus(LoginStatusId.ShowAnnouncement, rpAnnouceList.announcementList[0]);
                }
            }, null);
    }

    /// <summary>
    /// The click flag is true when the announcement reported a login error. In that case the player
    /// returns to the realm dialog recorded in mRealmDialogStatus; otherwise the realm list is
    /// requested. RealmValidate is checked first, and ShowAnnouncement is handled the same way.
    /// </summary>
    void OnAnnouncementOkClick(object obj)
    {
        var isLoginError = (bool)obj;
        if (mCurStatus == LoginStatusId.RealmValidate)
        {
            if (isLoginError)
            {
                if (mRealmDialogStatus == LoginStatusId.ShowDefaultRealm)
                {
                    EnterStatus(LoginStatusId.ShowDefaultRealm);
                }
                else if (mRealmDialogStatus == LoginStatusId.ShowRealmList)
                {
                    EnterStatus(LoginStatusId.ShowRealmList);
                }
            }
            else
            {
                EnterStatus(LoginStatusId.RequestRealmList);
            }
            return;
        }
        else if (mCurStatus == LoginStatusId.ShowDefaultRealmWithAnnouncement)
        {
            // Announcements opened from the default realm screen close without calling
            // EnterStatus, so no dialog is reopened. Setting the previous step makes OnDestroy
            // take its Announcement branch.
            mLastStauts = LoginStatusId.ShowDefaultRealmWithAnnouncement;
            mCurStatus = LoginStatusId.ShowDefaultRealm;
            return;
        }
        AssertStatus(LoginStatusId.ShowAnnouncement, () =>
            {
                if (isLoginError)
                {
                    if (mRealmDialogStatus == LoginStatusId.ShowDefaultRealm)
                    {
                        EnterStatus(LoginStatusId.ShowDefaultRealm);
                    }
                    else if (mRealmDialogStatus == LoginStatusId.ShowRealmList)
                    {
                        EnterStatus(LoginStatusId.ShowRealmList);
                    }
                }
                else
                {
                    EnterStatus(LoginStatusId.RequestRealmList);
                }
            }, (string logKey) => logKey = "Announcement click ok");
    }

    void OnAnnouncementBtnClick(object obj)
    {
        EnterStatus(LoginStatusId.ShowDefaultRealmWithAnnouncement, obj);
    }

    void OnRealmValidationReceived(object rp)
    {
        EnterStatus(LoginStatusId.RealmValidate, rp);
    }

    void OnRealmListReceived(object rp)
    {
        AssertStatus(LoginStatusId.RequestRealmList, () =>
            {
                App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.RequestRealmListReturn);
                App.ProxyMgr.LoginProxy.realmList = (rp as RpRealmList).realmList;
                // The name lookup is rebuilt from scratch for every realm list and keyed by realm
                // id.
                AppEnv.realmNameDict.Clear();
                foreach (var realm in App.ProxyMgr.LoginProxy.realmList)
                {
                    AppEnv.realmNameDict.Add(realm.id, realm.name);
                }
                EnterStatus(LoginStatusId.ShowDefaultRealm);
            }, (string obj) => obj = "RealmList receive");
    }

    void OnDefaultRealmClickMore(object rp)
    {
        AssertStatus(LoginStatusId.ShowDefaultRealm, () =>
            {
                EnterStatus(LoginStatusId.ShowRealmList);
            }, (string obj) => obj = "Default realm click more");
    }

    void OnDefaultRealmClickPlay(object rp)
    {
        // The timestamp is taken before the step check, so a click outside ShowDefaultRealm still
        // updates it.
        App.first_enter_scene_time_stamp = Environment.TickCount;
        AssertStatus(LoginStatusId.ShowDefaultRealm, () =>
            {
                // The first realm in the list is the default. If the player already has a
                // character there, they log in directly; otherwise the realm goes through
                // SelectRealm.
                var list = App.ProxyMgr.LoginProxy.realmList;
                Utils.Assert(list.Count > 0, string.Empty);
                if (list[0].hasPlayer)
                {
                    EnterStatus(LoginStatusId.UserLogin, list[0]);
                }
                else
                {
                    SelectRealm(list[0]);
                }
            }, logKey => logKey = "Default realm click play");
    }

    void OnRealmListClickCreate(object rp)
    {
        AssertStatus(LoginStatusId.ShowRealmList,
            () =>
            {
                var realm = rp as Realm;
                SelectRealm(realm);
            }, (string obj) => obj = "realm list click play");
    }

    void OnRealmlistClickLoign(object param)
    {
        AssertStatus(LoginStatusId.ShowRealmList, () =>
            {
                EnterStatus(LoginStatusId.UserLogin, param);
            }, (string obj) => obj = "realm list click login");
    }

    /// <summary>
    /// Remembers the realm being created in, then chooses a path. A saved camp between 0 and 3,
    /// with the FTE save point not at End, skips the camp list and goes to CreateUser when SkipFTE
    /// is set, or to the Fte status otherwise. For example, camp 2 sets CampType 2, while camp -1
    /// or a finished FTE requests the camp list.
    /// </summary>
    protected void SelectRealm(proto_structs.Realm realm)
    {
        App.ProxyMgr.LoginProxy.CurrentCreatingRealmId = realm.id;
        int camp = ChooseCampMediator.GetCurrentSelectedCamp(App.ProxyMgr.ApplicationProxy.mobileId, App.ProxyMgr.LoginProxy.CurrentCreatingRealmId);
        FTEStepSavePoint saveStep = FTEModule.GetFteStepSavePoint();
        if ((0 <= camp && 4 > camp) && (FTEStepSavePoint.End != saveStep))
        {
            App.ProxyMgr.LoginProxy.CurrentCampType = (proto_structs.CampType)camp;
            if (App.ProxyMgr.LoginProxy.SkipFTE == true)
            {
                EnterStatus(LoginStatusId.CreateUser, true);
            }
            else
            {
                mStatusMgr.EnterStatus(GStatusId.Fte);
            }
        }
        else
        {
            EnterStatus(LoginStatusId.RequestCampList);
        }
    }

    void OnCampListReceived(object rp)
    {
        AssertStatus(LoginStatusId.RequestCampList,
            () =>
            {
                App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.RequestCampListReturn);
                App.ProxyMgr.LoginProxy.CampList = rp as RpCampStatusList;
                // A realm id of 0 means no realm was selected, so the list is stored but nothing
                // opens.
                if (App.ProxyMgr.LoginProxy.CurrentCreatingRealmId == 0)
                {
                    return;
                }
                if (App.ProxyMgr.LoginProxy.SkipFTE == true)
                {
                    // With SkipFTE set, the camp choice dialog opens for the selected realm. The
                    // login music starts only if it is not already playing, so it is never
                    // restarted here.
                    App.GUIMgr.OpenDialog(GUIDialogId.ChooseCamp, App.ProxyMgr.LoginProxy.CurrentCreatingRealmId, null, null, GUIMgr.GUIDialogWaitOption.WaitForAnimLockOnly);
                    if (!App.SoundMgr.IsSoundPlaying("bgm_login"))
                    {
                        App.SoundMgr.Play("bgm_login", true, true, 0, -1f);
                    }
                }
                else
                {
                    mStatusMgr.EnterStatus(GStatusId.Fte);
                }
            }, (string obj) => obj = "receive camp list");
    }

    public void SkipFTECreateUser(object param)
    {
        EnterStatus(LoginStatusId.CreateUser, true);
    }

    void ShowIntroVideo()
    {
        var newUser = App.ProxyMgr.LoginProxy.SkipFTE;
        newUser = true;
        if (newUser == true)
        {
            OnIntroVideoPreLoad(null);
        }
        else
        {
            App.SoundMgr.Stop("bgm_login");
        }
    }

    void OnIntroVideoPreLoad(object param)
    {
        AssertStatus(LoginStatusId.ShowIntroVideo, () =>
            {

            }, (string obj) => obj = "intro video preload");
    }

    /// <summary>
    /// Accepted only during CreateUser or UserLogin. A newly created user is switched to the city
    /// scene; in both cases the screen loading is then hidden and Playing is entered.
    /// </summary>
    void OnLoginCompelete(object param)
    {
        if (mCurStatus != LoginStatusId.CreateUser && mCurStatus != LoginStatusId.UserLogin)
        {
            DebugLogger.LogError("When " + mCurStatus + " receive login compelete", DebuggerType.Common);
            return;
        }
        if (mCurStatus == LoginStatusId.CreateUser)
        {
            App.SceneMgr.SwitchToScene(SceneId.scn_city, null);
            App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.CreateEnterCity);
        }

        App.GUIMgr.ShowScreenLoading(false);
        mStatusMgr.EnterStatus(GStatusId.Playing);
    }
    /// <summary>
    /// Returns false, after showing a realm-full notice, only when the realm is full and has no
    /// player; a player who already has a character in a full realm gets true.
    /// </summary>
    public static bool CanCreatePlayerInRealm(proto_structs.Realm realm)
    {
        if (!realm.hasPlayer && realm.status == RealmStatus.REALM_STATUS_FULL)
        {
            App.GUIMgr.OpenConfirmation(DI18n.T("dialog.notice.realm_full"));
            return false;
        }
        return true;
    }
}
