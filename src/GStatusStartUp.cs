/*
 * Drives startup and login as a nested sub-state machine until it hands over to the DownLoad
 * state. EnterStatus runs one step at a time. Some steps chain straight into the next. Others
 * start asynchronous work, and a completion event registered in OnInit calls EnterStatus for the
 * following step. The order is file checks, file mirror, streaming copy, locale and RSA setup,
 * GUI, SDK login, login view, IP selection, then one or two get_server HTTP requests. The HTTP
 * replies queue their state changes with AddMainThreadTasks. Errors either offer a retry, prompt a
 * restart or quit the app.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using System.Net;

using common;
using proto_structs;
using Newtonsoft.Json;

public class GStatusStartUp : GStatus
{
    enum StartUpStatusId
    {
        AppInit,
        CheckPlatformFile,
        FileMirrorInit,
        StreamingCopy,
        AppReInit,
        DI18nInit,
        RsaProviderInit,
        GuiMgrInit,
        SDKLogin,
        ShowLoginView,
        SelectIp,
        GetTrampoline,
        GetTrampolineInsufficientVersion,//版本差距较大，需要强制更新。
        GetTrampolineError,
        ChooseOneServer,
        GetServer,
        GetServerError,
        ServerClose,
        NotInServerWhiteList,
        ServerMaintenance,
    }

    /// <summary>
    /// Assigned first in EnterStatus, so nested calls leave it holding the deepest step reached.
    /// </summary>
    StartUpStatusId mStatusId;

    public override GStatusId StatusId
    {
        get { return GStatusId.StartUp; }
    }


    override public void OnInit()
    {
        AddListener(EventId.FileMirrorInitFinish, OnFileMirrorInitFinish);
        // These two handlers only start copy work. They do not change mStatusId.
        AddListener(EventId.GdsAndLocaleFileListInitEnd, (object param) =>
        {
            App.NewFileMgr.BeginStreamingCopy();
        });
        AddListener(EventId.BundleFileListInitEnd, (object param) =>
        {
            App.FileMirror.CopyImplement();
        });
        AddListener(EventId.StreamingCopyFinish, OnStreamingCopyFinish);
        AddListener(EventId.GuiMgrInitFinish, OnGuiMgrInitFinish);
        AddListener(EventId.LoginViewBtnClick, OnLoginViewBtnClick);
        AddListener(EventId.OnSdkLoginSuccess, OnSdkLoginSuccess);
        AddListener(EventId.OnObbDownloadFinish, OnObbDownloadFinish);
    }

    public override void OnEnter(GStatusId lastStatusId, object param = null)
    {
        // Restart has already redone cleanup and GUI, so it resumes at SDK login. Returning from
        // DownLoad reopens the login view. Anything else, including None on first launch, runs the
        // full chain from AppInit.
        if (GStatusId.Restart == lastStatusId)
        {
            EnterStatus(StartUpStatusId.SDKLogin);
        }
        else if (GStatusId.DownLoad == lastStatusId)
        {
            EnterStatus(StartUpStatusId.ShowLoginView);
        }
        else
        {
            EnterStatus(StartUpStatusId.AppInit);
        }
    }

    /// <summary>
    /// Steps that call EnterStatus recursively finish in one call, for example AppReInit through
    /// DI18nInit and RsaProviderInit to GuiMgrInit. Other steps return and wait for an event or
    /// callback. What param holds depends on the step: an IP string, a message string or a response
    /// object.
    /// </summary>
    void EnterStatus(StartUpStatusId statusId, object param = null)
    {
        mStatusId = statusId;

        switch (mStatusId)
        {
            case StartUpStatusId.AppInit:
                App.Init();
                App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.AppStart);

                EnterStatus(StartUpStatusId.CheckPlatformFile);
                break;

            case StartUpStatusId.CheckPlatformFile:
                // Advances only when the check passes. On an error it logs and stays here, and
                // OnObbDownloadFinish is then the way on to FileMirrorInit.
                CheckPlatformFile();
                break;

            case StartUpStatusId.FileMirrorInit:
                App.NewFileMgr.Init();

                // ResMgr must exist before the shader variants and the transition below are loaded
                // through it.
                App.ResMgr = GameObjectMgr.CreateComponent<ResMgr>("ResMgr", App.MainGo.transform);
                App.ResMgr.InitResources();

                #region Load ShaderVariantCollection
                long before = DateTime.Now.Ticks;
                // The load is asynchronous. WarmUp runs only for a non-null collection, and a
                // failed load does not stop startup.
                App.ResMgr.Load("ShaderVariants", (ShaderVariantCollection collection) =>
                {
                    if (collection != null)
                    {
                        collection.WarmUp();
                    }
                }, (string error) =>
                {
                });
                #endregion
                #region Load Trasition
                // Loaded synchronously and instantiated once.
                GameObject transition = App.ResMgr.LoadSync<GameObject>("triansition");
                var transitionClone = GameObject.Instantiate(transition);
                #endregion

                App.FileMirror = new FileMirror(App.FileOperateMgr, new DefaultPathResolver());
                // This step does not advance by itself. The FileMirrorInitFinish event moves on to
                // StreamingCopy.
                App.FileMirror.Init();
                break;

            case StartUpStatusId.StreamingCopy:
                // StreamingCopyFinish then moves on to AppReInit.
                App.NewFileMgr.CopyImplement();
                break;

            case StartUpStatusId.AppReInit:
                App.FileDepInit();

                EnterStatus(StartUpStatusId.DI18nInit);
                break;

            case StartUpStatusId.DI18nInit:
                // The text table is cleared before loading ApplicationLocale, and the popups in
                // later steps read from it.
                DI18n.Clear();
                DI18n.Load(App.ProxyMgr.ApplicationProxy.ApplicationLocale);
                App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.DI18nLoad);

                EnterStatus(StartUpStatusId.RsaProviderInit);
                break;

            case StartUpStatusId.RsaProviderInit:
                common.RsaProvider.Init();

                EnterStatus(StartUpStatusId.GuiMgrInit);
                break;

            case StartUpStatusId.GuiMgrInit:
                InitGUITask initGUITask = new InitGUITask();
                // Waits for GuiMgrInitFinish, which enters SDKLogin.
                App.TaskMgr.Exec(initGUITask.InitGUIMgr());

                break;

            case StartUpStatusId.SDKLogin:
                SDKLogin();
                break;
            case StartUpStatusId.ShowLoginView:
                ShowLoginView();
                break;

            case StartUpStatusId.GetTrampoline:
                // Progress value 5 is posted before the first request, and 10 before the second.
                App.EventMgr.Post(EventId.GameLoadingProgress, 5);

                GetTrampoline();
                break;

            case StartUpStatusId.SelectIp:
                // A null or non-string param becomes null, and SelectIp then picks the IP itself.
                SelectIp(param as string);
                break;

            case StartUpStatusId.ChooseOneServer:
                App.ProxyMgr.ApplicationProxy.ChooseOneServer();

                //服务器选择完成的时候才开始算进入版本内分区表更新
                mStatusMgr.EnterStatus(GStatusId.DownLoad);

                break;
            case StartUpStatusId.GetTrampolineInsufficientVersion:
                // param must be the response object, because its msg is shown. Confirming quits
                // with VersionUpgrade.
                ApplicationProxy.GetServerResponseVO param1 = param as ApplicationProxy.GetServerResponseVO;
                App.ShowConfirm(() =>
                {
                    App.Quit(LoadingLogProxy.QuitReason.VersionUpgrade);

                },param1.msg);

                break;
            case StartUpStatusId.GetTrampolineError:
                App.ShowConfirm(() =>
                {
                    // Retrying re-enters GetTrampoline, which re-sends the request to the IP and
                    // port stored by SelectIp.
                    EnterStatus(StartUpStatusId.GetTrampoline);
                }, param as string);

                break;

            case StartUpStatusId.GetServer:
                App.EventMgr.Post(EventId.GameLoadingProgress, 10);
                GetServer();
                break;

            case StartUpStatusId.GetServerError:
                App.ShowConfirm(() =>
                {
                    // Retrying re-sends to mGetServerConnectIp and mGetServerPort, which the jump
                    // response stored.
                    EnterStatus(StartUpStatusId.GetServer);
                }, param as string);
                break;

            case StartUpStatusId.ServerClose:
                App.ShowRestartConfirm( param as string,LoadingLogProxy.RestartReason.ServerClose);
                break;

            case StartUpStatusId.NotInServerWhiteList:
                // A direct cast, so a non-string param throws. A null or empty message falls back
                // to the maintenance notice, for example when blockedcontent is empty. The confirm
                // has no action, so the state stays here.
                string msg = (string)param;
                if (string.IsNullOrEmpty(msg))
                {
                    msg = DI18n.T("dialog.notice.maintenance");
                }
                App.ShowConfirm(null, msg);                
                break;
            
            case StartUpStatusId.ServerMaintenance:
                // The app quits only after the player confirms.
                App.ShowConfirm(() =>
                {
                    App.Quit(LoadingLogProxy.QuitReason.ServerMaintenance);
                }, DI18n.T("dialog.notice.maintenance"));
                break;
            default:
                break;
        }
    }


    void CheckPlatformFile()
    {
        string error = PlatformManager.Instance.Utils.CheckFileWithError();
        // A null or empty error string means the check passed.
        if (string.IsNullOrEmpty(error))
        {
            App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.CheckObb, true, "OK");
            EnterStatus(StartUpStatusId.FileMirrorInit);
        }
        else
        {
            App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.CheckObb, true, error);
        }
    }


    void SDKLogin()
    {
        // Channel builds run the SDK login coroutine. Other builds use the bot login or the plain
        // login. OnSdkLoginSuccess moves on to ShowLoginView.
        if (PlatformManager.Instance.IsInChannel)
        {
            App.TaskMgr.Exec(App.PlatformSdkLoginCor());
        }
        else if (AppEnv.LoginBot)
        {
            App.EmptyPlatformBotLogin();
        }
        else
        {
            App.EmptyPlatformLogin();
        }
    }


    void ShowLoginView()
    {

        #region 设置背景音
        App.SoundMgr.Play("bgm_login", true, true);
        #endregion

        App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.LaunchLogin);
        App.EventMgr.Post(EventId.LoginSceneSwitchAllTip, true);
        App.EventMgr.Post(EventId.LoginSceneProgressBar, true);
		// Bots skip the login view. Otherwise, if the platform needs the view, the state waits for
		// LoginViewBtnClick. If not, it goes to SelectIp with no IP.
		if (AppEnv.LoginBot)
        {
            EnterStatus(StartUpStatusId.SelectIp);
            return;
        }
        if (PlatformManager.Instance.IsNeedLoginView)
        {
            App.GUIMgr.OpenLoginView();
        }
        else
        {
            EnterStatus(StartUpStatusId.SelectIp);
        }
    }


    /// <summary>
    /// Runs the upload task to completion and handles only the FAIL state. Success is handled by
    /// the response callback given to the task. isFirst selects the log step and error sub-state:
    /// true gives GetTrampolineError, false gives GetServerError. Both offer the same retry text.
    /// </summary>
    IEnumerator GetServerCor(HttpWebUploadFormTask uploadTask, bool isFirst)
    {
        yield return uploadTask.Exec();

        if (uploadTask.State == TaskState.FAIL)
        {
            string detailInfo = string.Empty;
            if (PlatformManager.Instance.CurBIChannel == "DEBUG")
            {
                detailInfo = "(" + uploadTask.Url + ")";
            }
            if (isFirst)
            {
                App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.GetTrampolineSendError, true, uploadTask.Error + "  (" + uploadTask.Url + ")");

                EnterStatus(StartUpStatusId.GetTrampolineError, DI18n.T("popup.poor_connection.retry"));
            }
            else
            {
                App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.GetServerSendError, true, uploadTask.Error + "  (" + uploadTask.Url + ")");
                EnterStatus(StartUpStatusId.GetServerError, DI18n.T("popup.poor_connection.retry"));
                
            }
        }
    }

    string mGetServerConnectIp = string.Empty;
    string mGetServerPort = string.Empty;
    void SelectIp(string ip = null)
    {
        // Both branches set the same fixed port. They differ only in that a missing IP is taken
        // from LoginProxy.
        if (ip == null)
        {
            ip = App.ProxyMgr.LoginProxy.ChooseOneConnectServer();
            App.ProxyMgr.ApplicationProxy.GetTrampolinePort = "1901";
        }
        else
        {
            App.ProxyMgr.ApplicationProxy.GetTrampolinePort = "1901"; // 本机走1901
        }
        string info = string.Empty;
        info += "SelectIp   ip:" + ip + "\n";
        try
        { // 使用DNS解析证实IPv6
            // IsInIPV6 is reset to false, then set true if any resolved address is an IPv6
            // literal. Example: one IPv4 and one IPv6 address give true. A lookup exception leaves
            // it false and startup continues. All details are collected in info and logged once.
            IPHostEntry hostEntry = Dns.GetHostEntry(ip);
            info += "SelectIp   hostEntry:" + hostEntry + "  HostName: " + hostEntry.HostName + "\n";
            AppEnv.IsInIPV6 = false;
            for (int i = 0; i < hostEntry.AddressList.Length; i++)
            {
                UriHostNameType type = Uri.CheckHostName(hostEntry.AddressList[i].ToString());
                info += "GetTrampoline   i:" + i + "    " + hostEntry.AddressList[i] + "   ->   " + type + "\n";
                if (type == UriHostNameType.IPv6)
                {
                    AppEnv.IsInIPV6 = true;
                }
            }
        }
        catch (Exception e)
        {
            info += "Exception:" + e + "\n";
            AppEnv.IsInIPV6 = false;
        }
        info += "Try finish   ip:" + ip + "\n";
        // The converted address becomes GetTrampolineIp, which GetTrampoline puts into its URL.
        App.ProxyMgr.ApplicationProxy.GetTrampolineIp = Utils.CompatibleIpAddress(ip);
        info += "Select finally  ip:" + App.ProxyMgr.ApplicationProxy.GetTrampolineIp + "\n";
        Debug.Log(info);

        EnterStatus(StartUpStatusId.GetTrampoline);
    }

    public void GetTrampoline()
    {
        string url = "http://" + App.ProxyMgr.ApplicationProxy.GetTrampolineIp + ":" + App.ProxyMgr.ApplicationProxy.GetTrampolinePort + "/get_server";
        // The locale is sent as the integer value of ApplicationLocale.
        int locale = (int)App.ProxyMgr.ApplicationProxy.ApplicationLocale;
        Dictionary<string, string> queryList = new Dictionary<string, string>();
        queryList.Add("version", PlatformManager.Instance.Utils.GetAppVersion());
        queryList.Add("locale", locale.ToString());
        queryList.Add("platform", Application.platform.ToString());
        queryList.Add("server_list", "list");

        App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.GetTrampoline);

        HttpWebUploadFormTask uploadTask = new HttpWebUploadFormTask(url, queryList, OnGetTrampolineResponse);
        // isFirst is true, so a send failure goes to GetTrampolineError.
        App.TaskMgr.Exec(GetServerCor(uploadTask, true));
    }

    /// <summary>
    /// Replies are handled in this order: blocked, then status true with jump or server list, then
    /// maintenance. Anything else counts as an insufficient version. Example: status false with
    /// serverMaintenanced false shows msg, and confirming quits the app. Sub-state changes are
    /// queued with AddMainThreadTasks.
    /// </summary>
    public void OnGetTrampolineResponse(byte[] rawBytes)
    {
        string jsonString = System.Text.Encoding.UTF8.GetString(rawBytes);
        ApplicationProxy.GetServerResponseVO responseVO = JsonConvert.DeserializeObject<ApplicationProxy.GetServerResponseVO>(jsonString);
        if (responseVO.blocked)
        {
            App.TaskMgr.AddMainThreadTasks(() =>
            {
                EnterStatus(StartUpStatusId.NotInServerWhiteList, responseVO.blockedcontent);
            });
            return;
        }
        if (responseVO.status && responseVO.servers != null && responseVO.servers.Count > 0)
        {
            ApplicationProxy.ServerAddressInfo serverAddressInfo = responseVO.servers[0];
            if (serverAddressInfo != null)
            {
                // The chat addresses are copied as soon as status is true and servers is
                // non-empty. They are set directly in the callback, not through the main-thread
                // queue.
                App.ProxyMgr.ApplicationProxy.chat_server_addr = serverAddressInfo.chat_addr;
                App.ProxyMgr.ApplicationProxy.chat_file_addr = serverAddressInfo.chat_file_addr;
            }
        }
        if (responseVO.status)
        {
            App.TaskMgr.AddMainThreadTasks(() =>
            {

                App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.GetTrampolineOpen);

                // jump means a second get_server request to another address. If getserver_addr is
                // null, the host comes from login_addr and the port stays GetTrampolinePort.
                // Otherwise both host and port come from getserver_addr.
                if (responseVO.jump)
                {
                    string ip = string.Empty;
                    int port = 0;
                    if (responseVO.servers[0].getserver_addr == null)
                    {
                        Utils.HandleResponseAddressFormat(responseVO.servers[0].login_addr, out ip, out port);
                        this.mGetServerConnectIp = Utils.CompatibleIpAddress(ip);
                        mGetServerPort = App.ProxyMgr.ApplicationProxy.GetTrampolinePort; // 跳转不更换端口
                    }
                    else
                    {
                        Utils.HandleResponseAddressFormat(responseVO.servers[0].getserver_addr, out ip, out port);
                        this.mGetServerConnectIp = Utils.CompatibleIpAddress(ip);
                        mGetServerPort = port.ToString();
                    }
                    EnterStatus(StartUpStatusId.GetServer);
                }
                else
                {
                    // Without a jump, this response is the server list itself. It is stored for
                    // ChooseOneServer.
                    App.ProxyMgr.ApplicationProxy.getserverResponseVO = responseVO;
                    EnterStatus(StartUpStatusId.ChooseOneServer);
                }
            });
        }
        else if (responseVO.serverMaintenanced)
        {
            App.TaskMgr.AddMainThreadTasks(() =>
            {
                EnterStatus(StartUpStatusId.ServerMaintenance);
            });
        }
        else
        {
            App.TaskMgr.AddMainThreadTasks(() =>
            {
                App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.GetTrampolineNotOpen);
                EnterStatus(StartUpStatusId.GetTrampolineInsufficientVersion, responseVO);
            });
        }
    }

    public void GetServer()
    {
        // Unlike the first request, this one also sends the SDK channel.
        string url = "http://" + mGetServerConnectIp + ":" + mGetServerPort + "/get_server";
        int locale = (int)App.ProxyMgr.ApplicationProxy.ApplicationLocale;
        Dictionary<string, string> queryList = new Dictionary<string, string>();
        queryList.Add("version", PlatformManager.Instance.Utils.GetAppVersion());
        queryList.Add("locale", locale.ToString());
        queryList.Add("channel", PlatformManager.Instance.CurSDKChannel);
        queryList.Add("platform", Application.platform.ToString());
        queryList.Add("server_list", "list");

        App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.GetServer);

        HttpWebUploadFormTask uploadTask = new HttpWebUploadFormTask(url, queryList, OnGetServerResponse);
        // isFirst is false, so a send failure goes to GetServerError.
        App.TaskMgr.Exec(GetServerCor(uploadTask, false));
    }

    public void OnGetServerResponse(byte[] rawBytes)
    {
        string jsonString = System.Text.Encoding.UTF8.GetString(rawBytes);
        ApplicationProxy.GetServerResponseVO responseVO = JsonConvert.DeserializeObject<ApplicationProxy.GetServerResponseVO>(jsonString);
        // The whole decision runs in one main-thread task. A blocked reply shows the notice.
        // status false with maintenance quits after confirming. Any other status false prompts a
        // restart with msg.
        App.TaskMgr.AddMainThreadTasks(() =>
        {
            if (responseVO.blocked)
            {
                EnterStatus(StartUpStatusId.NotInServerWhiteList, responseVO.blockedcontent);
                return;
            }
            if (!responseVO.status)
            {
                if (responseVO.serverMaintenanced)
                {
                    EnterStatus(StartUpStatusId.ServerMaintenance);
                }
                else
                {
                    App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.GetServerNotOpen);
                    EnterStatus(StartUpStatusId.ServerClose, responseVO.msg);
                }
                return;
            }

            App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.GetServerOpen);


            App.ProxyMgr.ApplicationProxy.getserverResponseVO = responseVO;
            EnterStatus(StartUpStatusId.ChooseOneServer);
        });
    }


    void OnObbDownloadFinish(object param)
    {
        App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.GetServerNotOpen);
        // Leads into FileMirrorInit, the same step a passed CheckPlatformFile goes to.
        EnterStatus(StartUpStatusId.FileMirrorInit);
    }

    void OnFileMirrorInitFinish(object param)
    {
        EnterStatus(StartUpStatusId.StreamingCopy);
    }

    void OnStreamingCopyFinish(object param)
    {
        EnterStatus(StartUpStatusId.AppReInit);
    }

    void OnGuiMgrInitFinish(object param)
    {
        EnterStatus(StartUpStatusId.SDKLogin);
    }

    void OnSdkLoginSuccess(object param)
    {
        EnterStatus(StartUpStatusId.ShowLoginView);
    }

    void OnLoginViewBtnClick(object param)
    {
        // The login view is destroyed before IP selection. param is passed on as the IP, and null
        // makes SelectIp pick one.
        App.GUIMgr.DestoryLoginView();
        EnterStatus(StartUpStatusId.SelectIp, param);
    }
}
