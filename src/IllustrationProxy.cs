/*
 * Tracks which generals the player has collected, and which collections or collection bonuses are
 * still marked new on this device. The server list reply rebuilds the in-memory name set and posts
 * GeneralIllustrationUpdated. The new flag lives in a local key-value store, opened on first use
 * for the player's id and realm: a name with no stored entry is new, and AbandonNewFlag writes an
 * entry to clear it. A bonus row is new when it has no stored entry and the number of collected
 * generals of its required quality reaches the row's count.
 */
using proto_structs;
using common;
using System.Collections.Generic;
using GDSKit;
using System;


public class IllustrationProxy : Proxy
{
    private const string DB_NAME = "illustration_flags";

    private SimpleKeyValueDBWrapper dbWrapper;
    /// <summary>
    /// Names of collected generals from the last list reply.
    /// </summary>
    private HashSet<string> collection = new HashSet<string>();

    public IllustrationProxy()
    {
    }

    public void Seed(RpGeneralIllustrationList list)
    {
        collection.Clear();

        foreach(var one in list.list)
        {
            collection.Add(one.name);
        }
    }

	public override void DoInit()
	{
        RegisterNetworkHandlers();
	}

    public override void DoDestroy()
    {
        // Dropping the wrapper makes the next IsNewCollection reopen the store for whichever
        // player is then current.
        dbWrapper = null;
        UnRegisterNetworkHandlers();
    }
    
    public bool IsInCollection(string generalName)
    {
        return collection.Contains(generalName);
    }

    public bool IsNewCollection(string generalName)
    {
        if (null == dbWrapper)
        {
            var player = App.ProxyMgr.PlayerProxy;
            dbWrapper = SimpleKeyValueDBWrapper.CreateSpecific(DB_NAME, player.player.id, player.player.realmId.ToString());
        }
        var value = string.Empty;
        if (false == dbWrapper.TryGet(generalName, out value))
        {
            return true;
        }

        return false;
    }

    public void AbandonNewFlag(string generalName)
    {
        // Only a name that is still new is expected here; it is stored as both key and value,
        // which clears its new flag.
        Utils.Assert(IsNewCollection(generalName));

        dbWrapper.Add(generalName, generalName);
    }

    public bool IsNewBonusCollection(string effectName)
    {
        var effectRow = general_illustrations.GetInstance(effectName);
        if (null != effectRow)
        {
            // A required quality of 0 means any quality and becomes -1. E.g. a row needing 5
            // generals of quality 3, with 5 such generals collected and no stored flag, gives
            // true.
            int requireQuality = (0 == effectRow.need_general_quality) ? -1 : effectRow.need_general_quality;
            int curCollectionNumber = GetCollectionNumberByQuality(requireQuality);

            if (IsNewCollection(effectName)
                && curCollectionNumber >= effectRow.need_general_count)
            {
                return true;
            }
        }

        return false;
    }

    public void AbandonAllBonusFlag()
    {
        var allBonusRow = general_illustrations.Find(delegate (general_illustrations obj)
        {
            return true;
        });

        foreach(var one in allBonusRow)
        {
            // Checked first because AbandonNewFlag expects the name to still be new.
            if (IsNewBonusCollection(one.general_collection_effect_name))
            {
                AbandonNewFlag(one.general_collection_effect_name);
            }
        }
    }

    public bool IsHaveNewBonusCollection()
    {
        var allBonusRow = general_illustrations.Find(delegate (general_illustrations obj)
        {
            return true;
        });

        for (int i = 0; i < allBonusRow.Count; ++i)
        {
            var one = allBonusRow[i];
            if (IsNewBonusCollection(one.general_collection_effect_name))
            {
                return true;
            }
        }
        return false;
    }

    public int GetCollectionNumber(Predicate<general_stats> predicate)
    {
        int total = 0;
        foreach(var oneCount in collection)
        {
            var gds = general_stats.GetInstance(oneCount);
            // Every collected name must map to a general_stats row whose general_type is 1.
            Utils.Assert(gds.general_type == "1");

            if (predicate(gds)) { ++total; }
        }
        return total;
    }

    public int GetCollectionNumberByQuality(int quality)
    {
        return GetCollectionNumber(delegate(GDSKit.general_stats obj)
        {
            return (quality < 0) || (obj.general_quality == quality);
        });
    }

    private void RegisterNetworkHandlers()
    {
        App.SocketMgr.AddListener(ResponseId.GENERAL_ILLUSTRATION_LIST, OnRqIllustration);
    }

    private void UnRegisterNetworkHandlers()
    {
        App.SocketMgr.RmListener(ResponseId.GENERAL_ILLUSTRATION_LIST, OnRqIllustration);
    }

    private void OnRqIllustration(object rp)
    {
        RpGeneralIllustrationList vo = rp as RpGeneralIllustrationList;
        Seed(vo);

        App.EventMgr.Post(EventId.GeneralIllustrationUpdated, null);
    }
}
