// Stand-in for the game server: the story's chapter reward. The current chapter is the one after
// the player's completed chapter (as PlotProxy reads it); once each quest of its story row is done
// (done and not claimed, or claimed), its reward (story_reward, type:name:quantity) is given and
// the chapter completed, so the next one begins.
using System;
using common;
using ProtoBuf;
using proto_structs;

namespace GameServer
{
    public partial class GameSession
    {
        [Answers(RequestId.H_POST_CLAIME_CHAPTER_REWARD)]
        private void OnClaimChapterReward(RqClaimChapterReward rq)
        {
            if (rq.storyId != mPlayer.player.completedChapter + 1)
            {
                throw new Refusal(null, "chapter " + rq.storyId + " is not the current one");
            }
            var row = TableRow("story", "story_id", rq.storyId.ToString());
            RpQuests quests = Quests();
            foreach (string quest in row["col2"].Split(':', StringSplitOptions.RemoveEmptyEntries))
            {
                uint id = uint.Parse(quest);
                if (!mPlayer.claimedQuests.Contains(id) && !quests.completedQuests.Contains(id))
                {
                    throw new Refusal(null, "quest " + id + " of chapter " + rq.storyId + " is not done");
                }
            }
            mPlayer.player.completedChapter++;
            CreditAll(row["story_reward"]);
            Send(ResponseId.PLAYER, mPlayer.player);
            Send(ResponseId.QUESTS, Quests());
        }
    }

    /// <summary>
    /// The chapter reward's request as the Lua layer writes it: the chapter's story id.
    /// </summary>
    [ProtoContract]
    public class RqClaimChapterReward
    {
        [ProtoMember(1)]
        public RqData rqData;

        [ProtoMember(2)]
        public uint storyId;
    }
}
