// Stand-in for the game server: the challenge of the next game level. The level after the
// player's completed chapter is fought at once as a closed challenge battle, the level's enemy
// squads (game_level.csv) attacking, named by the level's number, the team the player sends (or
// the level's NPC team, which it lends instead) defending: the side with more troops wins, and a
// win completes the chapter and gives the level's exp, drops, victory and special rewards.
using System;
using System.Collections.Generic;
using common;
using proto_structs;

namespace GameServer
{
    public partial class GameSession
    {
        [Answers(RequestId.H_POST_CHALLENGE_NEXT_MISSION)]
        private void OnChallengeNextMission(RqChallengeNextMission rq)
        {
            Dictionary<string, string> row = TableRow("game_level", "level", (mPlayer.player.completedChapter + 1).ToString());
            Battle battle = new Battle { id = mServer.State.NextId("battle"), type = BattleType.BATTLE_TYPE_CHALLENGE_MISSION, status = BattleStatus.BATTLE_STATUS_CLOSED,
                lastTurn = true, createdAt = (ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds(), attacker = new TroopInfo(), attacker_name = row["level"] };
            battle.attacker.groups.AddRange(Monsters(row["col1"], row["tempArray1"]));
            if (row["col3"].Length > 0)
            {
                battle.defender = new TroopInfo { player_id = mPlayer.player.id };
                battle.defender.groups.AddRange(Monsters(row["col3"], row["tempArray2"]));
                battle.defender_name = TableRow("parameter", "parameter_name", "reinforcements_name")["parameter_value"];
            }
            else
            {
                MarchTeam team = mPlayer.marchTeams.marchTeam.Find(t => t.marchTeamId == rq.marchTeamId);
                if (team == null || team.generalList.Count == 0)
                {
                    throw new Refusal(null, "no team " + rq.marchTeamId + " to challenge with");
                }
                battle.defender = TeamTroops(mPlayer, team);
                battle.defender_name = mPlayer.player.name;
            }
            battle.result = Outcome(battle);
            bool won = battle.result.winner_faction_id == 1;
            RpBattleList list = new RpBattleList();
            list.battleList.Add(battle);
            Send(ResponseId.BATTLE_LIST, list);
            if (won)
            {
                WinGameLevel(row);
                Send(ResponseId.PLAYER, mPlayer.player);
                Send(ResponseId.QUESTS, Quests());
            }
        }

        /// <summary>
        /// A game level won: its chapter completed, its exp, drops, victory and special rewards.
        /// </summary>
        private void WinGameLevel(Dictionary<string, string> row)
        {
            mPlayer.player.completedChapter++;
            AddExp((ulong)float.Parse(row["exp_drop"]));
            ItemType[] resources = { ItemType.ITEM_FOOD, ItemType.ITEM_WOOD, ItemType.ITEM_SILVER };
            string[] drops = { row["food_drop"], row["wood_drop"], row["sliver_drop"] };
            for (int i = 0; i < drops.Length; i++)
            {
                uint quantity = (uint)float.Parse(drops[i]);
                if (quantity > 0)
                {
                    Credit(new Reward { type = resources[i], name = resources[i].ToString(), num = quantity });
                }
            }
            CreditAll(row["col11"] + ";" + row["col12"]);
        }
    }
}
