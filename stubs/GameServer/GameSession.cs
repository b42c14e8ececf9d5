// Stand-in for the game server: one game socket connection, in the client's own SocketFrame.
// Each request is answered by the method marked [Answers] for its id (this class is partial: an
// area keeps its answers in a file of its own beside this one, see ANSWERS.md), else with the
// responses its client proxies listen for (Pairing.cs); then the RC that carries its seqNum back,
// or the RE (after an ERROR where the refusal names one) when the answer refuses it. Each request
// (with the fields the client filled) and each message sent is a line on the server's output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;
using ProtoBuf.Meta;
using common;
using NetKit;
using proto_structs;

namespace GameServer
{
    public partial class GameSession
    {
        private readonly GameServer mServer;
        private readonly Stream mStream;
        private string mRandomKey;
        private bool mDeviceRegistered;
        private Account mAccount;
        private PlayerState mPlayer;

        public GameSession(GameServer server, Stream stream)
        {
            mServer = server;
            mStream = stream;
        }

        /// <summary>
        /// The player logged in on this connection, or null.
        /// </summary>
        public PlayerState Player
        {
            get { return mPlayer; }
        }

        public void Run()
        {
            mServer.AddSession(this);
            try
            {
                while (true)
                {
                    int id;
                    byte[] body = SocketFrame.Read(mStream, out id);
                    if (body == null)
                    {
                        return;
                    }
                    Handle((RequestId)id, body);
                }
            }
            finally
            {
                mServer.RemoveSession(this);
            }
        }

        private void Handle(RequestId requestId, byte[] body)
        {
            uint seqNum = ReadSeqNum(body);
            MethodInfo answer;
            Answers.TryGetValue(requestId, out answer);
            Type type = answer != null ? answer.GetParameters()[0].ParameterType : null;
            if (type == null || type == typeof(object))
            {
                ClientCode.RequestTypes.TryGetValue(requestId, out type);
            }
            object rq = type != null ? Read(type, body) : null;
            mServer.Log("<- " + requestId + " #" + seqNum + " " + (rq != null ? Describe(rq) : "(" + body.Length + " bytes)"));
            switch (requestId)
            {
                case RequestId.H_GET_CLIENT_RANDOM_KEY:
                    OnRandomKey(Read<RqRandomKey>(body), seqNum);
                    return;
                case RequestId.H_DEVICE_REG:
                    OnDeviceReg(Read<RqDeviceReg>(body), seqNum);
                    return;
            }

            // Everything after the handshake needs a registered device.
            if (!mDeviceRegistered)
            {
                SendError(seqNum, ErrorId.E_FALIED_AUTH_MIDDLEWARE, "device not registered");
                return;
            }
            if (answer == null)
            {
                SendPaired(requestId, seqNum);
                return;
            }
            try
            {
                lock (mServer.State)
                {
                    answer.Invoke(this, new[] { rq });
                }
            }
            catch (TargetInvocationException e)
            {
                Refusal refusal = e.InnerException as Refusal;
                if (refusal == null)
                {
                    mServer.Log("!! " + requestId + " failed: " + e.InnerException);
                    SendRE(seqNum);
                }
                else if (refusal.errorId != null)
                {
                    SendError(seqNum, refusal.errorId.Value, refusal.Message);
                }
                else
                {
                    mServer.Log("   refused: " + refusal.Message);
                    SendRE(seqNum);
                }
                return;
            }
            SendRC(seqNum);
        }

        private static Dictionary<RequestId, MethodInfo> sAnswers;

