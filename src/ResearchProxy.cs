using System.Collections.Generic;
using proto_structs;

/// <summary>
/// The levels the player's researches have reached, as RESEARCH_LIST gives them (each one
/// replaces them all and posts ResearchDataReceived), and the research categories of the table.
/// </summary>
public class ResearchProxy : Proxy
{
    private Dictionary<string, int> mResearchLevels = new Dictionary<string, int>();
    private List<string> mCategories;

    public override void DoInit()
    {
        App.SocketMgr.AddListener(common.ResponseId.RESEARCH_LIST, OnRpResearchList);
    }

    public override void DoDestroy()
    {
        App.SocketMgr.RmListener(common.ResponseId.RESEARCH_LIST, OnRpResearchList);
        mResearchLevels.Clear();
        mCategories = null;
    }

    /// <summary>
    /// Research opens once the research centre is built.
    /// </summary>
    public bool HasUnlock
    {
        get
        {
            Building center = App.ProxyMgr.CityProxy.GetBuilding(CityProxy.IsResearchCenter);
            return center != null && center.level > 0;
        }
    }

    /// <summary>
    /// The research_sort values of the research table, in table order, each once.
    /// </summary>
    public List<string> Categories
    {
        get
        {
            if (mCategories == null)
            {
                mCategories = new List<string>();
                GDSKit.research.Find(delegate(GDSKit.research obj)
                {
                    if (!mCategories.Contains(obj.research_sort))
                    {
                        mCategories.Add(obj.research_sort);
                    }
                    return false;
                });
            }
            return mCategories;
        }
    }

    /// <summary>
    /// The level of every research the player has started, by name.
    /// </summary>
    public Dictionary<string, int> LevelDict
    {
        get { return mResearchLevels; }
    }

    /// <summary>
    /// What the researches add to a resource's production: the buffs of type resource_produce
    /// whose research names that resource.
    /// </summary>
    public double GetProduceBuff(CityProxy.ResType resType)
    {
        string resource = resType.ToString().ToLower();
        double buff = 0;
        foreach (KeyValuePair<string, int> research in mResearchLevels)
        {
            if (research.Value <= 0 || !GDSKit.research.HasInstance(research.Key, research.Value))
            {
                continue;
            }
            GDSKit.research gds = GDSKit.research.GetInstance(research.Key, research.Value);
            if (gds.research_param == resource && GDSKit.buff_table.HasInstance(gds.buff_id))
            {
                GDSKit.buff_table row = GDSKit.buff_table.GetInstance(gds.buff_id);
                if (row.buff_type == "resource_produce")
                {
                    buff += row.buff_value;
                }
            }
        }
        return buff;
    }

    /// <summary>
    /// 0 for a research not started.
    /// </summary>
    public int GetResearchLevel(string researchName)
    {
        int level;
        return researchName != null && mResearchLevels.TryGetValue(researchName, out level) ? level : 0;
    }

    void OnRpResearchList(object rp)
    {
        RpResearchList list = rp as RpResearchList;
        mResearchLevels.Clear();
        foreach (Research research in list.researchList)
        {
            mResearchLevels[research.name] = (int)research.level;
        }
        App.EventMgr.Post(EventId.ResearchDataReceived, null);
    }
}
