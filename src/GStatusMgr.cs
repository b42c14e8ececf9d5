/*
 * Keeps exactly one top-level game state active and switches between them. The first read of
 * Instant builds the manager and runs Init, which sets App.EventMgr and maps each GStatusId to a
 * GStatus subclass. EnterStatus tears down the current state, builds the next one by reflection,
 * and passes the previous id to its Enter. Update forwards the per-frame tick to whichever state
 * is current.
 */
using System;
using System.Collections.Generic;

public class GStatusMgr
{
    /// <summary>
    /// The points of the start the platform SDK callbacks compare the current status with: LOGIN
    /// once the login has begun, Zombie once the game runs with a player.
    /// </summary>
    public static class Status
    {
        public const GStatusId LOGIN = GStatusId.Login;
        public const GStatusId Zombie = GStatusId.Playing;
    }

    private GStatus mCurStatus;
    /// <summary>
    /// Filled once by Init. Dictionary.Add throws on a duplicate id, so registering the same id
    /// twice fails.
    /// </summary>
    private Dictionary<GStatusId, Type> mStatusTypeDic = new Dictionary<GStatusId, Type>();

    private static GStatusMgr mInstant = null;
    public static GStatusMgr Instant
    {
        get
        {
            // Created lazily with no lock. Init runs only on the first access.
            if (mInstant == null)
            {
                mInstant = new GStatusMgr();
                mInstant.Init();
            }
            return mInstant;
        }
    }

    public GStatusId CurrentStatus
    {
        get
        {
            if (null == mCurStatus)
            {
                return GStatusId.None;
            }
            return mCurStatus.StatusId;
        }
    }

    public void Init()
    {
        App.EventMgr = new EventKit.EventMgr();
        RegisterStatus(GStatusId.StartUp, typeof(GStatusStartUp));
        RegisterStatus(GStatusId.DownLoad, typeof(GStatusDownLoad));
        RegisterStatus(GStatusId.Load, typeof(GStatusLoad));
        RegisterStatus(GStatusId.Login, typeof(GStatusLogin));
        RegisterStatus(GStatusId.Fte, typeof(GStatusFte));
        RegisterStatus(GStatusId.Playing, typeof(GStatusPlaying));
        RegisterStatus(GStatusId.Restart, typeof(GStatusRestart));
    }

    public void EnterStatus(GStatusId statusId, object param = null)
    {
        // Starts as None, so the first state ever entered sees None as its predecessor.
        // GStatusStartUp treats None as a cold start.
        GStatusId lastStatusId = GStatusId.None;
        if (null != mCurStatus)
        {
            lastStatusId = mCurStatus.StatusId;
            // Exit receives the id being entered, and Enter receives the id being left. Entering
            // the same id again still destroys the old instance and creates a fresh one.
            mCurStatus.Exit(statusId);
            mCurStatus.Destroy();
            mCurStatus = null;
        }
        // An unregistered id throws KeyNotFoundException after the old state is already destroyed,
        // which leaves mCurStatus null. A registered type that is not a GStatus becomes null here
        // and fails on Init.
        mCurStatus = Activator.CreateInstance(mStatusTypeDic[statusId]) as GStatus;
        mCurStatus.Init(this);
        mCurStatus.Enter(lastStatusId);
    }

    public void Update()
    {
        if (null != mCurStatus)
        {
            mCurStatus.Update();
        }
    }

    void RegisterStatus(GStatusId statusId, Type type)
    {
        mStatusTypeDic.Add(statusId, type);
    }
}
