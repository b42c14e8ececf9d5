// Stand-in for the game server: the gift codes typed in the settings. The server keeps them as
// its own data (no design table names them): each code with its reward, written as the tables
// write one (type:name:quantity, apart by ';'). A known code is credited once to each player; the
// answer's status says how it went: 0 credited, 1 no such code, 2 used already.
using System.Collections.Generic;
using common;
using proto_structs;

namespace GameServer
{
    public partial class GameSession
    {
        private static readonly Dictionary<string, string> GIFT_CODES = new Dictionary<string, string>
        {
            { "WELCOME", "7:gold:100" },
        };

        private const uint CDKEY_CREDITED = 0;
        private const uint CDKEY_UNKNOWN = 1;
        private const uint CDKEY_USED = 2;

        [Answers(RequestId.H_GET_USE_CDKEY)]
        private void OnUseCDKey(RqUseCDKey rq)
        {
            string reward;
            uint status = CDKEY_CREDITED;
            if (!GIFT_CODES.TryGetValue(rq.cdkey, out reward))
            {
                status = CDKEY_UNKNOWN;
            }
            else if (!mPlayer.cdkeysUsed.Add(rq.cdkey))
            {
                status = CDKEY_USED;
            }
            else
            {
                CreditAll(reward);
                Send(ResponseId.PLAYER, mPlayer.player);
            }
            Send(ResponseId.CDKEY_USE, new RpUseCDKey { status = status });
        }
    }
}
