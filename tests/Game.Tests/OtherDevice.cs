using System;
using System.IO;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using common;
using NetKit;
using proto_structs;
using ProtoBuf.Meta;
using Xunit;

/// <summary>
/// Another player's device playing its part as a client does, on a connection of its own to the
/// server stand-in: the random key, the device's registration, its player made on the realm where
/// it has none (else logged in), then its requests in turn, each waited for to its RC; what else
/// the server sends is read and let go. The connection closes after, as the device quits.
/// </summary>
static class OtherDevice
{
    public static GameServer.PlayerState Play(GameServer.GameServer server, string device, params (RequestId id, object rq)[] requests)
    {
        using (TcpClient client = new TcpClient("127.0.0.1", server.Port))
        using (RSA rsa = RSA.Create())
        {
            NetworkStream stream = client.GetStream();
            RpRandomKey key = Send<RpRandomKey>(stream, RequestId.H_GET_CLIENT_RANDOM_KEY, new RqRandomKey { publicKey = rsa.ExportSubjectPublicKeyInfo() }, ResponseId.CLIENT_RANDOM_KEY);
            RqDeviceReg reg = new RqDeviceReg { mobileId = device, randomKey = Encoding.UTF8.GetString(rsa.Decrypt(key.encryptedKey, RSAEncryptionPadding.OaepSHA1)) };
            RpDeviceReg registered = Send<RpDeviceReg>(stream, RequestId.H_DEVICE_REG, reg, ResponseId.DEVICE_REG);
            if (registered.hasUser)
                Send<RpRC>(stream, RequestId.H_USER_LOGIN, new RqUserLogin { token = registered.token, realmId = GameServer.ServerState.REALM_ID }, ResponseId.RC);
            else
                Send<RpRC>(stream, RequestId.H_CREATE_USER, new RqCreateUser { token = registered.token, realmId = GameServer.ServerState.REALM_ID, camp = (int)CampType.CAMP_TYPE_N, skipFte = true }, ResponseId.RC);
            foreach (var request in requests)
                Send<RpRC>(stream, request.id, request.rq, ResponseId.RC);
            return server.State.FindByToken(registered.token).players[GameServer.ServerState.REALM_ID];
        }
    }

    /// <summary>
    /// The request sent under a new seqNum; the frames read up to its RC, failing on its RE, and the
    /// message of the id wanted among them given.
    /// </summary>
    private static T Send<T>(Stream stream, RequestId id, object rq, ResponseId wanted)
    {
        RqData rqData = RequestVO.CreateEmpty();
        rq.GetType().GetProperty("rqData").SetValue(rq, rqData);
        MemoryStream body = new MemoryStream();
        RuntimeTypeModel.Default.Serialize(body, rq);
        byte[] frame = SocketFrame.Write((int)id, body.ToArray());
        stream.Write(frame, 0, frame.Length);
        object got = null;
        while (true)
        {
            byte[] message = SocketFrame.Read(stream, out int responseId);
            if ((ResponseId)responseId == wanted)
                got = RuntimeTypeModel.Default.Deserialize(new MemoryStream(message), null, typeof(T));
            if ((ResponseId)responseId == ResponseId.RE)
                Assert.NotEqual(rqData.seqNum, ((RpRE)RuntimeTypeModel.Default.Deserialize(new MemoryStream(message), null, typeof(RpRE))).rpData.seqNum);
            if ((ResponseId)responseId == ResponseId.RC && ((RpRC)RuntimeTypeModel.Default.Deserialize(new MemoryStream(message), null, typeof(RpRC))).rpData.seqNum == rqData.seqNum)
                return (T)got;
        }
    }
}
