// Stand-in for the game server: what a spy's price is made of: the level of the fortress of the
// player owning what is spied on (MarchProxy.GetSpyCost asks for it on a territory, a field, a
// treasure or a super resource).
using common;
using proto_structs;

namespace GameServer
{
    public partial class GameSession
    {
        [Answers(RequestId.H_GET_PLAYER_FORTRESS_LEVEL)]
        private void OnPlayerFortressLevel(RqGetPlayerFortressLevel rq)
        {
            Building fortress = FindPlayer(rq.playerId).buildings.buildingList.Find(b => b.name == "fortress");
            Send(ResponseId.FORTRESS_LEVEL, new RpFortressLevel { level = fortress == null ? 0 : (int)fortress.level });
        }
    }
}
