using proto_structs;

/// <summary>
/// Keeps the player's own record (RpPlayer). Every PLAYER response replaces it and posts
/// PlayerUpdate; one that moves the player to another alliance (or out of one) posts
/// OnChangeAlliance first.
/// </summary>
public class PlayerProxy : Proxy
{
    private RpPlayer mPlayer;

    public override void DoInit()
    {
        App.SocketMgr.AddListener(common.ResponseId.PLAYER, OnRpPlayer);
    }

    public override void DoDestroy()
    {
        App.SocketMgr.RmListener(common.ResponseId.PLAYER, OnRpPlayer);
        mPlayer = null;
    }

    public RpPlayer player
    {
        get { return mPlayer; }
    }

    public string playerId
    {
        get { return mPlayer == null ? string.Empty : mPlayer.id; }
    }

    void OnRpPlayer(object rp)
    {
        RpPlayer newPlayer = rp as RpPlayer;
        bool allianceChanged = mPlayer != null && (mPlayer.allianceId ?? string.Empty) != (newPlayer.allianceId ?? string.Empty);
        mPlayer = newPlayer;
        if (allianceChanged)
        {
            App.EventMgr.Post(EventId.OnChangeAlliance, null);
        }
        App.EventMgr.Post(EventId.PlayerUpdate, null);
    }

    /// <summary>
    /// The glory (nobility) data lives in the Lua glory script: its GetGloryDat function gives one
    /// value by key ("MyRank", "NeedNotify", "RankName", "RankIconS", ...), with the key's
    /// arguments after it. Lua numbers come back as doubles; whole ones are handed on as the int
    /// the callers read.
    /// </summary>
    public object GetGloryDat(string key, params object[] args)
    {
        object[] callArgs = new object[args.Length + 1];
        callArgs[0] = key;
        args.CopyTo(callArgs, 1);
        SLua.LuaFunction func = LuaGameManager.instance().GetState().getFunction("GetGloryDat");
        object value = func.call(callArgs);
        if (value is double && (double)value == System.Math.Floor((double)value))
        {
            return (int)(double)value;
        }
        return value;
    }

    public bool IsEnoughGold(long gold)
    {
        return gold <= 0 || mPlayer.gold >= (ulong)gold;
    }

    /// <summary>
    /// True once the player has changed the name: the first change is free, later ones cost
    /// PlayerInfoProxy.ReanmeCostGold.
    /// </summary>
    public bool HasRename()
    {
        return mPlayer.nameChangedTimes > 0;
    }

    public uint GetCurrentEnergy()
    {
        return mPlayer.energy;
    }

    /// <summary>
    /// A player who left or was put out of an alliance may join none until canJoinAllianceAt.
    /// </summary>
    public bool IsInAllianceSanction()
    {
        return (ulong)mPlayer.canJoinAllianceAt > App.ProxyMgr.ApplicationProxy.CurrentServerTime;
    }

    /// <summary>
    /// Shown where a feature needs an alliance the player does not have.
    /// </summary>
    public void GuideToJoinAlliance()
    {
        App.GUIMgr.OpenDialog(GUIDialogId.AllianceGuide);
    }
}
