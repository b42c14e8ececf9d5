/*
 * Holds the story (plot) configuration lookups and the chapter-reward flow. At init it walks every
 * story config and collects all quest IDs they list into one set, so IsPlotQuest can answer with a
 * single set lookup. The current story is derived from the player's completed chapter count, and
 * the conversation getters read one step from the beginning, complete or end dialogue list chosen
 * by phase. ClaimChapterRewards shows the reward toasters and then registers for ToasterHided.
 * OnEvent answers the first such event by posting the Lua "plotShow" event and unregistering.
 */
using System.Collections.Generic;

public class PlotProxy : Proxy, EventKit.IEventListener
{
    public const int MAX_STORY_INDEX = 8;

    public int currentPlotStoryID;
    public int currentPlotPhase;

    /// <summary>
    /// Quest IDs from all story configs; built in DoInit and set to null in DoDestroy, so
    /// IsPlotQuest must only be called between the two.
    /// </summary>
    private HashSet<uint> plotQuestIDSet = new HashSet<uint>();

    public PlotProxy() { }

    public override void DoInit()
    {
        // The predicate always returns false, so Find never selects an entry and serves only to
        // visit the story configs; a quest listed by several stories ends up in the set once.
        GDSKit.story.Find(delegate(GDSKit.story config)
        {
            for (int i = 0; i < config.quest_id.Count; i++)
            {
                uint questID = (uint)config.quest_id[i];
                if (!plotQuestIDSet.Contains(questID))
                {
                    plotQuestIDSet.Add(questID);
                }
            }
            return false;
        });       
    }

    public override void DoDestroy()
    {
        plotQuestIDSet = null;
    }

    /// <summary>
    /// 获取玩家当前剧情的进度对应的剧情Config
    /// </summary>
    public GDSKit.story GetCurrentPlotConfig()
    {
        // The story being played is the one after the last completed chapter, e.g.
        // completedChapter 3 gives story 4; null once that ID has no config.
        int storyID = (int)App.ProxyMgr.PlayerProxy.player.completedChapter + 1;
        if (GDSKit.story.HasInstance(storyID))
        {
            return GDSKit.story.GetInstance(storyID);
        }
        return null;
    }

    /// <summary>
    /// 获取指定id的剧情config
    /// </summary>
    public GDSKit.story GetPlotConfig(int storyID)
    {
        if (GDSKit.story.HasInstance(storyID))
        {
            return GDSKit.story.GetInstance(storyID);
        }
        return null;
    }

    /// <summary>
    /// 获取指定剧情进度下的任务完成数量
    /// </summary>
    public int GetCurrentCompletedMissionCount(int storyID)
    {
        // Counts how many of the story's listed quests QuestProxy reports as completed; an unknown
        // story ID yields 0 rather than null.
        GDSKit.story plotConfig = GetPlotConfig(storyID);
        if (plotConfig == null)
        {
            return 0;
        }

        int rtn = 0;
        for (int i = 0; i < plotConfig.quest_id.Count; i++)
        {
            int questID = plotConfig.quest_id[i];
            if (App.ProxyMgr.QuestProxy.HasCompleted((uint)questID))
            {
                rtn++;
            }
        }
        return rtn;
    }

    /// <summary>
    /// 获取当前剧情对话的长度
    /// </summary>
    public int GetPlotConversationLength(int storyID, int phase)
    {
        var cfg = GetPlotConfig(storyID);
        // Phase 1 selects the beginning dialogue and phase 2 the completion dialogue; any other
        // value, e.g. 0 or 3, falls through to the end dialogue. The three step getters below use
        // the same mapping.
        if (phase == 1)    //info
        {
            return cfg.story_beginning_fte.Length;
        }
        else if (phase == 2)    //complete
        {
            return cfg.story_complete_fte.Length;
        }
        return cfg.story_end_fte.Length;
    }

