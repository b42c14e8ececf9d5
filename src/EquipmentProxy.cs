/*
 * Holds the player's equipment pieces and fragments as the server sends them, answers queries on
 * them, and sends compose and wear requests. Each list response replaces the stored list
 * wholesale. The fragment response also rebuilds the name-to-quantity map, and the equipment
 * response empties the cache of worked-out piece data. DoInit adds the two socket listeners;
 * DoDestroy removes them and empties everything.
 */
using System.Collections.Generic;
using proto_structs;

/// <summary>
/// The player's equipment and equipment fragments: EQUIPMENT_LIST replaces the pieces and posts
/// EquipmentListUpdated, EQUIPMENT_FRAGMENT_LIST the fragments and posts
/// EquipmentFragmentListUpdated. Names, icons and properties come from the equipment tables.
/// </summary>
public class EquipmentProxy : Proxy
{
    /// <summary>
    /// PlayerPrefs key under which SaveNewFlags stores the comma-joined ids of the pieces held.
    /// </summary>
    private const string SEEN_KEY = "EquipmentSeen";

    private List<Equipment> mEquipments = new List<Equipment>();
    /// <summary>
    /// The fragments as received; mFragments below holds the same quantities by name for lookup.
    /// </summary>
    private List<EquipmentFragment> mFragmentList = new List<EquipmentFragment>();
    private Dictionary<string, int> mFragments = new Dictionary<string, int>();
    /// <summary>
    /// Worked-out piece data by piece id; emptied on every equipment list.
    /// </summary>
    private Dictionary<string, EquipmentCacheData> mCacheData = new Dictionary<string, EquipmentCacheData>();

    public override void DoInit()
    {
        App.SocketMgr.AddListener(common.ResponseId.EQUIPMENT_LIST, OnRpEquipmentList);
        App.SocketMgr.AddListener(common.ResponseId.EQUIPMENT_FRAGMENT_LIST, OnRpEquipmentFragmentList);
    }

    public override void DoDestroy()
    {
        App.SocketMgr.RmListener(common.ResponseId.EQUIPMENT_LIST, OnRpEquipmentList);
        App.SocketMgr.RmListener(common.ResponseId.EQUIPMENT_FRAGMENT_LIST, OnRpEquipmentFragmentList);
        mEquipments.Clear();
        mFragmentList.Clear();
        mFragments.Clear();
        mCacheData.Clear();
    }

    /// <summary>
    /// The pieces the general wears by position, or null for a general wearing none.
    /// </summary>
    public Dictionary<EquipmentPostion, Equipment> GetEquipmentGeneralWear(string generalId)
    {
        // Stays null until a match, so a caller must check for null rather than for an empty map.
        Dictionary<EquipmentPostion, Equipment> wear = null;
        foreach (Equipment equipment in mEquipments)
        {
            // A null or empty equipedOn never matches, even when generalId is empty.
            if (!string.IsNullOrEmpty(equipment.equipedOn) && equipment.equipedOn == generalId)
            {
                if (wear == null)
                {
                    wear = new Dictionary<EquipmentPostion, Equipment>();
                }
                // If two pieces share a position, the later one in the list wins.
                wear[equipment.position] = equipment;
            }
        }
        return wear;
    }

    /// <summary>
    /// For each position, the best piece nobody wears: higher quality first, then more stars,
    /// then higher level.
    /// </summary>
    public Dictionary<EquipmentPostion, Equipment> GetBestEquipmentNotWear()
    {
        Dictionary<EquipmentPostion, Equipment> best = new Dictionary<EquipmentPostion, Equipment>();
        foreach (Equipment equipment in mEquipments)
        {
            // Only pieces worn by nobody compete, so a position whose pieces are all worn has no
            // key in the result.
            if (!string.IsNullOrEmpty(equipment.equipedOn))
            {
                continue;
            }
            Equipment current;
            // The first piece at a position is taken as is. A later piece replaces it only if
            // strictly better, so on a full tie the earlier one stays.
            if (!best.TryGetValue(equipment.position, out current) || IsBetter(equipment, current))
            {
                best[equipment.position] = equipment;
            }
        }
        return best;
    }

    /// <summary>
    /// Compares field by field: quality 3 with star 1 beats quality 2 with star 5. At equal quality
    /// and star, level decides, and an equal level returns false.
    /// </summary>
    private static bool IsBetter(Equipment a, Equipment b)
    {
        if (a.quality != b.quality)
        {
            return a.quality > b.quality;
        }
        if (a.star != b.star)
        {
            return a.star > b.star;
        }
        return a.level > b.level;
    }

    public List<Equipment> EquipmentList
    {
        // This is the stored list itself; an equipment response replaces the reference, so a
        // caller holding it keeps the old list.
        get { return mEquipments; }
    }

