/*
 * Dispatches each incoming socket message by response id: first to the C# callbacks registered for
 * that id, then to a Lua function if the id is in a Lua list, and last to the ReceivedHandler
 * event. Callbacks are kept in one list per response id. AddListener refuses duplicates, and
 * RmListener drops an id once its list is empty. DeserializeProto turns raw message bytes into a
 * protobuf object using an id-to-type map, which the constructor loads into a static field shared
 * by every instance. FakeDispatch delivers an already built object through the same C# callback
 * and event steps, but skips Lua.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;
using common;
using ProtoBuf.Meta;

namespace NetKit
{
    /// <summary>
    /// Router的该实现采用List储存Callback，直接储存Action到ReceiveMsg中总感觉有点乱，变成List就清晰了
    /// </summary>
    public class SocketRouter
    {
        /// <summary>
        /// Any id missing from this map makes DeserializeProto return null instead of throwing.
        /// </summary>
        public static Dictionary<ResponseId, Type> _protoTypeMap;
        public SocketRouter()
        {
            _protoTypeMap = ProtoConfig.GetAllRegisteredResponseProto();
        }

        public event SocketMgr.ReceiveDelegate ReceivedHandler;

        // in case of downloaded new proto
        public void OnNewDownLoadFinish()
        {
            // Until this has run, the list is null and DealWithSocketData forwards nothing to Lua.
            _luaNeedHandleResponse = ProtoConfig.GetLuaNeedHandleResponse();
        }

        //Dictionary储存了所有ServerResponse的类型与其对应的Callback回调，如果监听到了某个类型的回调事件，那么Dictionary对应的List中的所有回调都会被触发。
        private Dictionary<ResponseId, List<Action<object>>> _router = new Dictionary<ResponseId, List<Action<object>>>();
        /// <summary>
        /// Reused snapshot for DealWithSocketData. Iterating a copy means a callback can add or
        /// remove listeners for the same id without breaking the loop over the live list.
        /// </summary>
        private List<Action<object>> currentCallbacks = new List<Action<object>>();
        private List<ResponseId> _luaNeedHandleResponse;

        #region 通用方法

        public void AddListener(ResponseId responseType, Action<object> responseCallback)
        {
            // The list for an id is created when its first listener is added.
            if (!_router.ContainsKey(responseType))
            {
                _router.Add(responseType, new List<Action<object>>());
            }

            var currentCallbacks = _router[responseType];
            // Contains uses delegate equality, so the same method on the same target counts as a
            // duplicate even when it is passed as a new delegate instance.
            if (!currentCallbacks.Contains(responseCallback))
            {
                currentCallbacks.Add(responseCallback);
            }
            else
            {
                DebugLogger.LogError("# Should Not Add the same Listener twice !!!", DebuggerType.Common);
            }
        }

        public void RmListener(ResponseId responseType, Action<object> responseCallback)
        {
            if (!_router.ContainsKey(responseType))
            {
                return;
            }

            // Removing a callback that was never added does nothing.
            _router[responseType].Remove(responseCallback);

            // An empty list is dropped, so the ContainsKey checks in dispatch only succeed while
            // some listener exists.
            if (_router[responseType].Count == 0)
            {
                _router.Remove(responseType);
            }
        }

        public void DealWithSocketData(ReceiveMsg msgData)
        {
            // The payload must already be deserialized, for example by DeserializeProto. C#
            // callbacks and the event get this object, while Lua gets the raw bytes.
            var deserializedData = msgData.data.deserialized_data;

            ResponseId responseId = (ResponseId)msgData.data.handleId;
            if (_router.ContainsKey(responseId))
            {
                this.currentCallbacks.Clear();
                this.currentCallbacks.AddRange(_router[responseId]);
                foreach (var callback in currentCallbacks)
                {
                    // Each callback is isolated: its exception is logged and the remaining
                    // callbacks still run.
                    try
                    {
                        callback(deserializedData);
                    }
                    catch (Exception exption)
                    {
                        DebugLogger.LogException(exption, DebuggerType.Socket);
                    }
                }
            }
            if (_luaNeedHandleResponse != null)
            {
                if (_luaNeedHandleResponse.Contains(responseId))
                {
                    // Lua receives the numeric id and the raw message bytes. Nothing is called if
                    // the global function is absent.
                    var f = LuaGameManager.instance().GetState().getFunction("OnProtobufCallBack");
                    if (f != null)
                    {
                        f.call((int) responseId, new SLua.ByteArray(msgData.data.data));
                    }
                }
            }

            //广播到外部负责该socket消息的"中央托管人"
            if (ReceivedHandler != null)
            {
                // The event fires for every message, whether or not any callback or Lua handler
                // matched.
                ReceivedHandler((ResponseId) msgData.data.handleId, deserializedData);
            }
        }

        public object DeserializeProto(SocketData sockData)
        {
            object deserializedData = null;
            ResponseId responseId = (ResponseId)sockData.handleId;
            if (_protoTypeMap.ContainsKey(responseId))
            {
                var stream = new MemoryStream(sockData.data);
                var type = _protoTypeMap[responseId];
                // The whole byte array is read as the mapped type using protobuf-net's default
                // runtime model.
                deserializedData = RuntimeTypeModel.Default.Deserialize(stream, null, type);
            }

            return deserializedData;
        }

        /// <summary>
        /// Delivers an object as if it had arrived from the socket. Unlike DealWithSocketData,
        /// callback exceptions are not caught here, so one that throws stops the rest and reaches
        /// the caller.
        /// </summary>
        public void FakeDispatch(ResponseId responseId, object protoVo)
        {
            if (_router.ContainsKey(responseId))
            {
                var rawCallbackList = _router[responseId];

                // 必须创建新的List，因为回调处理函数中可以有删除callback的可能
                var cloneCallbackList = new List<Action<object>>(rawCallbackList);
                foreach (var action in cloneCallbackList)
                {
                    action(protoVo);
                }
            }

            //广播到外部负责该socket消息的"中央托管人"
            if (ReceivedHandler != null)
            {
                ReceivedHandler(responseId, protoVo);
            }
        }
        #endregion
    }

}
