// Stand-in for the game server: a player the tutorial creates. The tutorial plays its first part
// offline (the client's OfflineDataHooker makes its data) and creates the player at its end
// (H_CREATE_USER without skipFte), so the player created has done what it did there, each as the
// server's own answers do it: game levels 1 and 2 won (FTEModule's PlayFirstLevelBattle and
// PlaySecondLevelBattle), quest 1 claimed (its FTEStepClaimQuestReward) and six level 1 infantry
// trained and paid for (FTEStepTraining).
using proto_structs;

namespace GameServer
{
    public partial class GameSession
    {
        private void PlayTutorial()
        {
            WinGameLevel(TableRow("game_level", "level", "1"));
            WinGameLevel(TableRow("game_level", "level", "2"));
            ClaimQuest(1);
            RqTraining training = new RqTraining { type = "infantry", level = 1, quantity = 6 };
            Charge(mServer.Table("troop_stats").Find(row => row["troop_name"] == training.type && row["troop_level"] == "1"), training.quantity, false, 0);
            Troops(training).count += training.quantity;
        }
    }
}