    public List<EquipmentFragment> EquipmentFragmentList
    {
        get { return mFragmentList; }
    }

    public EquipmentFragment GetFragment(string fragmentName)
    {
        return mFragmentList.Find(fragment => fragment.name == fragmentName);
    }

    /// <summary>
    /// The equipment a fragment makes, by the fragment table.
    /// </summary>
    private static GDSKit.equipment_list GetFragmentEquipment(string fragmentName)
    {
        GDSKit.equipment_list_fragment fragment = GDSKit.equipment_list_fragment.GetInstance(fragmentName);
        return GDSKit.equipment_list.GetInstance(fragment.equipment_fragment_corresponding_equipment_name);
    }

    public int GetFragmentQuality(string fragmentName)
    {
        return GetFragmentEquipment(fragmentName).equipment_quality;
    }

    public int GetFragmentPosition(string fragmentName)
    {
        return GetFragmentEquipment(fragmentName).equipment_part;
    }

    /// <summary>
    /// Fragments one piece takes, by the quality of the piece they make.
    /// </summary>
    public int GetFragmentComposeCount(string fragmentName)
    {
        // The stats row is keyed by the made piece's quality, and its equipment_exchange_fragment
        // is the count.
        return GDSKit.equipment_stats.GetInstance(GetFragmentQuality(fragmentName)).equipment_exchange_fragment;
    }

