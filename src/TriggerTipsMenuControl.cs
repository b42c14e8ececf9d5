/*
 * Tracks which alert categories currently have something to show: transport and alliance troop
 * jobs, alliance bosses, treasures, mass marches, city damage and city war. It keeps one
 * UnfoldViewInfo per active category, plus a HasNewMsg flag for unseen news. Each event handler
 * recomputes one category from its proxy, then UpdateUnfoldViewData posts events telling the
 * chrome to show or hide the menu and refresh its list. InitData runs the checks for every
 * category except city war while mHasInitData is still false, so no change events are posted
 * during startup. A single show event then follows if anything is listed.
 */
using System.Collections.Generic;
using proto_structs;

public class TriggerTipsMenuControl : EventListener
{
    public enum UnfoldViewType
    {
        Transport = 0,
        AllianceBoss = 1,
        Treasure = 2,
        MassMarch = 3,
        CityDefense = 4,
        AllianceTransTroop = 5,
        CityWar = 6,
    }

    /// <summary>
    /// mCurUnfoldInfo holds one entry per category; count is what the list shows. param carries a
    /// job ID for transport and troop entries and is not set by the other categories.
    /// </summary>
    public class UnfoldViewInfo
    {
        public UnfoldViewType viewType;
        public int count;
        public object param;
    }

    /// <summary>
    /// Until InitData finishes, this keeps SetNewMsg and UpdateUnfoldViewData from posting events.
    /// </summary>
    bool mHasInitData = false;
    /// <summary>
    /// Counts from the previous mass-march update; a difference means there is news.
    /// </summary>
    uint mLastMassAttackCount = 0;
    uint mLastMassDefenseCount = 0;
    bool mIsCityDamaged = false;

    List<TriggerTipsMenuControl.UnfoldViewInfo> mCurUnfoldInfo = new List<TriggerTipsMenuControl.UnfoldViewInfo>();
    HashSet<TriggerTipsMenuControl.UnfoldViewType> newMsgSet = new HashSet<TriggerTipsMenuControl.UnfoldViewType>();
    /// <summary>
    /// IDs seen at the previous check, used to tell new bosses and treasures from ones already
    /// known.
    /// </summary>
    HashSet<string> mLastAllianceBossSet = new HashSet<string>();
    HashSet<string> mLastTreasureSet = new HashSet<string>();

    protected override void OnInit()
    {
        base.OnInit();
        AddListener(EventId.OneJobAdded, OnJobAdded);
        AddListener(EventId.OneJobUpdated, OnJobUpdate);
        AddListener(EventId.OneJobRemoving, OnJobRemoved);
        AddListener(EventId.AllianceBossRevBossList, OnAllianceBossUpdate);
        AddListener(EventId.TreasureInfoUpdate, OnTreasureInfoUpdate);
        AddListener(EventId.MassMarchCountUpdate, OnMassMarchCountUpdate);
        AddListener(EventId.CityReceived, OnCityDataUpdate);
        AddListener(EventId.PlayerUpdate, OnPlayerUpdate);
        AddListener(EventId.UpdateCityWarInfo, OnUpdateCityWarInfo);

        InitData();
    }

    public List<TriggerTipsMenuControl.UnfoldViewInfo> UnfoldDataInfo
    {
        get { return mCurUnfoldInfo; }
    }

    public bool HasNewMsg { get; set; }

    /// <summary>
    /// An event is posted only when HasNewMsg turns from false to true after init. Further calls
    /// while it is already true post nothing, until something outside clears the flag.
    /// </summary>
    void SetNewMsg(TriggerTipsMenuControl.UnfoldViewType type)
    {
        if (!newMsgSet.Contains(type))
        {
            newMsgSet.Add(type);
        }
        bool isOpenStatusChange = HasNewMsg != true;
        HasNewMsg = true;
        if (mHasInitData && isOpenStatusChange)
        {
            App.EventMgr.Post(EventId.TriggerTipsNewMsgChange);
        }
    }

    void RemoveNewMsg(TriggerTipsMenuControl.UnfoldViewType type)
    {
        if (newMsgSet.Contains(type))
        {
            newMsgSet.Remove(type);
            if (mHasInitData)
            {
                App.EventMgr.Post(EventId.TriggerTipsNewMsgChange);
            }
        }
    }

