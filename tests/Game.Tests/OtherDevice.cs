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
/// server stand-in: the random key, the device's registration, its player made on the realm in the
/// camp given where it has none (else logged in), then its requests in turn, each waited for to its
/// RC (or, where it is refused, its RE); what else the server sends is read and let go. The
/// connection closes as the device quits, when it is disposed.
/// </summary>
class OtherDevice : IDisposable
{
    private readonly GameServer.GameServer mServer;
    private readonly TcpClient mClient;
    private readonly NetworkStream mStream;

    /// <summary>
    /// The server's record of the device's player, for what its play did to be read.
    /// </summary>
    public readonly GameServer.PlayerState Player;

    public OtherDevice(GameServer.GameServer server, string device, CampType camp = CampType.CAMP_TYPE_N)
    {
        mServer = server;
        mClient = new TcpClient("127.0.0.1", server.Port);
        mStream = mClient.GetStream();
        using (RSA rsa = RSA.Create())
        {
            RpRandomKey key = Send<RpRandomKey>(RequestId.H_GET_CLIENT_RANDOM_KEY, new RqRandomKey { publicKey = rsa.ExportSubjectPublicKeyInfo() }, ResponseId.CLIENT_RANDOM_KEY);
            RqDeviceReg reg = new RqDeviceReg { mobileId = device, randomKey = Encoding.UTF8.GetString(rsa.Decrypt(key.encryptedKey, RSAEncryptionPadding.OaepSHA1)) };
            RpDeviceReg registered = Send<RpDeviceReg>(RequestId.H_DEVICE_REG, reg, ResponseId.DEVICE_REG);
            if (registered.hasUser)
                Send(RequestId.H_USER_LOGIN, new RqUserLogin { token = registered.token, realmId = GameServer.ServerState.REALM_ID });
            else
                Send(RequestId.H_CREATE_USER, new RqCreateUser { token = registered.token, realmId = GameServer.ServerState.REALM_ID, camp = (int)camp, skipFte = true });
            Player = server.State.FindByToken(registered.token).players[GameServer.ServerState.REALM_ID];
        }
    }

    public static GameServer.PlayerState Play(GameServer.GameServer server, string device, params (RequestId id, object rq)[] requests)
    {
        return Play(server, device, CampType.CAMP_TYPE_N, requests);
    }

    public static GameServer.PlayerState Play(GameServer.GameServer server, string device, CampType camp, params (RequestId id, object rq)[] requests)
    {
        using (OtherDevice other = new OtherDevice(server, device, camp))
        {
            foreach (var request in requests)
                other.Send(request.id, request.rq);
            return other.Player;
        }
    }

    public void Send(RequestId id, object rq)
    {
        Send<RpRC>(id, rq, ResponseId.RC);
    }

    /// <summary>
    /// The request sent, failing on its RE, and the message of the id wanted among the answers.
    /// </summary>
    public T Send<T>(RequestId id, object rq, ResponseId wanted)
    {
        T got;
        Assert.True(Answer(id, rq, wanted, out got, out _), id + " refused");
        return got;
    }

    /// <summary>
    /// The error the device is told of the request, which the server refuses.
    /// </summary>
    public ErrorId Refused(RequestId id, object rq)
    {
        RpError error;
        Assert.False(Answer(id, rq, ResponseId.RC, out RpRC _, out error));
        Assert.NotNull(error);
        return (ErrorId)error.errorId;
    }

    /// <summary>
    /// The device's idle team, made once of its first general with that many infantry it trains
    /// at once for it.
    /// </summary>
    public string Team(uint troops)
    {
        lock (mServer.State)
        {
            if (Player.marchTeams.marchTeam.Count > 0)
                return Player.marchTeams.marchTeam[0].marchTeamId;
        }
        Send(RequestId.H_INSTANCE_TRAIN_UNIT, new RqTraining { type = "infantry", level = 1, quantity = troops, cityId = Player.city.id });
        RqCreateMarchTeam team = new RqCreateMarchTeam { cityId = Player.city.id, position = 0 };
        team.generalInMarchTeam.Add(new GeneralInMarchTeam { generalId = Player.generals.generalList[0].id, unitType = "infantry", unitLevel = 1, unitQty = troops, teamPosition = 1 });
        return Send<RpMarchTeamList>(RequestId.H_CREATE_MARCH_TEAM, team, ResponseId.MARCH_TEAM_LIST).marchTeam[0].marchTeamId;
    }

    /// <summary>
    /// The team marches on the tile (gathering where a field stands, else attacking), and the test's
    /// game runs until the team is home again, a minute at most.
    /// </summary>
    public void March(string team, uint x, uint y, bool gather)
    {
        if (gather)
            Send(RequestId.H_POST_MINING_MARCH, new RqMiningMarch { marchTeamId = team, fromX = Player.city.x, fromY = Player.city.y, toX = x, toY = y });
        else
            Send(RequestId.H_POST_ATTACK_MARCH, new RqAttackMarch { marchTeamId = team, fromX = Player.city.x, fromY = Player.city.y, toX = x, toY = y });
        Assert.True(NetTests.RunUntil(() =>
        {
            lock (mServer.State)
                return Player.marches.marches.Count == 0;
        }, 60));
    }

    /// <summary>
    /// The device's team gathers at the first field of its city's block of the map, as the map
    /// tells it, until its troops carry all they can, and is home again.
    /// </summary>
    public void Gather(uint troops)
    {
        RqMap map = new RqMap();
        map.blockIds.Add(MapBlockData.TileCoord2BlockId((int)Player.city.x, (int)Player.city.y));
        MapResource field = Send<RpMap>(RequestId.H_GET_MAP, map, ResponseId.MAP).mapResources[0];
        March(Team(troops), field.x, field.y, true);
    }

    /// <summary>
    /// The request sent under a new seqNum; the frames read up to its RC (true) or RE, the message
    /// of the id wanted among them given, and the error told of it.
    /// </summary>
    private bool Answer<T>(RequestId id, object rq, ResponseId wanted, out T got, out RpError error)
    {
        RqData rqData = rq as RqData ?? RequestVO.CreateEmpty();
        if (rq != rqData)
            rq.GetType().GetProperty("rqData").SetValue(rq, rqData);
        MemoryStream body = new MemoryStream();
        RuntimeTypeModel.Default.Serialize(body, rq);
        byte[] frame = SocketFrame.Write((int)id, body.ToArray());
        mStream.Write(frame, 0, frame.Length);
        got = default(T);
        error = null;
        while (true)
        {
            byte[] message = SocketFrame.Read(mStream, out int responseId);
            Assert.True(message != null, "the server closed the connection before answering " + id);
            ResponseId response = (ResponseId)responseId;
            if (response == wanted)
                got = (T)Read(message, typeof(T));
            if (response == ResponseId.ERROR && ((RpError)Read(message, typeof(RpError))).rpData.seqNum == rqData.seqNum)
                error = (RpError)Read(message, typeof(RpError));
            if (response == ResponseId.RC && ((RpRC)Read(message, typeof(RpRC))).rpData.seqNum == rqData.seqNum)
                return true;
            if (response == ResponseId.RE && ((RpRE)Read(message, typeof(RpRE))).rpData.seqNum == rqData.seqNum)
                return false;
        }
    }

    private static object Read(byte[] message, Type type)
    {
        return RuntimeTypeModel.Default.Deserialize(new MemoryStream(message), null, type);
    }

    public void Dispose()
    {
        mClient.Dispose();
    }
}
