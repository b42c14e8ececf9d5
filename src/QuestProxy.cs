/*
 * Keeps the client's copy of the player's quests. When a QUESTS response arrives (registered in
 * DoInit), OnRpQuests rebuilds the open-quest list and dictionary and the completed-quest list and
 * set. It drops ids that have no GDSKit.quest entry, sorts open quests by quest_order, and then
 * posts QuestsReceived. The query methods only read those collections, and GetQuest builds a new
 * Quest from the definition table on every call. ClaimReward and OneKeyClaimReward send claim
 * requests, and an AUTO_CLAIMED_QUESTS response is re-posted as an event. The quest feature
 * unlocks at a player level that is read once from the parameter table.
 */
using System;
using System.Collections.Generic;
using proto_structs;
using UnityEngine;

public class QuestProxy : Proxy
{
    /// <summary>
    /// Maps a definition's quest_sort string to a category; GetQuest indexes it directly, so an
    /// unlisted string throws KeyNotFoundException.
    /// </summary>
    public static Dictionary<string, Quest.QuestType> quest_type_map_  = new Dictionary<string, Quest.QuestType>
    {
        {"construction", Quest.QuestType.Construction},
        {"research", Quest.QuestType.Research},
        {"general", Quest.QuestType.General},
        {"military", Quest.QuestType.Military},
        {"other", Quest.QuestType.Other},
    };

    /// <summary>
    /// The last raw QUESTS response; GetAllQuests reads it without a null check, so it expects
    /// OnRpQuests to have run first.
    /// </summary>
    private proto_structs.RpQuests mQuests;
    /// <summary>
    /// Open quests sorted by quest_order, with mOpenQuestDic indexing the same objects by id.
    /// </summary>
    private List<Quest> mOpenQuests = new List<Quest>();
    private Dictionary<uint, Quest> mOpenQuestDic = new Dictionary<uint, Quest>();
    /// <summary>
    /// Completed ids that have a definition entry, with mCompletedQuestSet holding the same ids for
    /// CanClaim lookups.
    /// </summary>
    private List<uint> mCompletedQuests;
    private HashSet<uint> mCompletedQuestSet = new HashSet<uint>();
    public bool bGuideToCityInfoMenu = false;
    public override void DoInit()
    {
        RegisterNetworkHandlers();
    }

    public override void DoDestroy()
    {
        UnRegisterNetworkHandlers();
        // Only the raw response is dropped; the derived lists and sets keep their contents.
        mQuests = null;
    }

    public void RegisterNetworkHandlers()
    {
        App.SocketMgr.AddListener(common.ResponseId.QUESTS, OnRpQuests);
        App.SocketMgr.AddListener(common.ResponseId.AUTO_CLAIMED_QUESTS, OnRpAutoClaimedQuest);
    }

    public void UnRegisterNetworkHandlers()
    {
        App.SocketMgr.RmListener(common.ResponseId.QUESTS, OnRpQuests);
        App.SocketMgr.RmListener(common.ResponseId.AUTO_CLAIMED_QUESTS, OnRpAutoClaimedQuest);
    }

    /// <summary>
    /// Prefers the first completed quest, built fresh as completed; otherwise it takes the open
    /// quest with the lowest quest_order; null when both are empty.
    /// </summary>
    public Quest GetQuestInMenu()
    {
        Quest firstQuest = null;

        if (null != mCompletedQuests && mCompletedQuests.Count > 0)
        {
            firstQuest = GetQuest(mCompletedQuests[0], true);
        }
        else if (null != mOpenQuests && mOpenQuests.Count > 0)
        {
            firstQuest = mOpenQuests[0];
        }
        return firstQuest;
    }

    /// <summary>
    /// Walks the raw completed ids rather than the filtered list, so it repeats the definition
    /// check; completed quests come first, then open ones in quest_order.
    /// </summary>
    public List<Quest> GetAllQuests()
    {
        List<Quest> questList = new List<Quest>();
        //add completed quests
        foreach (uint questId in mQuests.completedQuests)
        {
            //remove the removed quests
            if (!GDSKit.quest.HasInstance((int)questId))
            {
                continue;
            }
            questList.Add(GetQuest(questId));
        }
        questList.AddRange(mOpenQuests);
        return questList;
    }