    /// <summary>
    /// Linear search by category. With create set, a missing entry is appended, so list order
    /// follows the order in which categories first appeared. Without it, a missing entry gives
    /// null.
    /// </summary>
    UnfoldViewInfo GetUnfoldInfo(UnfoldViewType type, bool create = true)
    {
        TriggerTipsMenuControl.UnfoldViewInfo unfoldInfo = null;
        for (int i = 0; i < mCurUnfoldInfo.Count; ++i)
        {
            if (mCurUnfoldInfo[i].viewType == type)
            {
                unfoldInfo = mCurUnfoldInfo[i];
                break;
            }
        }
        if (unfoldInfo == null && create)
        {
            unfoldInfo = new UnfoldViewInfo();
            unfoldInfo.viewType = type;
            mCurUnfoldInfo.Add(unfoldInfo);
        }
        return unfoldInfo;
    }

    void RemoveUnfoldInfo(UnfoldViewType type)
    {
        mCurUnfoldInfo.RemoveAll((obj => 
        {
            return obj.viewType == type;
        }));
    }

    /// <summary>
    /// Before init nothing is posted. An empty list hides the menu; otherwise the data-change event
    /// goes out before the show event.
    /// </summary>
    void UpdateUnfoldViewData()
    {
        if (!mHasInitData) return;
        if (mCurUnfoldInfo.Count == 0)
        {
            App.EventMgr.Post(EventId.HideMainChromeMenu, MainChrome.kTriggerTipsMenu);
        }
        else
        {
            App.EventMgr.Post(EventId.TriggerTipsUnfoldDataChange);
            App.EventMgr.Post(EventId.ShowMainChromeMenu, MainChrome.kTriggerTipsMenu);
        }
    }

    /// <summary>
    /// Each Update call below reaches UpdateUnfoldViewData, which returns early here, and SetNewMsg
    /// sets the flag without posting. City war is only added once its own update event arrives.
    /// </summary>
    void InitData()
    {
        CheckTransportNewMsg();
        UpdateTransportData();
        CheckAllianceTroopNewMsg();
        UpdateAllianceTroopData();
        CheckAllianceBoss();
        OnTreasureInfoUpdate(null);
        OnMassMarchCountUpdate(null);
        OnCityDataUpdate(null);
        if (mCurUnfoldInfo.Count > 0)
        {
            App.EventMgr.Post(EventId.ShowMainChromeMenu, MainChrome.kTriggerTipsMenu);
        }
        mHasInitData = true;
    }

    /// <summary>
    /// The param is a job ID. A new transport or troop job always counts as news; other job types
    /// are ignored.
    /// </summary>
    void OnJobAdded(object param)
    {
        string jobID = param as string;
        JobVO jobVO = App.ProxyMgr.JobProxy.GetJobByJobID(jobID);
        if (jobVO.IsTransportJob)
        {
            SetNewMsg(TriggerTipsMenuControl.UnfoldViewType.Transport);
            UpdateTransportData();
        }
        else if (jobVO.IsAllianceTroopJob)
        {
            SetNewMsg(TriggerTipsMenuControl.UnfoldViewType.AllianceTransTroop);
            UpdateAllianceTroopData();
        }
    }

    /// <summary>
    /// Updates only refresh counts and IDs; they never raise news.
    /// </summary>
    void OnJobUpdate(object param)
    {
        string jobID = param as string;
        JobVO jobVO = App.ProxyMgr.JobProxy.GetJobByJobID(jobID);
        if (jobVO.IsTransportJob)
        {
            UpdateTransportData();
        }
        else if (jobVO.IsAllianceTroopJob)
        {
            UpdateAllianceTroopData();
        }
    }

    /// <summary>
    /// The removal event passes the JobVO itself, not an ID. A category's news mark is dropped only
    /// when no job of that type remains.
    /// </summary>
    void OnJobRemoved(object param)
    {
        JobVO vo = param as JobVO;
        if (vo.IsTransportJob)
        {
            if (App.ProxyMgr.JobProxy.GetJobCountByType(JobVO.JobType.Transport) == 0)
            {
                newMsgSet.Remove(TriggerTipsMenuControl.UnfoldViewType.Transport);
            }
            UpdateTransportData();
        }
        else if (vo.IsAllianceTroopJob)
        {
            if (App.ProxyMgr.JobProxy.GetJobCountByType(JobVO.JobType.AllianceTerritory) == 0)
            {
                newMsgSet.Remove(TriggerTipsMenuControl.UnfoldViewType.AllianceTransTroop);
            }
            UpdateAllianceTroopData();
        }
    }

