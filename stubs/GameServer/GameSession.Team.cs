// Stand-in for the game server: a march team's general dismissed (he is in no team then, his
// troops back in the city) and the team's operation: made the city's defence team, or no longer.
// The city keeps no auto refill, which is refused.
using System.Collections.Generic;
using common;
using proto_structs;

namespace GameServer
{
    public partial class GameSession
    {
        [Answers(RequestId.H_DISMISS_GENERAL_IN_MARCH_TEAM)]
        private void OnDismissGeneralInMarchTeam(RqDismissGeneralInMarchTeam rq)
        {
            MarchTeam team = Team(rq.marchTeamId);
            if (team.status != MarchTeamStatus.TEAM_IDLE || !team.generalList.Exists(g => g.id == rq.generalId))
            {
                throw new Refusal(null, "general " + rq.generalId + " is not in the idle team " + rq.marchTeamId);
            }
            List<GeneralInMarchTeam> members = new List<GeneralInMarchTeam>();
            foreach (General general in team.generalList)
            {
                if (general.id != rq.generalId)
                {
                    members.Add(new GeneralInMarchTeam { generalId = general.id, teamPosition = general.teamPosition, unitType = general.unitType,
                        unitLevel = (uint)general.unitLevel, unitQty = (uint)general.unitQty });
                }
            }
            SetTeamGenerals(team, members);
            Send(ResponseId.GENERAL_LIST, mPlayer.generals);
            Send(ResponseId.MARCH_TEAM_LIST, mPlayer.marchTeams);
        }

        [Answers(RequestId.H_UPDATE_MARCH_TEAM_OPERATION)]
        private void OnMarchTeamOperation(RqUpdateMarchTeamOperation rq)
        {
            MarchTeam team = Team(rq.marchTeamId);
            if (rq.operation == MarchTeamOperation.SET_DEFENCE)
            {
                mPlayer.city.defenseTeamId = team.marchTeamId;
            }
            else if (rq.operation == MarchTeamOperation.CANCLE_DEFENCE && mPlayer.city.defenseTeamId == team.marchTeamId)
            {
                mPlayer.city.defenseTeamId = string.Empty;
            }
            else if (rq.operation != MarchTeamOperation.CANCLE_DEFENCE)
            {
                throw new Refusal(null, "the city keeps no auto refill");
            }
            Send(ResponseId.CITY, mPlayer.city);
            Send(ResponseId.MARCH_TEAM_LIST, mPlayer.marchTeams);
        }
    }
}
