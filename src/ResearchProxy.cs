using System.Collections.Generic;
using proto_structs;

/// <summary>
/// The levels the player's researches have reached, as RESEARCH_LIST gives them (each one
/// replaces them all and posts ResearchDataReceived), and the research categories of the table.
/// </summary>
public partial class ResearchProxy : Proxy
{
    private Dictionary<string, int> mResearchLevels = new Dictionary<string, int>();
    private List<string> mCategories;

    public override void DoInit()
    {
        RegisterResearchList(true);
    }

    public override void DoDestroy()
    {
        RegisterResearchList(false);
        mResearchLevels.Clear();
        mCategories = null;
    }

    partial void RegisterResearchList(bool add);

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
    /// 0 for a research not started.
    /// </summary>
    public int GetResearchLevel(string researchName)
    {
        int level;
        return researchName != null && mResearchLevels.TryGetValue(researchName, out level) ? level : 0;
    }
}