    void CheckTransportNewMsg()
    {
        int jobCount = App.ProxyMgr.JobProxy.GetJobCountByType(JobVO.JobType.Transport);
        if (jobCount > 0)
        {
            SetNewMsg(TriggerTipsMenuControl.UnfoldViewType.Transport);
        }
    }

    /// <summary>
    /// The transport entry exists only while a transport job exists. Its count is the total number
    /// of transport jobs, and its param is the ID of the job picked by GetMinRemainJobByType.
    /// </summary>
    void UpdateTransportData()
    {
        JobVO transJob = App.ProxyMgr.JobProxy.GetMinRemainJobByType(JobVO.JobType.Transport);
        if (transJob == null)
        {
            RemoveUnfoldInfo(TriggerTipsMenuControl.UnfoldViewType.Transport);
        }
        else
        {
            TriggerTipsMenuControl.UnfoldViewInfo transInfo = GetUnfoldInfo(TriggerTipsMenuControl.UnfoldViewType.Transport);
            transInfo.count = App.ProxyMgr.JobProxy.GetJobCountByType(JobVO.JobType.Transport);
            transInfo.param = transJob.JobID;
        }
        UpdateUnfoldViewData();
    }

    void CheckAllianceTroopNewMsg()
    {
        int jobCount = App.ProxyMgr.JobProxy.GetJobCountByType(JobVO.JobType.TroopMarch);
        if (jobCount > 0)
        {
            SetNewMsg(TriggerTipsMenuControl.UnfoldViewType.AllianceTransTroop);
        }
    }


    void UpdateAllianceTroopData()
    {
        JobVO forceJob = App.ProxyMgr.JobProxy.GetMinRemainJobByType(JobVO.JobType.TroopMarch);
        if (forceJob == null)
        {
            RemoveUnfoldInfo(TriggerTipsMenuControl.UnfoldViewType.AllianceTransTroop);
        }
        else
        {
            TriggerTipsMenuControl.UnfoldViewInfo info = GetUnfoldInfo(TriggerTipsMenuControl.UnfoldViewType.AllianceTransTroop);
            info.count = App.ProxyMgr.JobProxy.GetJobCountByType(JobVO.JobType.TroopMarch);
            info.param = forceJob.JobID;
        }
        UpdateUnfoldViewData();
    }

    void OnPlayerUpdate(object param)
    {
        CheckAllianceBoss();
    }

    void OnAllianceBossUpdate(object param)
    {
        CheckAllianceBoss();
    }

    /// <summary>
    /// News is raised only when some boss ID was not present last time. For example, last {a,b} and
    /// now {b,c} flags c as new and stores {b,c}; a drop to {b} raises nothing. Player updates run
    /// this check too.
    /// </summary>
    void CheckAllianceBoss()
    {
        RpBossSummonStrongHoldList data = App.ProxyMgr.AllianceBossProxy.GetMyOpenBoss();

        if (data == null || data.strongHoldList.Count == 0)
        {
            newMsgSet.Remove(TriggerTipsMenuControl.UnfoldViewType.AllianceBoss);
            RemoveUnfoldInfo(TriggerTipsMenuControl.UnfoldViewType.AllianceBoss);
        }
        else
        {
            bool hasNewBossInfo = false;
            for (int i = 0; i < data.strongHoldList.Count; ++i)
            {
                BossSummonStrongHold bossInfo = data.strongHoldList[i];
                if (!mLastAllianceBossSet.Contains(bossInfo.monsterId))
                {
                    hasNewBossInfo = true;
                }
            }
            mLastAllianceBossSet.Clear();
            for (int i = 0; i < data.strongHoldList.Count; ++i)
            {
                mLastAllianceBossSet.Add(data.strongHoldList[i].monsterId);
            }

            if (hasNewBossInfo)
            {
                SetNewMsg(TriggerTipsMenuControl.UnfoldViewType.AllianceBoss);
            }
            TriggerTipsMenuControl.UnfoldViewInfo bossInfoItem = GetUnfoldInfo(TriggerTipsMenuControl.UnfoldViewType.AllianceBoss);
            bossInfoItem.count = data.strongHoldList.Count;
        }
        UpdateUnfoldViewData();
    }

