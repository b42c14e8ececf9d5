// Stand-in for the game server: the transport march. A member of an alliance sends food, wood and
// silver he has from his city to another member's; the resources leave his city at once and march
// (without troops, at the transports' speed) to the member's city, where they become the member's
// and a transport report comes to both; the march then comes home empty.
using common;
using proto_structs;

namespace GameServer
{
    public partial class GameSession
    {
        [Answers(RequestId.H_PUT_TRANSPORT_MARCH)]
        private void OnPutTransportMarch(RqTransportMarch rq)
        {
            PlayerState member = MyAlliance().members.Find(m => m.player.id == rq.playerId);
            if (member == null || member == mPlayer)
            {
                throw new Refusal(null, "no other member of the alliance");
            }
            if (rq.food + rq.wood + rq.silver == 0 || rq.food > mPlayer.city.food || rq.wood > mPlayer.city.wood || rq.silver > mPlayer.city.silver)
            {
                throw new Refusal(null, "not resources the city has");
            }
            mPlayer.city.food -= rq.food;
            mPlayer.city.wood -= rq.wood;
            mPlayer.city.silver -= rq.silver;
            Send(ResponseId.CITY, mPlayer.city);
            MarchInfo march = StartMarch(null, MarchType.TRANSPORT_MARCH, MarchSubType.RES_GATHER_MARCH, MarchLineModel.MARCH_LINE_TRANSPORT,
                mPlayer.city.x, mPlayer.city.y, member.city.x, member.city.y);
            MarchCargo cargo = mPlayer.marchCargo[march.id];
            cargo.food = rq.food;
            cargo.wood = rq.wood;
            cargo.silver = rq.silver;
        }

        /// <summary>
        /// The transport's resources become the member's, and both get the transport's report.
        /// </summary>
        private void Unload(PlayerState player, MarchInfo march, MarchCargo cargo, PlayerState member)
        {
            TransportReportContent content = new TransportReportContent { food = cargo.food, wood = cargo.wood, silver = cargo.silver, fromX = march.from.x, fromY = march.from.y,
                toX = march.to.x, toY = march.to.y, fromPlayer = player.Info(), toPlayer = member.Info() };
            member.city.food += cargo.food;
            member.city.wood += cargo.wood;
            member.city.silver += cargo.silver;
            cargo.food = cargo.wood = cargo.silver = 0;
            mServer.Push(p => p == member, ResponseId.CITY, member.city);
            Report(player, MailType.TRANSPORT_REPORT, "transport", new ReportContent { transportContent = content });
            Report(member, MailType.TRANSPORT_REPORT, "transport", new ReportContent { transportContent = content });
        }
    }
}
