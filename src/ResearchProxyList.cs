using proto_structs;

public partial class ResearchProxy
{
    partial void RegisterResearchList(bool add)
    {
        if (add)
        {
            App.SocketMgr.AddListener(common.ResponseId.RESEARCH_LIST, OnRpResearchList);
        }
        else
        {
            App.SocketMgr.RmListener(common.ResponseId.RESEARCH_LIST, OnRpResearchList);
        }
    }

    void OnRpResearchList(object rp)
    {
        RpResearchList list = rp as RpResearchList;
        mResearchLevels.Clear();
        foreach (Research research in list.researchList)
        {
            mResearchLevels[research.name] = (int)research.level;
        }
        App.EventMgr.Post(EventId.ResearchDataReceived, list);
    }
}