    /// <summary>
    /// Returns 0 until the feature unlocks and skips plot quests, e.g. 3 completed ids of which one
    /// is a plot quest gives 2.
    /// </summary>
    public int GetCompletedQuestsCount()
    {
        if (!IsFuncUnlocked)
        {
            return 0;
        }
        if (mCompletedQuests == null)
        {
             mCompletedQuests = new List<uint>();
        }
        int num = 0;
        for (int i = 0; i < mCompletedQuests.Count; i++)
        {
            uint questId = mCompletedQuests[i];

            if (App.ProxyMgr.PlotProxy.IsPlotQuest(questId))
            {
                continue;
            }

            num++;
        }
        return num;
    }

    /// <summary>
    /// Unlike GetCompletedQuestsCount, this has no unlock check; it builds a temporary Quest per id
    /// only to read its type.
    /// </summary>
    public int GetCompletedQuestsCountByType(Quest.QuestType type)
    {
        int num = 0;
        if (mCompletedQuests == null)
        {
            mCompletedQuests = new List<uint>();
        }
        for (int i = 0; i < mCompletedQuests.Count; i++)
        {
            uint questId = mCompletedQuests[i];
            if (GetQuest(questId).type != type)
            {
                continue;
            }

            if (App.ProxyMgr.PlotProxy.IsPlotQuest(questId))
            {
                continue;
            }

            num++;
        }
        return num;
    }

    public List<Quest> GetAllQuestsByType(Quest.QuestType type)
    {
        var quests = GetAllQuests();
        // Publication builds drop quests whose quest_type is "luckydraw"; other builds drop plot
        // quests instead; both keep only the requested category.
        List<Quest> result =  quests.FindAll(q => AppEnv.IsPublication ? q.questGDS.quest_type != "luckydraw" && q.type == type : !App.ProxyMgr.PlotProxy.IsPlotQuest(q.questId) && q.type == type);
        // Completed quests sort before open ones, then by ascending quest_order, e.g. a completed
        // order 5 precedes an open order 2.
        result.Sort((x, y) =>
            {
                if (x.isCompleted && !y.isCompleted)
                {
                    return -1;
                }

                if (!x.isCompleted && y.isCompleted)
                {
                    return 1;
                }
                return x.questGDS.quest_order - y.questGDS.quest_order;
            });
        return result;
    }

    public bool PeekQuestByTypeString(string typeString)
    {
        var quests = GetAllQuests();
        // Compares the enum name, so "Research" matches and "research" does not.
        return !(null == quests.Find(obj => obj.type.ToString() == typeString));

    }

    /// <summary>
    /// Sums drop_quantity over entries whose drop_type equals the item type's number, e.g. entries
    /// of 100 and 50 give 150, and no match gives 0.
    /// </summary>
    public static int GetResRewardByQuestGDS(GDSKit.quest q, proto_structs.ItemType type)
    {
        int num = 0;
        foreach (GDSKit.quest.composed_drop_content content in q.drop_content)
        {
            if ((int)type == content.drop_type)
            {
                num += content.drop_quantity;
            }
        }
        return num;
    }

    /// <summary>
    /// Defaults to completed; the definition must exist and its quest_sort must be in
    /// quest_type_map_, or this throws.
    /// </summary>
    public Quest GetQuest(uint id, bool isCompleted = true, uint curProgress = 0)
    {
        Quest quest = new Quest();
        quest.questId = id;
        quest.questGDS = GDSKit.quest.GetInstance((int)id);
        quest.isCompleted = isCompleted;
        quest.curProgress = curProgress;
        quest.type = quest_type_map_[quest.questGDS.quest_sort];
        return quest;
    }

    /// <summary>
    /// True for any id not among open quests, including ids never received from the server.
    /// </summary>
    public bool HasCompleted(uint questID)
    {
        return !mOpenQuestDic.ContainsKey(questID);
    }

    /// <summary>
    /// Only completed ids with a definition entry from the last response are claimable.
    /// </summary>
    public bool CanClaim(uint questID)
    {
        return mCompletedQuestSet.Contains(questID);
    }

