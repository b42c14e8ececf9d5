using proto_structs;

namespace BattleV3
{
    /// <summary>
    /// The battle player's side that reads a battle from the server: its input, and its clock.
    /// </summary>
    public partial class BattlePlayer
    {
        public void SetInput(Battle battle)
        {
            mBattle = battle;
            Input = BattleInput.Create(battle);
            mStartCheerTicks = BattleConfig.START_CHEER_TICKS;
        }

        partial void CatchUp(ref float playTime)
        {
            if (mBattle == null)
            {
                return;
            }
            ulong now = App.ProxyMgr.ApplicationProxy.CurrentServerTimeMS;
            ulong begin = mBattle.startedAt * 1000;
            playTime = now > begin ? (now - begin) / 1000f : 0f;
        }
    }
}
