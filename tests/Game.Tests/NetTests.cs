using System.IO;
using System.Net.Sockets;
using System.Text;
using common;
using NetKit;
using ProtoBuf;
using proto_structs;
using Xunit;

public class NetTests
{
    private static void Send(Stream stream, RequestId id, object request)
    {
        var body = new MemoryStream();
        Serializer.NonGeneric.Serialize(body, request);
        byte[] frame = SocketFrame.Write((int)id, body.ToArray());
        stream.Write(frame, 0, frame.Length);
    }

    private static T Receive<T>(Stream stream, ResponseId expected)
    {
        int id;
        byte[] body = SocketFrame.Read(stream, out id);
        Assert.Equal(expected, (ResponseId)id);
        return Serializer.Deserialize<T>(new MemoryStream(body));
    }

    [Fact]
    public void RandomKeyHandshakeRoundTripsInSocketFramesAndOnlyThisClientCanReadTheKey()
    {
        using (var server = new GameServer.GameServer())
        {
            server.Start(0);
            RsaProvider.Init();
            using (var client = new TcpClient("127.0.0.1", server.Port))
            {
                Stream stream = client.GetStream();
                var rq = new RqRandomKey { rqData = new RqData { seqNum = 7 }, publicKey = RsaProvider.PublicKey };

                Send(stream, RequestId.H_GET_CLIENT_RANDOM_KEY, rq);
                RpRandomKey key = Receive<RpRandomKey>(stream, ResponseId.CLIENT_RANDOM_KEY);
                RpRC rc = Receive<RpRC>(stream, ResponseId.RC);

                Assert.Equal(7u, rc.rpData.seqNum);
                Assert.Matches("^[0-9A-F]{32}$", Encoding.UTF8.GetString(RsaProvider.Decrypt(key.encryptedKey)));
                RsaProvider.Init();
                Assert.ThrowsAny<System.Security.Cryptography.CryptographicException>(() => RsaProvider.Decrypt(key.encryptedKey));
            }
        }
    }
}
