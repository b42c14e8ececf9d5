using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Newtonsoft.Json;

using common;
using proto_structs;

/// <summary>
/// The login's requests and what they bring back: the resource indices, the connection's random
/// key, the device registration and its token, the announcements, the realm and camp lists, and
/// creating or logging in a player (again after a reconnect). The login states drive the order;
/// this proxy only asks and keeps the answers.
/// </summary>
public class LoginProxy : Proxy
{
    public int LoginConnectServerTimes = 0;
    public uint CurrentCreatingRealmId = 0;
    public CampType CurrentCampType;
    public List<Realm> realmList = new List<Realm>();
    public RpCampStatusList CampList;
    public RpAnnouncementList announcement_list_;
    public RealmStatus realm_status;
    /// <summary>
    /// True once the server has sent the login data of a player, until the next connect.
    /// </summary>
    public bool LoginSuccessful = false;
    /// <summary>
    /// Creates the player from the camp dialog instead of through the tutorial.
    /// </summary>
    public bool SkipFTE = false;
    public FTEStepSavePoint FteBeginSavePoint = FTEStepSavePoint.NONE;

    private string mRandomKey = string.Empty;
    private string mToken = string.Empty;
    private uint mLoginRealmId;
    private string mLoginPlayerId;
    private bool mRelogin = false;
    /// <summary>
    /// Set by a login of a player the account has, cleared by a create: the login data of a
    /// created player leaves the scene to the login state or the tutorial, that of a logged-in one
    /// enters the city.
    /// </summary>
    private bool mEnterCityOnLoginData = false;
    private LoadingLogProxy.LoginLogStep mRandomKeyReturnStep;
    private LoadingLogProxy.LoginLogStep mRandomKeyOKStep;

    public LoginProxy()
    {
    }

    public override void DoInit()
    {
        App.SocketMgr.AddListener(ResponseId.CLIENT_RANDOM_KEY, OnRpRandomKey);
        App.SocketMgr.AddListener(ResponseId.LOGIN_DATA, OnRpLoginData);
        App.SocketMgr.AddListener(ResponseId.RECONNECT_SERVER, OnRpReconnectServer);
    }

    public override void DoDestroy()
    {
        App.SocketMgr.RmListener(ResponseId.CLIENT_RANDOM_KEY, OnRpRandomKey);
        App.SocketMgr.RmListener(ResponseId.LOGIN_DATA, OnRpLoginData);
        App.SocketMgr.RmListener(ResponseId.RECONNECT_SERVER, OnRpReconnectServer);
    }

    /// <summary>
    /// The server asks for a new connection: the playing state connects and logs in again.
    /// </summary>
    void OnRpReconnectServer(object rp)
    {
        App.EventMgr.Post(EventId.OnServerReconnect, null);
    }

    /// <summary>
    /// The login host to ask for the trampoline when no one picks one: the host the GAME_SERVER
    /// setting names, else this machine.
    /// </summary>
    public string ChooseOneConnectServer()
    {
        string host, port;
        if (ApplicationProxy.GetServerSetting(out host, out port))
        {
            return host;
        }
        return "127.0.0.1";
    }

    /// <summary>
    /// Asks the resource server for the indices of the GDS tables ("0"), the locale ("1") and the
    /// asset list ("3"). Both callbacks run on the main thread.
    /// </summary>
    public void GetResourceInfo(Action<Dictionary<string, ResourceResponseVO>> successCallback, Action<string> errorCallback)
    {
        string url = "http://" + App.ProxyMgr.ApplicationProxy.ResourceServerIp + "/get_resource";
        Dictionary<string, string> queryList = new Dictionary<string, string>();
        queryList.Add("version", PlatformManager.Instance.Utils.GetAppVersion());
        queryList.Add("locale", ((int)App.ProxyMgr.ApplicationProxy.ApplicationLocale).ToString());
        queryList.Add("platform", Application.platform.ToString());

        HttpWebUploadFormTask uploadTask = new HttpWebUploadFormTask(url, queryList, (byte[] rawBytes) =>
        {
            var resourceRespDic = JsonConvert.DeserializeObject<Dictionary<string, ResourceResponseVO>>(Encoding.UTF8.GetString(rawBytes));
            App.TaskMgr.AddMainThreadTasks(() => successCallback(resourceRespDic));
        });
        App.TaskMgr.Exec(GetResourceInfoCor(uploadTask, errorCallback));
    }

    IEnumerator GetResourceInfoCor(HttpWebUploadFormTask uploadTask, Action<string> errorCallback)
    {
        yield return uploadTask.Exec();

        if (uploadTask.State == TaskState.FAIL)
        {
            errorCallback(uploadTask.Error + "  (" + uploadTask.Url + ")");
        }
    }

    /// <summary>
    /// Starts the handshake of a new connection: the server answers with a random key encrypted
    /// with this client's public key, and the device registration has to show it.
    /// </summary>
    public void RequestClientRandomKey(LoadingLogProxy.LoginLogStep requestStep, LoadingLogProxy.LoginLogStep returnStep, LoadingLogProxy.LoginLogStep okStep)
    {
        App.ProxyMgr.LoadingLogProxy.PostLoginLog(requestStep);
        mRandomKeyReturnStep = returnStep;
        mRandomKeyOKStep = okStep;
        mRandomKey = string.Empty;
        LoginSuccessful = false;

        RqRandomKey rq = RequestVO.Create<RqRandomKey>();
        rq.publicKey = RsaProvider.PublicKey;
        App.SocketMgr.SendProto(RequestId.H_GET_CLIENT_RANDOM_KEY, rq.rqData.seqNum, rq, true, null, () =>
        {
            App.EventMgr.Post(EventId.OnRandomKeyTimeOut, null);
        });
    }

