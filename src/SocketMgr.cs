using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using ProtoBuf.Meta;
using common;
using proto_structs;
using NetKit;

/// <summary>
/// One message as it came off the socket: the response id, the protobuf bytes and, once the
/// router has read them, the decoded message (null for an id with no registered type).
/// </summary>
public class SocketData
{
    public int handleId;
    public byte[] data;
    public object deserialized_data;
}

/// <summary>
/// A received message waiting in the queue for the main thread.
/// </summary>
public class ReceiveMsg
{
    public SocketData data;
}

/// <summary>
/// Builds requests: every request carries an RqData whose seqNum is new, so the RC or RE that
/// answers it finds its callbacks.
/// </summary>
public static class RequestVO
{
    private static uint mSeqNum = 0;

    public static RqData CreateEmpty()
    {
        RqData rqData = new RqData();
        rqData.seqNum = ++mSeqNum;
        return rqData;
    }

    /// <summary>
    /// A new T whose rqData property holds a new RqData.
    /// </summary>
    public static T Create<T>() where T : new()
    {
        T request = new T();
        typeof(T).GetProperty("rqData").SetValue(request, CreateEmpty(), null);
        return request;
    }
}

/// <summary>
/// The game's TCP connection, in SocketFrame's frames. Connecting and reading run on worker
/// threads; whatever they produce is queued and handled on the main thread in Update: the
/// connection events (ConnectSuccess, ConnectFailed, ConnectionLost) and the received messages,
/// which go through the SocketRouter to the listeners. RC and RE answer a request by its seqNum
/// and run its success or fail callback; a masked request with no answer in time fails and posts
/// Timeout.
/// </summary>
public class SocketMgr : MonoBehaviour
{
    public delegate void SuccessCallback();
    public delegate void FailCallbak();
    public delegate void ReceiveDelegate(ResponseId responseId, object data);

    private const int CONNECT_TIMEOUT_MS = 10000;
    private const float REQUEST_TIMEOUT = 15f;

    /// <summary>
    /// Callbacks of a request that RC or RE has not answered yet.
    /// </summary>
    private class PendingRequest
    {
        public RequestId requestId;
        public bool showMask;
        public float sentAt;
        public SuccessCallback successCallback;
        public FailCallbak failCallback;
    }

    private SocketRouter mRouter;
    private TcpClient mClient;
    private NetworkStream mStream;
    private SocketConnectionState mState = SocketConnectionState.UnInit;
    /// <summary>
    /// Bumped by every Connect and Close, so the threads of an older connection drop what they
    /// find instead of reporting it for the current one.
    /// </summary>
    private int mConnectionId;
    private readonly object mQueueLock = new object();
    private List<Action> mMainThreadQueue = new List<Action>();
    private List<Action> mRunningQueue = new List<Action>();
    private Dictionary<uint, PendingRequest> mPendingRequests = new Dictionary<uint, PendingRequest>();

    public SocketConnectionState State
    {
        get { return mState; }
    }

    public void Init()
    {
        CloseSocket();
        mRouter = new SocketRouter();
        mPendingRequests.Clear();
        lock (mQueueLock)
        {
            mMainThreadQueue.Clear();
        }
    }

    public void Connect(string ip, int port)
    {
        CloseSocket();
        int connectionId = ++mConnectionId;
        mState = SocketConnectionState.Connecting;
        DebugLogger.Log("Socket connect " + ip + ":" + port, DebuggerType.Socket);

        // An IPv6 address comes bracketed, as it stands in a url.
        string host = ip.Trim('[', ']');
        Thread connectThread = new Thread(() => ConnectThread(connectionId, host, port));
        connectThread.IsBackground = true;
        connectThread.Start();
    }

    /// <summary>
    /// Closes the connection from this side. A connection that was up is reported lost (reason
    /// ClientClose) on the next Update, unless the socket is connected again or reset before then;
    /// the requests still waiting are dropped without their callbacks.
    /// </summary>
    public void Close()
    {
        bool wasConnected = mState == SocketConnectionState.Connected;
        CloseSocket();
        if (wasConnected)
        {
            int closedId = mConnectionId;
            RunOnMainThread(() =>
            {
                if (closedId == mConnectionId)
                {
                    App.EventMgr.Post(EventId.ConnectionLost, new Tupple<SocketReason, string>(SocketReason.ClientClose, "closed by client"));
                }
            });
        }
    }

    private void CloseSocket()
    {
        ++mConnectionId;
        if (mClient != null)
        {
            mState = SocketConnectionState.Closing;
            mClient.Close();
            mClient = null;
            mStream = null;
            mState = SocketConnectionState.Closed;
        }
        else if (mState == SocketConnectionState.Connecting)
        {
            mState = SocketConnectionState.Closed;
        }
        mPendingRequests.Clear();
    }

    /// <summary>
    /// SendProto with the request's message type named.
    /// </summary>
    public void SendProto<T>(RequestId requestId, uint seqNum, T proto, bool showMask = false,
        SuccessCallback successCallback = null, FailCallbak failCallback = null)
    {
        SendProto(requestId, seqNum, (object)proto, showMask, successCallback, failCallback);
    }

