// Stand-in for the game server: one game socket connection, in the client's own SocketFrame.
// Each request is answered with the messages its client handlers listen for and then the RC
// (or RE) that carries its seqNum back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using ProtoBuf.Meta;
using common;
using NetKit;
using proto_structs;

namespace GameServer
{
    public class GameSession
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

        public void Run()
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

        private void Handle(RequestId requestId, byte[] body)
        {
            uint seqNum = ReadSeqNum(body);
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
            switch (requestId)
            {
                case RequestId.H_GET_ANNOUNCEMENT_LIST:
                    {
                        RpAnnouncementList rp = new RpAnnouncementList();
                        Send(ResponseId.ANNOUNCEMENT_LIST, rp);
                        SendRC(seqNum);
                        return;
                    }
                case RequestId.H_GET_REALM_LIST:
                    OnRealmList(seqNum);
                    return;
                case RequestId.H_CAMP_STATUS_LIST:
                    OnCampStatusList(Read<RqCampStatusList>(body), seqNum);
                    return;
                case RequestId.H_CREATE_USER:
                    OnCreateUser(Read<RqCreateUser>(body), seqNum);
                    return;
                case RequestId.H_USER_LOGIN:
                    OnUserLogin(Read<RqUserLogin>(body), seqNum);
                    return;
                case RequestId.H_PUT_FAKE_PAYMENT:
                    // The stand-in takes no payment: the request fails and nothing is credited.
                    SendRE(seqNum);
                    return;
                default:
                    SendAnswer(requestId, seqNum);
                    return;
            }
        }

        /// <summary>
        /// A request the stand-in has no rule for gets the response of the same name (H_GET_X and
        /// H_X answer X), then the RC: the player's own message where it keeps one (city,
        /// buildings, troops, generals, items, mail, quests), else one with no data but the seqNum.
        /// </summary>
        private void SendAnswer(RequestId requestId, uint seqNum)
        {
            string name = requestId.ToString();
            name = name.StartsWith("H_") ? name.Substring(2) : name;
            ResponseId responseId;
            if (!Enum.TryParse(name, out responseId) && !(name.StartsWith("GET_") && Enum.TryParse(name.Substring(4), out responseId)))
            {
                SendRC(seqNum);
                return;
            }
            object kept = mPlayer != null ? mPlayer.Message(responseId) : null;
            Type type;
            if (kept != null)
            {
                Send(responseId, kept);
            }
            else if (ResponseTypes.TryGetValue(responseId, out type))
            {
                object message = Activator.CreateInstance(type);
                var rpData = type.GetProperty("rpData");
                if (rpData != null)
                {
                    rpData.SetValue(message, new RpData { seqNum = seqNum });
                }
                Send(responseId, message);
            }
            SendRC(seqNum);
        }

        private static Dictionary<ResponseId, Type> sResponseTypes;

        /// <summary>
        /// The message type of each response id, from the client's own table (NetKit.ProtoConfig),
        /// looked up in the game assembly; empty while the game assembly is built without it.
        /// </summary>
        private static Dictionary<ResponseId, Type> ResponseTypes
        {
            get
            {
                if (sResponseTypes == null)
                {
                    Type protoConfig = typeof(RpRC).Assembly.GetType("NetKit.ProtoConfig");
                    sResponseTypes = protoConfig == null ? new Dictionary<ResponseId, Type>()
                        : (Dictionary<ResponseId, Type>)protoConfig.GetMethod("GetAllRegisteredResponseProto").Invoke(null, null);
                }
                return sResponseTypes;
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

        private void OnRealmList(uint seqNum)
        {
            Realm realm = new Realm();
            realm.id = ServerState.REALM_ID;
            realm.name = "Realm " + ServerState.REALM_ID;
            realm.status = RealmStatus.REALM_STATUS_NORMAL;
            PlayerState player;
            if (mAccount.players.TryGetValue(realm.id, out player))
            {
                realm.hasPlayer = true;
                RealmPlayer realmPlayer = new RealmPlayer();
                realmPlayer.playerId = player.player.id;
                realm.playerList.Add(realmPlayer);
            }

            RpRealmList rp = new RpRealmList();
            rp.realmList.Add(realm);
            Send(ResponseId.REALM_LIST, rp);
            SendRC(seqNum);
        }

        private void OnCampStatusList(RqCampStatusList rq, uint seqNum)
        {
            RpCampStatusList rp = new RpCampStatusList();
            foreach (CampType camp in Enum.GetValues(typeof(CampType)))
            {
                CampStatus status = new CampStatus();
                status.campType = camp;
                status.enabled = true;
                rp.campList.Add(status);
            }
            rp.recommended = rp.campList[(int)(rq.realmId % (uint)rp.campList.Count)].campType;
            Send(ResponseId.CAMP_STATUS_LIST, rp);
            SendRC(seqNum);
        }

        private void OnCreateUser(RqCreateUser rq, uint seqNum)
        {
            Account account = mServer.State.FindByToken(rq.token);
            if (account == null || account != mAccount)
            {
                SendError(seqNum, ErrorId.E_FALIED_AUTH_MIDDLEWARE, "bad token");
                return;
            }
            if (!account.players.TryGetValue(rq.realmId, out mPlayer))
            {
                mPlayer = mServer.State.CreatePlayer(account, rq.realmId, (CampType)rq.camp);
            }
            SendLoginData(seqNum);
        }

        private void OnUserLogin(RqUserLogin rq, uint seqNum)
        {
            Account account = mServer.State.FindByToken(rq.token);
            PlayerState player;
            if (account == null || account != mAccount || !account.players.TryGetValue(rq.realmId, out player)
                || (rq.playerId != null && rq.playerId != player.player.id))
            {
                SendError(seqNum, ErrorId.E_USER_NOT_EXIST_FOR_ID, "no such player");
                return;
            }
            mPlayer = player;
            SendLoginData(seqNum);
        }

        /// <summary>
        /// The player's data, then LOGIN_DATA (the client's login completes on it), LOGIN_COMPLETE
        /// and the RC.
        /// </summary>
        private void SendLoginData(uint seqNum)
        {
            foreach (var pair in mPlayer.LoginMessages())
            {
                Send(pair.Key, pair.Value);
            }
            Send(ResponseId.LOGIN_DATA, new RpLoginData());
            Send(ResponseId.LOGIN_COMPLETE, new RpLoginComplete());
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
            return (T)RuntimeTypeModel.Default.Deserialize(new MemoryStream(body), null, typeof(T));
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

        public void Send(ResponseId responseId, object message)
        {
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