    /// <summary>
    /// 获取当前剧情序列指定序号的主角npcid
    /// </summary>
    public string GetPlotConversationNPC(int storyID, int phase, int step)
    {
        var cfg = GetPlotConfig(storyID);
        if (phase == 1)    //info
        {
            // step indexes the chosen dialogue array directly and must be below
            // GetPlotConversationLength for the same story and phase.
            return cfg.story_beginning_fte[step].npc;
        }
        else if (phase == 2)    //complete
        {
            return cfg.story_complete_fte[step].npc;
        }
        return cfg.story_end_fte[step].npc;
    }

    /// <summary>
    /// 获取当前剧情序列指定序号的站位
    /// </summary>
    public int GetPlotConversationPosition(int storyID, int phase, int step)
    {
        var cfg = GetPlotConfig(storyID);
        if (phase == 1)    //info
        {
            return cfg.story_beginning_fte[step].position;
        }
        else if (phase == 2)    //complete
        {
            return cfg.story_complete_fte[step].position;
        }
        return cfg.story_end_fte[step].position;
    }

    /// <summary>
    /// 获取当前剧情序列指定序号的对话文本ID
    /// </summary>
    public int GetPlotConversationWord(int storyID, int phase, int step)
    {
        var cfg = GetPlotConfig(storyID);
        if (phase == 1)    //info
        {
            return cfg.story_beginning_fte[step].word;
        }
        else if (phase == 2)    //complete
        {
            return cfg.story_complete_fte[step].word;
        }
        return cfg.story_end_fte[step].word;
    }

    /// <summary>
    /// 发放玩家完成一段剧情的奖励
    /// </summary>
    public void ClaimChapterRewards(int storyID)
    {
        GDSKit.story plotConfig = GetPlotConfig(storyID);
        MailRewardToaster.MailAttachmentToasterInfo info = new MailRewardToaster.MailAttachmentToasterInfo();
        info.title = DI18n.T("toaster.claim_story_reward");
        List<DropItemVO> dropVOs = new List<DropItemVO>();
        List<string> generals = new List<string>();
        // Builds one drop entry per configured reward for the summary toaster, and records the
        // name of every reward that turns out to be a general so each gets its own gain toaster.
        for (int i = 0; i < plotConfig.story_reward.Length; i++)
        {
            GDSKit.story.composed_story_reward rw = plotConfig.story_reward[i];
            DropItemVO vo = DropItemVO.CreatDropItemVO((proto_structs.ItemType)rw.reward_type, rw.reward_name,
                rw.reward_quantity, DropItemVO.DropStyle.CountBelowIcon, true, false);
            dropVOs.Add(vo);
            if (vo.mDropType == DropItemVO.DropType.GENERAL)
                generals.Add(vo.mGeneralInfo.name);
        }
            
        
        //Toaster
        info.dropVOs = dropVOs;
        // The summary toaster is requested before the per-general toasters, so it is shown ahead
        // of them.
        App.GUIMgr.ShowToaster(info, false);

        //show general gain tips
        if (generals.Count > 0)
        {
            for (int i = 0; i < generals.Count; i++)
            {
                App.GUIMgr.ShowToaster(new GainGeneralToaster.GainGeneralToasterInfo(generals[i]), false);
            }
        }

        //注册监听剧情显示
        App.EventMgr.Register(EventId.ToasterHided, this);
    }

    /// <summary>
    /// 是否为剧情任务
    /// </summary>
    public bool IsPlotQuest(uint questID)
    {
        return plotQuestIDSet.Contains(questID);
    }

    public void OnEvent(EventId eventId, object param)
    {
        if (eventId == EventId.ToasterHided)
        {
            GDSKit.story plotConfig = GetCurrentPlotConfig();
            // With no current config or at the last story (MAX_STORY_INDEX) it returns before the
            // removal below, so the listener stays registered in those cases and no "plotShow" is
            // posted.
            if (plotConfig == null || plotConfig.story_id == MAX_STORY_INDEX)
            {
                return;
            }

            //当剧情Toaster显示完成，新剧情开始
            App.EventMgr.PostLuaEvent("plotShow", true);

            //移除监听剧情显示
            App.EventMgr.Remove(EventId.ToasterHided, this);
        }
    }
}