    public Quest GetOpenQuest(uint questID)
    {
        if(mOpenQuestDic.ContainsKey(questID))
        {
            return mOpenQuestDic[questID];
        }

        return null;
    }

    public void ClaimReward(uint questId, SocketMgr.SuccessCallback successCallback = null, SocketMgr.FailCallbak failCallback = null)
    {
        var request = RequestVO.Create<RqClaimQuest>();
        request.id = questId;
        App.SocketMgr.SendProto(global::common.RequestId.H_PUT_CLAIM_QUEST, request.rqData.seqNum, request, true, () =>
            {
                App.SoundMgr.Play("se_other_reward");
                if (successCallback != null)
                    successCallback();
            }, failCallback);
    }

    public void OneKeyClaimReward(SocketMgr.SuccessCallback successCallback = null, SocketMgr.FailCallbak failCallback = null)
    {
        var request = RequestVO.CreateEmpty();
        App.SocketMgr.SendProto(global::common.RequestId.H_POST_AUTO_CLAIME_QUESTS, request.seqNum, request, true, () =>
        {
            App.SoundMgr.Play("se_other_reward");
            if(successCallback != null)
                successCallback();
        }, failCallback);
    }

    void OnRpAutoClaimedQuest(object vo)
    {
        // The as cast yields null for other types, and that null is still posted.
        var rp = vo as RpClaimedQuests;
        App.EventMgr.Post(EventId.QuestAutoClaimedReceived, rp);
    }

    void OnRpQuests(object vo)
    {
        mQuests = vo as proto_structs.RpQuests;

        // Everything is cleared before rebuilding, so quests absent from the new response
        // disappear.
        mOpenQuests.Clear();
        mOpenQuestDic.Clear();
        if(null != mCompletedQuests)
        {
            mCompletedQuests.Clear();
        }
        else
        {
            mCompletedQuests = new List<uint>();
        }
        
        mCompletedQuestSet.Clear();


        foreach (proto_structs.RpOnGoingQuest rpQuest in mQuests.onGoingQuests)
        {
            //filter the local removed quests
            if(!GDSKit.quest.HasInstance((int)rpQuest.questId))
            {
                continue;
            }
            Quest q = GetQuest(rpQuest.questId, false, rpQuest.completedCount);
            mOpenQuests.Add(q);

            // A duplicate id stays twice in the list, but the dictionary keeps only the first.
            if (!mOpenQuestDic.ContainsKey(q.questId))
                mOpenQuestDic.Add(q.questId, q);
        }

        if (null != mQuests && null != mQuests.completedQuests && mQuests.completedQuests.Count > 0)
        {
            // FindAll builds a new list and fills the claim set as a side effect, adding each
            // valid id once.
            mCompletedQuests = mQuests.completedQuests.FindAll(obj =>
            {
                var result = GDSKit.quest.HasInstance((int)obj);
                if (result && !mCompletedQuestSet.Contains(obj)) mCompletedQuestSet.Add(obj);
                return result;
            });
        }
        else
        {
            mCompletedQuests = new List<uint>();
        }

        mOpenQuests.Sort((a, b) =>
            {
                return a.questGDS.quest_order.CompareTo(b.questGDS.quest_order);
            });
        // Posted only after all four collections are consistent with the new response.
        App.EventMgr.Post(EventId.QuestsReceived);
    }

    /// <summary>
    /// int.MinValue marks the level as not yet read from the parameter table.
    /// </summary>
    private int funcUnlockedLevel = int.MinValue;

    public bool IsFuncUnlocked
    {
        get
        {
            int level = FuncUnlockedLevel;
            // Unlocked once the player's level reaches the parameter, e.g. level 10 against 10 is
            // unlocked.
            return App.ProxyMgr.PlayerProxy.player.level >= level;
        }
    }

    public int FuncUnlockedLevel
    {
        get
        {
            if (funcUnlockedLevel == int.MinValue)
            {
                // Parsed once and cached; a non-numeric parameter value makes int.Parse throw.
                funcUnlockedLevel = int.Parse(GDSKit.parameter.GetInstance("unlock_quest_need_level").parameter_value);
            }

            return funcUnlockedLevel;
        }
    }
}