        /// <summary>
        /// The answer of each request id: the GameSession methods marked [Answers].
        /// </summary>
        private static Dictionary<RequestId, MethodInfo> Answers
        {
            get
            {
                lock (typeof(GameSession))
                {
                    if (sAnswers == null)
                    {
                        sAnswers = new Dictionary<RequestId, MethodInfo>();
                        foreach (MethodInfo method in typeof(GameSession).GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
                        {
                            AnswersAttribute marked = method.GetCustomAttribute<AnswersAttribute>();
                            if (marked != null)
                            {
                                foreach (RequestId requestId in marked.requests)
                                {
                                    sAnswers.Add(requestId, method);
                                }
                            }
                        }
                    }
                    return sAnswers;
                }
            }
        }

        private void OnRandomKey(RqRandomKey rq, uint seqNum)
        {
            mRandomKey = Convert.ToHexString(RandomNumberGenerator.GetBytes(16));
            mDeviceRegistered = false;
            using (RSA rsa = RSA.Create())
            {
                rsa.ImportSubjectPublicKeyInfo(rq.publicKey, out _);
                RpRandomKey rp = new RpRandomKey();
                rp.encryptedKey = rsa.Encrypt(Encoding.UTF8.GetBytes(mRandomKey), RSAEncryptionPadding.OaepSHA1);
                Send(ResponseId.CLIENT_RANDOM_KEY, rp);
            }
            SendRC(seqNum);
        }

        private void OnDeviceReg(RqDeviceReg rq, uint seqNum)
        {
            if (mRandomKey == null || rq.randomKey != mRandomKey)
            {
                SendError(seqNum, ErrorId.E_FALIED_AUTH_MIDDLEWARE, "random key mismatch");
                return;
            }
            string token;
            mAccount = mServer.State.Register(rq.mobileId ?? string.Empty, out token);
            mDeviceRegistered = true;

            RpDeviceReg rp = new RpDeviceReg();
            rp.rpData = new RpData { seqNum = seqNum };
            rp.hasUser = mAccount.players.Count > 0;
            rp.user = mAccount.user;
            rp.token = token;
            Send(ResponseId.DEVICE_REG, rp);
            SendRC(seqNum);
        }

        private void SendRC(uint seqNum)
        {
            RpRC rc = new RpRC();
            rc.rpData = new RpData { seqNum = seqNum };
            rc.serverTime = (ulong)DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            Send(ResponseId.RC, rc);
        }

        /// <summary>
        /// The error to show, then the RE that fails the request.
        /// </summary>
        private void SendError(uint seqNum, ErrorId errorId, string message)
        {
            RpError error = new RpError();
            error.rpData = new RpData { seqNum = seqNum };
            error.errorId = (int)errorId;
            error.message = message;
            Send(ResponseId.ERROR, error);
            SendRE(seqNum);
        }

        private void SendRE(uint seqNum)
        {
            RpRE re = new RpRE();
            re.rpData = new RpData { seqNum = seqNum };
            Send(ResponseId.RE, re);
        }

        private static T Read<T>(byte[] body)
        {
            return (T)Read(typeof(T), body);
        }

        private static object Read(Type type, byte[] body)
        {
            return RuntimeTypeModel.Default.Deserialize(new MemoryStream(body), null, type);
        }

        /// <summary>
        /// Leaves out of a logged message what the client left unset: nulls, defaults, empty
        /// lists, and a request's rqData (its seqNum is logged beside it).
        /// </summary>
        private class FilledFields : DefaultContractResolver
        {
            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty property = base.CreateProperty(member, memberSerialization);
                if (property.PropertyName == "rqData" || member.DeclaringType == typeof(RqData))
                {
                    property.ShouldSerialize = target => false;
                }
                else if (typeof(System.Collections.ICollection).IsAssignableFrom(property.PropertyType))
                {
                    property.ShouldSerialize = target => ((System.Collections.ICollection)property.ValueProvider.GetValue(target)).Count > 0;
                }
                return property;
            }
        }

        private static readonly JsonSerializerSettings LOG_SETTINGS = new JsonSerializerSettings
        {
            ContractResolver = new FilledFields(),
            NullValueHandling = NullValueHandling.Ignore,
            DefaultValueHandling = DefaultValueHandling.Ignore,
            Converters = { new StringEnumConverter() },
        };

        /// <summary>
        /// The fields of a message that are set, as one line of JSON.
        /// </summary>
        public static string Describe(object message)
        {
            return JsonConvert.SerializeObject(message, LOG_SETTINGS);
        }

        /// <summary>
        /// The seqNum of a request: field 1 of a bare RqData, or field 1 of the RqData nested as
        /// field 1. 0 when there is none.
        /// </summary>
        private static uint ReadSeqNum(byte[] body)
        {
            int pos = 0;
            while (pos < body.Length)
            {
                ulong tag = ReadVarint(body, ref pos);
                int field = (int)(tag >> 3);
                int wireType = (int)(tag & 7);
                if (field == 1 && wireType == 0)
                {
                    return (uint)ReadVarint(body, ref pos);
                }
                if (field == 1 && wireType == 2)
                {
                    int length = (int)ReadVarint(body, ref pos);
                    byte[] nested = new byte[length];
                    Buffer.BlockCopy(body, pos, nested, 0, length);
                    return ReadSeqNum(nested);
                }
                switch (wireType)
                {
                    case 0: ReadVarint(body, ref pos); break;
                    case 1: pos += 8; break;
                    case 2: pos += (int)ReadVarint(body, ref pos); break;
                    case 5: pos += 4; break;
                    default: return 0;
                }
            }
            return 0;
        }

        private static ulong ReadVarint(byte[] buffer, ref int pos)
        {
            ulong value = 0;
            int shift = 0;
            while (pos < buffer.Length)
            {
                byte b = buffer[pos++];
                value |= (ulong)(b & 0x7f) << shift;
                if ((b & 0x80) == 0)
                {
                    break;
                }
                shift += 7;
            }
            return value;
        }

        /// <summary>
        /// Sends one message on this connection.
        /// </summary>
        public void Send(ResponseId responseId, object message)
        {
            RpData rpData = responseId == ResponseId.RC || responseId == ResponseId.RE
                ? (RpData)message.GetType().GetProperty("rpData").GetValue(message) : null;
            mServer.Log("-> " + responseId + (rpData != null ? " #" + rpData.seqNum : string.Empty));
            MemoryStream body = new MemoryStream();
            RuntimeTypeModel.Default.Serialize(body, message);
            byte[] frame = SocketFrame.Write((int)responseId, body.ToArray());
            lock (mStream)
            {
                mStream.Write(frame, 0, frame.Length);
                mStream.Flush();
            }
        }
    }
}