    /// <summary>
    /// Sends a request; RC runs successCallback, RE or (for a masked request) no answer in time
    /// runs failCallback. While the tutorial plays offline (AppEnv.IsFTEFakeFode) nothing goes out:
    /// the request waits, unmasked, for the tutorial's FakeDispatch and FakeReceivedAllRCs.
    /// </summary>
    public void SendProto(RequestId requestId, uint seqNum, object proto, bool showMask = false,
        SuccessCallback successCallback = null, FailCallbak failCallback = null)
    {
        bool offline = AppEnv.IsFTEFakeFode;
        if (!offline && mState != SocketConnectionState.Connected)
        {
            DebugLogger.LogError("Socket not connected, drop " + requestId, DebuggerType.Socket);
            return;
        }

        PendingRequest pending = new PendingRequest();
        pending.requestId = requestId;
        pending.showMask = showMask && !offline;
        pending.sentAt = Time.realtimeSinceStartup;
        pending.successCallback = successCallback;
        pending.failCallback = failCallback;
        mPendingRequests[seqNum] = pending;
        if (pending.showMask && App.GUIMgr != null)
        {
            App.GUIMgr.ShowScreenLoading(true);
        }

        if (!offline)
        {
            MemoryStream body = new MemoryStream();
            RuntimeTypeModel.Default.Serialize(body, proto);
            byte[] frame = SocketFrame.Write((int)requestId, body.ToArray());
            try
            {
                mStream.Write(frame, 0, frame.Length);
            }
            catch (Exception e)
            {
                LoseConnection(mConnectionId, e is IOException || e is SocketException ? SocketReason.RunSocketException : SocketReason.RunException, e.Message);
                return;
            }
        }
        App.EventMgr.Post(EventId.SocketRequest, requestId);
    }

    public void AddListener(ResponseId responseId, Action<object> callback)
    {
        mRouter.AddListener(responseId, callback);
    }

    public void RmListener(ResponseId responseId, Action<object> callback)
    {
        mRouter.RmListener(responseId, callback);
    }

    /// <summary>
    /// Hands an object made on this side to the listeners as if the server had sent it.
    /// </summary>
    public void FakeDispatch(ResponseId responseId, object protoVo)
    {
        mRouter.FakeDispatch(responseId, protoVo);
    }

    /// <summary>
    /// Answers every waiting request as if its RC had come: on a later frame, as a real RC comes,
    /// so the step that asked is waiting for what the answer brings.
    /// </summary>
    public void FakeReceivedAllRCs()
    {
        List<PendingRequest> pendings = new List<PendingRequest>(mPendingRequests.Values);
        mPendingRequests.Clear();
        if (pendings.Exists(pending => pending.showMask))
        {
            UpdateMask();
        }
        foreach (var pending in pendings)
        {
            if (pending.successCallback != null)
            {
                RunOnMainThread(new Action(pending.successCallback));
            }
        }
    }

    /// <summary>
    /// The downloaded tables are in: the router reads which responses the scripts handle.
    /// </summary>
    public void OnGdsLoaded()
    {
        mRouter.OnNewDownLoadFinish();
    }

    void Update()
    {
        lock (mQueueLock)
        {
            List<Action> swap = mRunningQueue;
            mRunningQueue = mMainThreadQueue;
            mMainThreadQueue = swap;
        }
        foreach (var action in mRunningQueue)
        {
            action();
        }
        mRunningQueue.Clear();

        CheckTimeout();
    }

    void OnDestroy()
    {
        CloseSocket();
    }

    private void CheckTimeout()
    {
        List<uint> timedOut = null;
        float now = Time.realtimeSinceStartup;
        foreach (var pair in mPendingRequests)
        {
            if (pair.Value.showMask && now - pair.Value.sentAt > REQUEST_TIMEOUT)
            {
                if (timedOut == null)
                {
                    timedOut = new List<uint>();
                }
                timedOut.Add(pair.Key);
            }
        }
        if (timedOut == null)
        {
            return;
        }
        foreach (var seqNum in timedOut)
        {
            PendingRequest pending = mPendingRequests[seqNum];
            mPendingRequests.Remove(seqNum);
            DebugLogger.LogError("Request timeout " + pending.requestId + " seq " + seqNum, DebuggerType.Socket);
            UpdateMask();
            if (pending.failCallback != null)
            {
                pending.failCallback();
            }
        }
        App.EventMgr.Post(EventId.Timeout, null);
    }

    /// <summary>
    /// Hides the loading mask once no masked request is waiting. Called when a masked request
    /// ends, so the mask others show is left alone.
    /// </summary>
    private void UpdateMask()
    {
        foreach (var pending in mPendingRequests.Values)
        {
            if (pending.showMask)
            {
                return;
            }
        }
        if (App.GUIMgr != null)
        {
            App.GUIMgr.ShowScreenLoading(false);
        }
    }

    private void RunOnMainThread(Action action)
    {
        lock (mQueueLock)
        {
            mMainThreadQueue.Add(action);
        }
    }

