// Stand-in for the game server: the answer of a request no [Answers] method takes. It gets the
// responses its client code listens for: those the table below names, read from the proxies and
// mediators that send each request (the SocketMgr.AddListener beside its SendProto, what its
// success callback reads), else the response of the same name (H_X, H_GET_X, H_PUT_X or H_POST_X
// answer X) where NetKit.ProtoConfig registers one. Each is the player's kept message where it
// keeps one, else a message with nothing but the seqNum; then the RC.
using System.Collections.Generic;
using common;
using proto_structs;

namespace GameServer
{
    public partial class GameSession
    {
        private static readonly Dictionary<RequestId, ResponseId[]> PAIRS = new Dictionary<RequestId, ResponseId[]>
        {
            // ArenaProxy
            { RequestId.H_BUY_ARENA_WARE_TIMES, new[] { ResponseId.ARENA_BUY_TIMES } },
        };

        /// <summary>
        /// The responses a request without an answer method gets, in order.
        /// </summary>
        public static ResponseId[] Paired(RequestId requestId)
        {
            ResponseId[] paired;
            if (PAIRS.TryGetValue(requestId, out paired))
            {
                return paired;
            }
            string name = requestId.ToString();
            name = name.StartsWith("H_") ? name.Substring(2) : name;
            foreach (string prefix in new[] { string.Empty, "GET_", "PUT_", "POST_" })
            {
                ResponseId responseId;
                if (name.StartsWith(prefix) && System.Enum.TryParse(name.Substring(prefix.Length), out responseId)
                    && ClientCode.ResponseTypes.ContainsKey(responseId))
                {
                    return new[] { responseId };
                }
            }
            return new ResponseId[0];
        }

        private void SendPaired(RequestId requestId, uint seqNum)
        {
            foreach (ResponseId responseId in Paired(requestId))
            {
                object kept = mPlayer != null ? mPlayer.Message(responseId) : null;
                if (kept == null)
                {
                    kept = System.Activator.CreateInstance(ClientCode.ResponseTypes[responseId]);
                    var rpData = kept.GetType().GetProperty("rpData");
                    if (rpData != null)
                    {
                        rpData.SetValue(kept, new RpData { seqNum = seqNum });
                    }
                }
                Send(responseId, kept);
            }
            SendRC(seqNum);
        }
    }
}