    /// <summary>
    /// Same scheme as the boss check, but the scan stops at the first unseen ID. The proxy's list
    /// is read without a null check.
    /// </summary>
    void OnTreasureInfoUpdate(object param)
    {
        List<proto_structs.TreasureInfo> treasureInfoList = App.ProxyMgr.TreasureProxy.GetTreasureList();
        if (treasureInfoList.Count == 0)
        {
            newMsgSet.Remove(TriggerTipsMenuControl.UnfoldViewType.Treasure);
            RemoveUnfoldInfo(TriggerTipsMenuControl.UnfoldViewType.Treasure);
        }
        else
        {
            bool hasNewTreasureInfo = false;
            for (int i = 0; i < treasureInfoList.Count; ++i)
            {
                if (!mLastTreasureSet.Contains(treasureInfoList[i].id))
                {
                    hasNewTreasureInfo = true;
                    break;
                }
            }

            mLastTreasureSet.Clear();
            for (int i = 0; i < treasureInfoList.Count; ++i)
            {
                mLastTreasureSet.Add(treasureInfoList[i].id);
            }

            if (hasNewTreasureInfo)
            {
                SetNewMsg(TriggerTipsMenuControl.UnfoldViewType.Treasure);
            }
            TriggerTipsMenuControl.UnfoldViewInfo bossInfoItem = GetUnfoldInfo(TriggerTipsMenuControl.UnfoldViewType.Treasure);
            bossInfoItem.count = treasureInfoList.Count;
        }
        UpdateUnfoldViewData();
    }

    /// <summary>
    /// Any change in either count since the last call raises news, in either direction. Because the
    /// stored counts start at 0, nonzero counts at startup count as news. The entry's count is
    /// attack plus defense.
    /// </summary>
    void OnMassMarchCountUpdate(object param)
    {
        bool hasNewMsg = false;
        uint attackCount = App.ProxyMgr.MarchProxy.MassAttackCount;
        uint defenseCount = App.ProxyMgr.MarchProxy.MassDefenseCount;

        if (mLastMassAttackCount != attackCount)
        {
            mLastMassAttackCount = attackCount;
            hasNewMsg = true;
        }
        if (mLastMassDefenseCount != defenseCount)
        {
            mLastMassDefenseCount = defenseCount;
            hasNewMsg = true;
        }
        uint totalCount = attackCount + defenseCount;
        if (hasNewMsg)
        {
            SetNewMsg(TriggerTipsMenuControl.UnfoldViewType.MassMarch);
        }
        if (totalCount == 0)
        {
            newMsgSet.Remove(TriggerTipsMenuControl.UnfoldViewType.MassMarch);
            RemoveUnfoldInfo(TriggerTipsMenuControl.UnfoldViewType.MassMarch);
        }
        else
        {
            TriggerTipsMenuControl.UnfoldViewInfo info = GetUnfoldInfo(TriggerTipsMenuControl.UnfoldViewType.MassMarch);
            info.count = (int)totalCount;
        }
        UpdateUnfoldViewData();
    }

    /// <summary>
    /// News is raised only on the change from undamaged to damaged; staying damaged keeps the entry
    /// without new news.
    /// </summary>
    void OnCityDataUpdate(object param)
    {
        bool isCityDamaged = App.ProxyMgr.CityProxy.IsCityDemaged();
        if (isCityDamaged)
        {
            if (mIsCityDamaged != isCityDamaged)
            {
                SetNewMsg(TriggerTipsMenuControl.UnfoldViewType.CityDefense);
                mIsCityDamaged = isCityDamaged;
            }

            TriggerTipsMenuControl.UnfoldViewInfo info = GetUnfoldInfo(TriggerTipsMenuControl.UnfoldViewType.CityDefense);
            info.count = 1; // 都坏了就一条信息
        }
        else
        {
            mIsCityDamaged = false;
            newMsgSet.Remove(TriggerTipsMenuControl.UnfoldViewType.CityDefense);
            RemoveUnfoldInfo(TriggerTipsMenuControl.UnfoldViewType.CityDefense);
        }
        UpdateUnfoldViewData();
    }

    /// <summary>
    /// Unlike the boss and treasure checks, every update with a nonempty dictionary raises news.
    /// The count is the number of dictionary entries.
    /// </summary>
    void OnUpdateCityWarInfo(object param)
    {
        var dict = App.ProxyMgr.CityWarProxy.GetAllianceAttackCityDic();

        if (dict.Count > 0)
        {
            SetNewMsg(TriggerTipsMenuControl.UnfoldViewType.CityWar);

            var info = GetUnfoldInfo(UnfoldViewType.CityWar);
            info.count = dict.Count;
        }
        else
        {
            newMsgSet.Remove(TriggerTipsMenuControl.UnfoldViewType.CityWar);
            RemoveUnfoldInfo(TriggerTipsMenuControl.UnfoldViewType.CityWar);
        }

        UpdateUnfoldViewData();
    }
}