    void OnRpRandomKey(object rp)
    {
        App.ProxyMgr.LoadingLogProxy.PostLoginLog(mRandomKeyReturnStep);
        RpRandomKey rpKey = rp as RpRandomKey;
        mRandomKey = Encoding.UTF8.GetString(RsaProvider.Decrypt(rpKey.encryptedKey));
        App.ProxyMgr.LoadingLogProxy.PostLoginLog(mRandomKeyOKStep);
        App.EventMgr.Post(EventId.OnRandomKeyReceive, null);
    }

    public void SendDevice(Action timeoutCallback)
    {
        RqDeviceReg rq = RequestVO.Create<RqDeviceReg>();
        rq.mobileId = App.ProxyMgr.ApplicationProxy.mobileId;
        rq.randomKey = mRandomKey;
        rq.channel = App.ProxyMgr.ApplicationProxy.channel;
        rq.token = App.ProxyMgr.ApplicationProxy.userToken;
        rq.platform = PlatformManager.Instance.CurPlatform;
        rq.version = PlatformManager.Instance.Utils.GetAppVersion();
        App.SocketMgr.SendProto(RequestId.H_DEVICE_REG, rq.rqData.seqNum, rq, true, null, () =>
        {
            timeoutCallback();
        });
    }

    /// <summary>
    /// Keeps what the device registration gave: the session token and the account.
    /// </summary>
    public void SeedLoginData(RpDeviceReg rpDeviceReg)
    {
        mToken = rpDeviceReg.token;
        App.ProxyMgr.ApplicationProxy.user = rpDeviceReg.user;
    }

    public void GetAnnouncement()
    {
        RqData rq = RequestVO.CreateEmpty();
        App.SocketMgr.SendProto(RequestId.H_GET_ANNOUNCEMENT_LIST, rq.seqNum, rq, true);
    }

    public void GetRealmList()
    {
        RqData rq = RequestVO.CreateEmpty();
        App.SocketMgr.SendProto(RequestId.H_GET_REALM_LIST, rq.seqNum, rq, true);
    }

    public void GetCampStatusList(uint realmId)
    {
        RqCampStatusList rq = RequestVO.Create<RqCampStatusList>();
        rq.realmId = realmId;
        App.SocketMgr.SendProto(RequestId.H_CAMP_STATUS_LIST, rq.rqData.seqNum, rq, true);
    }

    /// <summary>
    /// Creates the player in the camp, skipping the tutorial when skipFte is set.
    /// </summary>
    public void SendRequestCreate(CampType camp, uint realmId, Action completeCallback, Action timeoutCallback, bool skipFte)
    {
        SendRequestCreate(camp, realmId, completeCallback, timeoutCallback, skipFte, 0);
    }

    /// <summary>
    /// Creates the player in the camp; randomChooseFlag tells whether the camp was picked at
    /// random.
    /// </summary>
    public void SendRequestCreate(CampType camp, uint realmId, Action completeCallback, Action timeoutCallback, ulong randomChooseFlag)
    {
        SendRequestCreate(camp, realmId, completeCallback, timeoutCallback, false, randomChooseFlag);
    }

    private void SendRequestCreate(CampType camp, uint realmId, Action completeCallback, Action timeoutCallback, bool skipFte, ulong randomChooseFlag)
    {
        mRelogin = false;
        mEnterCityOnLoginData = false;
        mLoginRealmId = realmId;
        mLoginPlayerId = null;
        RqCreateUser rq = RequestVO.Create<RqCreateUser>();
        rq.realmId = realmId;
        rq.camp = (int)camp;
        rq.token = mToken;
        rq.skipFte = skipFte;
        rq.randomChooseFlag = randomChooseFlag;
        App.SocketMgr.SendProto(RequestId.H_CREATE_USER, rq.rqData.seqNum, rq, true, () =>
        {
            completeCallback();
        }, () =>
        {
            timeoutCallback();
        });
    }

    public void SendRequestLogin(uint realmId, string playerId)
    {
        mRelogin = false;
        mEnterCityOnLoginData = true;
        mLoginRealmId = realmId;
        mLoginPlayerId = playerId;
        SendLogin(() => App.EventMgr.Post(EventId.LoginFailed, null));
    }

    /// <summary>
    /// Logs the same player in again on a new connection.
    /// </summary>
    public void SendReRequestLogin()
    {
        mRelogin = true;
        SendLogin(() => App.EventMgr.Post(EventId.ReloginFailed, null));
    }

    private void SendLogin(Action failCallback)
    {
        RqUserLogin rq = RequestVO.Create<RqUserLogin>();
        rq.realmId = mLoginRealmId;
        rq.playerId = mLoginPlayerId;
        rq.token = mToken;
        App.SocketMgr.SendProto(RequestId.H_USER_LOGIN, rq.rqData.seqNum, rq, true, null, () =>
        {
            failCallback();
        });
    }

    void OnRpLoginData(object rp)
    {
        LoginSuccessful = true;
        if (App.ProxyMgr.PlayerProxy != null && App.ProxyMgr.PlayerProxy.player != null)
        {
            mLoginPlayerId = App.ProxyMgr.PlayerProxy.player.id;
        }
        if (mRelogin)
        {
            App.EventMgr.Post(EventId.ReloginSuccess, null);
        }
        else
        {
            if (mEnterCityOnLoginData)
            {
                App.SceneMgr.SwitchToScene(SceneId.scn_city, null);
            }
            App.EventMgr.Post(EventId.LoginComplete, rp);
        }
    }
}