    private void ConnectThread(int connectionId, string ip, int port)
    {
        TcpClient client = new TcpClient();
        client.NoDelay = true;
        SocketReason failReason = SocketReason.Null;
        string failMessage = string.Empty;
        try
        {
            if (!client.ConnectAsync(ip, port).Wait(CONNECT_TIMEOUT_MS))
            {
                failReason = SocketReason.ConnectFailed;
                failMessage = "timeout";
            }
        }
        catch (AggregateException e)
        {
            failReason = e.InnerException is SocketException ? SocketReason.ConnectSocketException : SocketReason.ConnectException;
            failMessage = e.InnerException != null ? e.InnerException.Message : e.Message;
        }
        catch (Exception e)
        {
            failReason = e is SocketException ? SocketReason.ConnectSocketException : SocketReason.ConnectException;
            failMessage = e.Message;
        }

        if (failReason != SocketReason.Null)
        {
            client.Close();
            RunOnMainThread(() =>
            {
                if (connectionId != mConnectionId)
                {
                    return;
                }
                DebugLogger.LogError("Socket connect failed " + failReason + " " + failMessage, DebuggerType.Socket);
                mState = SocketConnectionState.Closed;
                App.EventMgr.Post(EventId.ConnectFailed, null);
            });
            return;
        }

        RunOnMainThread(() =>
        {
            if (connectionId != mConnectionId)
            {
                client.Close();
                return;
            }
            mClient = client;
            mStream = client.GetStream();
            mState = SocketConnectionState.Connected;
            Thread receiveThread = new Thread(() => ReceiveThread(connectionId, mStream));
            receiveThread.IsBackground = true;
            receiveThread.Start();
            App.EventMgr.Post(EventId.ConnectSuccess, null);
        });
    }

    private void ReceiveThread(int connectionId, NetworkStream stream)
    {
        try
        {
            while (true)
            {
                int id;
                byte[] body = SocketFrame.Read(stream, out id);
                if (body == null)
                {
                    LoseConnection(connectionId, SocketReason.ServerCloseSocket, "closed by server");
                    return;
                }
                SocketData sockData = new SocketData();
                sockData.handleId = id;
                sockData.data = body;
                sockData.deserialized_data = mRouter.DeserializeProto(sockData);
                ReceiveMsg msg = new ReceiveMsg();
                msg.data = sockData;
                RunOnMainThread(() =>
                {
                    if (connectionId == mConnectionId)
                    {
                        OnReceive(msg);
                    }
                });
            }
        }
        catch (Exception e)
        {
            LoseConnection(connectionId, e is IOException || e is SocketException || e is ObjectDisposedException ? SocketReason.RunSocketException : SocketReason.RunException, e.Message);
        }
    }

    /// <summary>
    /// Reports the loss of the connection, unless this side has closed it or started another.
    /// </summary>
    private void LoseConnection(int connectionId, SocketReason reason, string message)
    {
        RunOnMainThread(() =>
        {
            if (connectionId != mConnectionId)
            {
                return;
            }
            DebugLogger.LogError("Socket connection lost " + reason + " " + message, DebuggerType.Socket);
            CloseSocket();
            mState = SocketConnectionState.Interrupt;
            App.EventMgr.Post(EventId.ConnectionLost, new Tupple<SocketReason, string>(reason, message));
        });
    }

    private void OnReceive(ReceiveMsg msg)
    {
        ResponseId responseId = (ResponseId)msg.data.handleId;
        object data = msg.data.deserialized_data;
        switch (responseId)
        {
            case ResponseId.RC:
                {
                    RpRC rc = (RpRC)data;
                    if (App.ProxyMgr != null && App.ProxyMgr.ApplicationProxy != null && rc.serverTime > 0)
                    {
                        App.ProxyMgr.ApplicationProxy.SetServerTimeMS(rc.serverTime);
                    }
                    PendingRequest pending = TakePending(rc.rpData.seqNum);
                    mRouter.DealWithSocketData(msg);
                    if (pending != null && pending.successCallback != null)
                    {
                        pending.successCallback();
                    }
                    return;
                }
            case ResponseId.RE:
                {
                    RpRE re = (RpRE)data;
                    PendingRequest pending = TakePending(re.rpData.seqNum);
                    DebugLogger.LogError("Request error " + (pending != null ? pending.requestId.ToString() : string.Empty), DebuggerType.Socket);
                    mRouter.DealWithSocketData(msg);
                    if (pending != null && pending.failCallback != null)
                    {
                        pending.failCallback();
                    }
                    return;
                }
            case ResponseId.ERROR:
                {
                    mRouter.DealWithSocketData(msg);
                    App.EventMgr.Post(EventId.RpErrorReceived, data);
                    return;
                }
            default:
                mRouter.DealWithSocketData(msg);
                return;
        }
    }

    private PendingRequest TakePending(uint seqNum)
    {
        PendingRequest pending;
        if (!mPendingRequests.TryGetValue(seqNum, out pending))
        {
            return null;
        }
        mPendingRequests.Remove(seqNum);
        if (pending.showMask)
        {
            UpdateMask();
        }
        return pending;
    }
}
