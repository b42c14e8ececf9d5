using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace BattleV3
{
    /// <summary>
    /// Plays one battle from its input, one tick (a frame at BattleConfig.FRAME_RATE) at a time:
    /// the opening cheer, then the fight, where each instruction is handed to FighterManager at its
    /// tick, then the closing cheer, after which the battle has ended. A player that falls behind
    /// the battle's clock by more than FORWARD_DELAY_THRESHOLD fast-forwards, at most
    /// MAX_FORWARD_UPDATE_PER_FRAME ticks a frame.
    /// </summary>
    public partial class BattlePlayer
    {
        private static BattlePlayer mInstance;

        public static BattlePlayer Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new BattlePlayer();
                }
                return mInstance;
            }
        }

        public BattleInput Input { get; private set; }
        public FighterManager FighterManager { get; private set; }
        public PlayerState CurrentState { get; private set; }
        public bool IsPlaying { get; private set; }
        public bool IsEnded { get; private set; }
        public bool IsForwarding { get; private set; }

        /// <summary>
        /// Ticks since the fight began; negative during the opening cheer.
        /// </summary>
        public long CurrentTick
        {
            get
            {
                return mTick;
            }
        }

        /// <summary>
        /// True during the opening cheer and the closing cheer.
        /// </summary>
        public bool IsCheering
        {
            get
            {
                return IsPlaying && (mTick < 0 || mTick > mLastTick);
            }
        }

        private proto_structs.Battle mBattle;
        private long mStartCheerTicks;
        private long mTick;
        private long mLastTick;
        private int mNextInstruction;
        private float mPlayTime;

        public void SetFTEInput(BattleInput input)
        {
            mBattle = null;
            Input = input;
            mStartCheerTicks = BattleConfig.FTE_START_CHEER_TICKS;
        }

        /// <summary>
        /// The transform the fighters' displays are built under.
        /// </summary>
        public Transform ActorRoot { get; private set; }

        public void SetSquad(Transform actorRoot)
        {
            ActorRoot = actorRoot;
        }

        /// <summary>
        /// Builds the fighters and lines the instructions up by tick, keeping the given order within
        /// a tick. The fight lasts to the last instruction, or to the battle's own turn count when
        /// that is later.
        /// </summary>
        public void Init()
        {
            FighterManager = new FighterManager();
            FighterManager.Init(Input);

            // OrderBy is stable, so instructions of one tick keep their given order.
            mInstructions = Input.Instructions.OrderBy(ins => ins.Tick).ToList();

            mLastTick = 0;
            if (mInstructions.Count > 0)
            {
                mLastTick = mInstructions[mInstructions.Count - 1].Tick;
            }
            if (mBattle != null && mBattle.result != null)
            {
                mLastTick = Math.Max(mLastTick, (long)mBattle.result.total_turns);
            }

            mTick = -mStartCheerTicks;
            mNextInstruction = 0;
            CurrentState = PlayerState.Start;
            IsEnded = false;
            IsForwarding = false;
        }

        /// <summary>
        /// A real-time battle follows the battle's own clock from its start, so one joined late
        /// is fast-forwarded to where it stands; any other battle starts from its beginning now.
        /// </summary>
        public void Play(bool realTime)
        {
            mPlayTime = 0;
            if (realTime)
            {
                CatchUp(ref mPlayTime);
            }
            IsPlaying = true;
        }

        /// <summary>
        /// Sets the play time to the time since the battle began.
        /// </summary>
        partial void CatchUp(ref float playTime);

        public void OnUpdate()
        {
            mPlayTime += Time.deltaTime;
            long target = (long)(mPlayTime / BattleConfig.FRAME_DURATION) - mStartCheerTicks;

            long behind = target - mTick;
            IsForwarding = behind * BattleConfig.FRAME_DURATION > BattleConfig.FORWARD_DELAY_THRESHOLD;
            if (IsForwarding)
            {
                behind = Math.Min(behind, BattleConfig.MAX_FORWARD_UPDATE_PER_FRAME);
            }
            for (long i = 0; i < behind && !IsEnded; i++)
            {
                Step();
            }

            FighterManager.Update(Time.deltaTime);
        }

        public void Stop()
        {
            IsPlaying = false;
            IsForwarding = false;
        }

        public void Dispose()
        {
            if (FighterManager != null)
            {
                FighterManager.Dispose();
            }
            mInstructions = null;
            mBattle = null;
            CurrentState = PlayerState.End;
            // The battle is let go: the view's update finishes an ended battle once, not again.
            IsEnded = false;
        }

        private void Step()
        {
            mTick++;
            if (mTick == 0)
            {
                CurrentState = PlayerState.Battle;
            }
            while (mNextInstruction < mInstructions.Count && mInstructions[mNextInstruction].Tick <= mTick)
            {
                FighterManager.HandleInstruction(mInstructions[mNextInstruction]);
                mNextInstruction++;
            }
            if (mTick >= mLastTick + BattleConfig.END_CHEER_TICKS)
            {
                CurrentState = PlayerState.End;
                IsEnded = true;
                IsForwarding = false;
            }
        }

        private List<Instruction> mInstructions = new List<Instruction>();
    }
}
