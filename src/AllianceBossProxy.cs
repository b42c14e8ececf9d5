using System.Collections.Generic;
using proto_structs;

/// <summary>
/// The alliance bosses summoned and still open: each BOSS_SUMMON_STRONGHOLD_LIST replaces the
/// list and posts AllianceBossRevBossList. The boss page, the damage ranking and the bosses' drops
/// are posted as they come (AllianceBossIndexPageRecv, AllianceBossRankRecv,
/// AllianceBossDropItemRecv). Also names the bosses of the boss table.
/// </summary>
public class AllianceBossProxy : Proxy
{
    private RpBossSummonStrongHoldList mMyOpenBoss;

    public override void DoInit()
    {
        App.SocketMgr.AddListener(common.ResponseId.BOSS_SUMMON_STRONGHOLD_LIST, OnRpBossSummonStrongHoldList);
        App.SocketMgr.AddListener(common.ResponseId.BOSS_SUMMON_INDEX_PAGE, OnRpBossSummonIndexPage);
        App.SocketMgr.AddListener(common.ResponseId.BOSS_SUMMON_RANK, OnRpBossSummonRank);
        App.SocketMgr.AddListener(common.ResponseId.BOSS_SUMMON_DROP_ITEMS, OnRpBossDropItems);
    }

    public override void DoDestroy()
    {
        App.SocketMgr.RmListener(common.ResponseId.BOSS_SUMMON_STRONGHOLD_LIST, OnRpBossSummonStrongHoldList);
        App.SocketMgr.RmListener(common.ResponseId.BOSS_SUMMON_INDEX_PAGE, OnRpBossSummonIndexPage);
        App.SocketMgr.RmListener(common.ResponseId.BOSS_SUMMON_RANK, OnRpBossSummonRank);
        App.SocketMgr.RmListener(common.ResponseId.BOSS_SUMMON_DROP_ITEMS, OnRpBossDropItems);
        mMyOpenBoss = null;
    }

    void OnRpBossSummonStrongHoldList(object rp)
    {
        mMyOpenBoss = rp as RpBossSummonStrongHoldList;
        App.EventMgr.Post(EventId.AllianceBossRevBossList, mMyOpenBoss);
    }

    void OnRpBossSummonIndexPage(object rp)
    {
        App.EventMgr.Post(EventId.AllianceBossIndexPageRecv, rp);
    }

    void OnRpBossSummonRank(object rp)
    {
        App.EventMgr.Post(EventId.AllianceBossRankRecv, rp);
    }

    void OnRpBossDropItems(object rp)
    {
        App.EventMgr.Post(EventId.AllianceBossDropItemRecv, rp);
    }

    /// <summary>
    /// The open bosses, or null before the first list came.
    /// </summary>
    public RpBossSummonStrongHoldList GetMyOpenBoss()
    {
        return mMyOpenBoss;
    }

    public static void GetMonsterIconAndName(GDSKit.alliance_boss_configuration gds, out string icon, out string name)
    {
        icon = "alliance_boss_icon_" + gds.monster_id;
        name = DI18n.T("alliance_boss." + gds.monster_id + ".name");
    }

    /// <summary>
    /// The boss table lists one boss a level in rising monster ids, so a boss's level is its place
    /// among them, from 1.
    /// </summary>
    public int GetMonsterLevel(GDSKit.alliance_boss_configuration gds)
    {
        List<GDSKit.alliance_boss_configuration> lower = GDSKit.alliance_boss_configuration.Find(
            obj => obj.monster_id < gds.monster_id);
        return lower.Count + 1;
    }
}