    /// <summary>
    /// Some fragment is there in number enough to make its piece.
    /// </summary>
    public bool HasFragmentNotify()
    {
        foreach (EquipmentFragment fragment in mFragmentList)
        {
            // Stops at the first fragment that reaches its count; an empty list gives false.
            if (fragment.quantity >= GetFragmentComposeCount(fragment.name))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Makes pieces of every fragment there is number enough of.
    /// </summary>
    public void RqCompose()
    {
        // An empty request: nothing on this side picks the fragments.
        RqData rq = RequestVO.CreateEmpty();
        App.SocketMgr.SendProto(common.RequestId.H_POST_COMPOSITE_EQUIPMENT_FRAGMENT, rq.seqNum, rq, true);
    }

    /// <summary>
    /// Puts the piece on the general (wearing) or takes it off him; the server answers with the
    /// equipment list.
    /// </summary>
    public void RqSwitchEquipmentState(string equipmentId, string generalId, bool wearing)
    {
        RqSwitchEquipmentState rq = RequestVO.Create<RqSwitchEquipmentState>();
        rq.eqid = equipmentId;
        rq.gid = generalId;
        rq.isWearing = wearing;
        App.SocketMgr.SendProto(common.RequestId.H_POST_SWITCH_EQUIPMENT_STATE, rq.rqData.seqNum, rq, true);
    }

    /// <summary>
    /// The pieces the player has now count as seen.
    /// </summary>
    public void SaveNewFlags()
    {
        List<string> ids = new List<string>();
        foreach (Equipment equipment in mEquipments)
        {
            ids.Add(equipment.id);
        }
        // Stores every id held now and replaces whatever the key held before; for example, ids a1
        // and b2 are stored as "a1,b2".
        UnityEngine.PlayerPrefs.SetString(SEEN_KEY, string.Join(",", ids.ToArray()));
        // Writes the prefs to disk now rather than at quit.
        UnityEngine.PlayerPrefs.Save();
    }

    public int GetOwnEquipmentFragmentNumber(string fragmentName)
    {
        int quantity;
        // A fragment name that has not been received counts as 0.
        return mFragments.TryGetValue(fragmentName, out quantity) ? quantity : 0;
    }

    /// <summary>
    /// The worked-out data of one of the player's pieces, kept by piece id until its lists change.
    /// </summary>
    public EquipmentCacheData GetEquipmentCacheData(Equipment equipment)
    {
        EquipmentCacheData data;
        // A piece with no id is worked out anew on each call and never cached, because it has no
        // key.
        if (string.IsNullOrEmpty(equipment.id) || !mCacheData.TryGetValue(equipment.id, out data))
        {
            data = GenEquipmentCacheData(equipment);
            if (!string.IsNullOrEmpty(equipment.id))
            {
                mCacheData[equipment.id] = data;
            }
        }
        return data;
    }

    /// <summary>
    /// The fixed property is the equipment_initial row's fixed attribute; each star opens one of
    /// its three random attributes. Each special buff names its attribute row.
    /// </summary>
    public EquipmentCacheData GenEquipmentCacheData(Equipment equipment)
    {
        EquipmentCacheData data = new EquipmentCacheData();
        // The keys follow quality and position: quality 3 at position 2 gives
        // "equipment.3_2.name", and star 2 gives the prefix "equipment.star_2.prefix". A piece
        // with no stars has no prefix.
        data.nameKey = "equipment." + equipment.quality + "_" + (int)equipment.position + ".name";
        data.prefixKey = equipment.star > 0 ? "equipment.star_" + equipment.star + ".prefix" : null;
        data.star = equipment.star;
        data.level = equipment.level;
        // The initial row is keyed by quality and position number, like the name key.
        GDSKit.equipment_initial initial = GDSKit.equipment_initial.GetInstance(equipment.quality, (int)equipment.position);
        data.basePropertie = GetProperty(initial.fix_attribute);
        int[] randoms = { initial.random_attribute_1, initial.random_attribute_2, initial.random_attribute_3 };
        // Stars open the random attributes in order, capped at three: star 2 takes
        // random_attribute_1 and _2, star 5 takes all three, and star 0 takes none.
        for (int i = 0; i < randoms.Length && i < equipment.star; i++)
        {
            EquipmentCacheData.EquipmentBasePropertyCache property = GetProperty(randoms[i]);
            // An attribute id with no table row is dropped, so the list can hold fewer attributes
            // than the stars open.
            if (property != null)
            {
                data.randomProperties.Add(property);
            }
        }
        if (equipment.specialBuffs != null)
        {
            foreach (EquipmentProperty buff in equipment.specialBuffs)
            {
                EquipmentCacheData.EquipmentBasePropertyCache property = GetProperty(buff.id);
                EquipmentCacheData.EquipmentSpecialBuffCache special = new EquipmentCacheData.EquipmentSpecialBuffCache();
                // The description is the attribute id as text. The value comes from that id's row,
                // or 0 when the row is missing. The type comes from the buff, not from the row.
                special.desc = buff.id.ToString();
                special.valueType = buff.type;
                special.value = property == null ? 0 : property.value;
                data.specialBuffs.Add(special);
            }
        }
        return data;
    }

    private static EquipmentCacheData.EquipmentBasePropertyCache GetProperty(int pondId)
    {
        // Returns null for an id with no row; the callers above handle that.
        if (!GDSKit.equipment_attribute_table.HasInstance(pondId))
        {
            return null;
        }
        GDSKit.equipment_attribute_table row = GDSKit.equipment_attribute_table.GetInstance(pondId);
        EquipmentCacheData.EquipmentBasePropertyCache property = new EquipmentCacheData.EquipmentBasePropertyCache();
        property.type = (EquipmentPropertyType)row.equipment_attribute_tpye;
        property.value = row.equipment_attribute_value;
        return property;
    }

    public static string GetEquipmentName(int quality, EquipmentPostion position)
    {
        // Uses the same key form as the nameKey built in GenEquipmentCacheData, so both resolve to
        // the same text.
        return DI18n.T("equipment." + quality + "_" + (int)position + ".name");
    }

    public static string GetEquipmentDesc(int quality, EquipmentPostion position)
    {
        return DI18n.T("equipment." + quality + "_" + (int)position + ".desc");
    }

    public static string GetEquipmentFragmentName(int quality, EquipmentPostion position)
    {
        return DI18n.T("equipment_fragment." + quality + "_" + (int)position + ".name");
    }

    public static string GetEquipmentFragmentDesc(int quality, EquipmentPostion position)
    {
        return DI18n.T("equipment_fragment." + quality + "_" + (int)position + ".desc");
    }

    public static string GetEquipmentIconName(int quality, EquipmentPostion position)
    {
        // Icon names put position before quality: position 2 with quality 3 gives
        // equipment_icon_2_3.
        return "equipment_icon_" + (int)position + "_" + quality;
    }

    public static string GetEquipmentFragmentIconName(EquipmentPostion position)
    {
        return "equipment_fragment_icon_" + (int)position;
    }

    void OnRpEquipmentList(object rp)
    {
        RpEquipmentList list = rp as RpEquipmentList;
        mEquipments = list.equipmentList;
        // The cached data was worked out from the old pieces, so it is cleared before listeners
        // hear of the change.
        mCacheData.Clear();
        App.EventMgr.Post(EventId.EquipmentListUpdated, null);
    }

    void OnRpEquipmentFragmentList(object rp)
    {
        RpEquipmentFragmentList list = rp as RpEquipmentFragmentList;
        mFragmentList = list.fragmentList;
        // Rebuilt from scratch so that names gone from the response read 0; a repeated name keeps
        // its last quantity.
        mFragments.Clear();
        foreach (EquipmentFragment fragment in list.fragmentList)
        {
            mFragments[fragment.name] = fragment.quantity;
        }
        // Posted after both stores are updated, so a listener reads the new quantities.
        App.EventMgr.Post(EventId.EquipmentFragmentListUpdated, null);
    }
}
