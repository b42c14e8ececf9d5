/*
 * Counts elapsed time up from zero toward a fixed limit. The owner must call Update with each
 * frame's delta. HasReach reports whether the limit has been reached, and the count keeps growing
 * until Reset is called.
 */
namespace BattleV3
{
    public class BattleTimer
    {
        public BattleTimer(float maxTime)
        {
            mMaxTime = maxTime;
            Reset();
        }

        public void Update(float dt)
        {
            mCurTime  += dt;
        }

        public bool HasReach()
        {
            return mCurTime >= mMaxTime;
        }

        public void Reset()
        {
            mCurTime = 0;
        }

        float mCurTime;
        float mMaxTime;
    }
}
