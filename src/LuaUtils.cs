using System.Collections.Generic;
using proto_structs;
using UnityEngine;

/// <summary>
/// Helpers the Lua layer needs from C#. A destroyed Unity object stays a live value in Lua, so Lua
/// asks IsNull before it touches an object it kept.
/// </summary>
public class LuaUtils
{
    public static bool IsNull(UnityEngine.Object obj)
    {
        return obj == null;
    }

    /// <summary>
    /// The game level screen's challenge: opens the squad info dialog on the level to play next,
    /// with its team, as PVESquadInfoMediator takes a game level.
    /// </summary>
    public static void OpenGameLevelSquadInfo()
    {
        int level = App.ProxyMgr.GameLevelProxy.GetCurrectMissionLevel();
        bool isNPC;
        proto_structs.MarchTeam team = App.ProxyMgr.GameLevelProxy.GetChallengeTeam(level, out isNPC);
        App.GUIMgr.OpenDialog(GUIDialogId.PVESquadInfo, new object[] { SquadInfoType.GameLevel, team, level, isNPC });
    }

    /// <summary>
    /// The component of the type named on a layout's child (a label, an input), by its class name.
    /// </summary>
    public static Component GetComponent(GameObject go, string typeName)
    {
        foreach (Component component in go.GetComponents<Component>())
        {
            if (component.GetType().Name == typeName)
            {
                return component;
            }
        }
        return null;
    }

    /// <summary>
    /// The listed tournaments running or to come, as the event centre counts them: id and
    /// template (the locale key part) of each.
    /// </summary>
    public static string[][] GetTournaments()
    {
        List<string[]> list = new List<string[]>();
        foreach (TournamentInfo info in App.ProxyMgr.TournamentProxy.Tournaments.Values)
        {
            TournamentStage stage = info.GetStage();
            if (stage == TournamentStage.RUNNING || stage == TournamentStage.NOT_START)
            {
                list.Add(new string[] { info.id, info.templateId });
            }
        }
        return list.ToArray();
    }

    /// <summary>
    /// Shows the tournament beside the daily activity: the tournament view opened on it, or, open
    /// already, told to show it.
    /// </summary>
    public static void ShowTournament(string id)
    {
        if (App.GUIMgr.GetDialog(GUIDialogId.TournamentView) != null)
        {
            App.EventMgr.Post(EventId.UpdateTournamentView, id);
            return;
        }
        App.GUIMgr.OpenDialog(GUIDialogId.TournamentView, new Tupple<bool, string>(true, id));
    }

    /// <summary>
    /// The daily activity screen's numbers: the activity score, the kingdom quests' stars, the
    /// kingdom quests taken and how many may be.
    /// </summary>
    public static int[] GetDailyActivity()
    {
        DailyKingdomQuestProxy kingdom = App.ProxyMgr.DailyKingdomQuestProxy;
        return new int[] { DailyActivityData.GetInstance().CurrentScore, kingdom.GetKingdomQuestAcquireStar(),
            kingdom.GetKingdomQuestAcceptedCount(), kingdom.GetKingdomQuestMaxAcceptedCount() };
    }

    public static void RequestDailyActivity()
    {
        App.ProxyMgr.DailyActivityProxy.RequestActivityQuestList();
    }

    /// <summary>
    /// The daily activity's quests as the server last listed them: name, times done, times it
    /// counts and claim state (ClaimButtonStatus), each as text.
    /// </summary>
    public static string[][] GetActivityQuests()
    {
        List<string[]> list = new List<string[]>();
        foreach (ActivityQuest quest in App.ProxyMgr.DailyActivityProxy.allquests)
        {
            list.Add(new string[] { quest.name, quest.count.ToString(), GDSKit.dailyactivity_quest.GetInstance(quest.name).dailyactivity_maxcount.ToString(),
                ((int)quest.claimState).ToString() });
        }
        return list.ToArray();
    }

    /// <summary>
    /// The kingdom quests as the server last listed them: id, position, status
    /// (DailyKingdomQuestStatus), progress and target, each as text.
    /// </summary>
    public static string[][] GetKingdomQuests()
    {
        List<string[]> list = new List<string[]>();
        RpDailyKingdomQuests info = App.ProxyMgr.DailyKingdomQuestProxy.questInfo;
        foreach (DailyKingdomQuest quest in info != null ? info.quests : new List<DailyKingdomQuest>())
        {
            list.Add(new string[] { quest.questId, quest.position.ToString(), ((int)quest.status).ToString(), quest.curProcess.ToString(), quest.maxProcess.ToString() });
        }
        return list.ToArray();
    }

    /// <summary>
    /// The kingdom quests' star boxes: name, the stars it needs and its state
    /// (DailyKingdomQuestProxy.RewardState), each as text.
    /// </summary>
    public static string[][] GetKingdomStars()
    {
        List<string[]> list = new List<string[]>();
        foreach (GDSKit.daily_quest_stars box in App.ProxyMgr.DailyKingdomQuestProxy.GetAllRewardInfo())
        {
            list.Add(new string[] { box.quest_stars_name, box.quest_stars.ToString(), ((int)App.ProxyMgr.DailyKingdomQuestProxy.GetRewardState(box.quest_stars_name)).ToString() });
        }
        return list.ToArray();
    }

    /// <summary>
    /// The kingdom quests still offered drawn anew, free while a free refresh is left, else paid;
    /// with none offered the proxy says there is nothing to refresh.
    /// </summary>
    public static void RefreshKingdomQuests()
    {
        DailyKingdomQuestProxy kingdom = App.ProxyMgr.DailyKingdomQuestProxy;
        if (kingdom.KingdomQuestCanRefresh())
        {
            kingdom.RefreshDailyKingdomQuest(kingdom.GetKingdomFreeRefreshTimes() > 0
                ? DailyKingdomQuestRefreshType.DAILY_KINGDOM_QUEST_REFRESH_TYPE_FREE : DailyKingdomQuestRefreshType.DAILY_KINGDOM_QUEST_REFRESH_TYPE_NORMAL);
        }
    }

    /// <summary>
    /// The event centre's border fortress: the camp war hall, with its flag as the fortress war
    /// keeps it.
    /// </summary>
    public static void OpenCampWar()
    {
        App.GUIMgr.OpenDialog(GUIDialogId.CampWar, App.ProxyMgr.BorderFortressProxy.ifFlagShow);
    }

    /// <summary>
    /// Tells the fortune wheel's menu and the event centre whether the wheel runs, its name and
    /// whether a free turn is left.
    /// </summary>
    public static void PostFortuneWheelData(bool open, string name, bool canFree)
    {
        App.EventMgr.Post(EventId.FortuneWheelDataUpdate, new Tupple<bool, string, bool>(open, name, canFree));
    }

    /// <summary>
    /// The current story chapter, the quests of it done and its quest count; null past the last.
    /// </summary>
    public static int[] GetPlot()
    {
        GDSKit.story config = App.ProxyMgr.PlotProxy.GetCurrentPlotConfig();
        if (config == null)
        {
            return null;
        }
        return new int[] { config.story_id, App.ProxyMgr.PlotProxy.GetCurrentCompletedMissionCount(config.story_id), config.quest_id.Count };
    }

    /// <summary>
    /// The chapter's quests, each its name and progress: an open quest's as it stands, a done
    /// one's at its target.
    /// </summary>
    public static string[][] GetPlotQuests(int storyId)
    {
        List<string[]> list = new List<string[]>();
        foreach (int id in App.ProxyMgr.PlotProxy.GetPlotConfig(storyId).quest_id)
        {
            Quest quest = App.ProxyMgr.QuestProxy.GetOpenQuest((uint)id) ?? App.ProxyMgr.QuestProxy.GetQuest((uint)id);
            list.Add(new string[] { QuestHelper.GetQuestNameByID(id), quest.progress });
        }
        return list.ToArray();
    }

    /// <summary>
    /// Plays a phase of a chapter's conversation (1 its opening, 2 its completion), which posts
    /// plotConversationEnd as it ends.
    /// </summary>
    public static void StartPlotConversation(int storyId, int phase)
    {
        App.ProxyMgr.PlotProxy.currentPlotStoryID = storyId;
        App.ProxyMgr.PlotProxy.currentPlotPhase = phase;
        FTETriggerCondition.StartTriggerFTEWithoutCheck(TriggerFTE.PlotConversation);
    }

    public static void ClaimPlotRewards(int storyId)
    {
        App.ProxyMgr.PlotProxy.ClaimChapterRewards(storyId);
    }

    public static CapitalWarProxy GetCapitalWarProxy()
    {
        return App.ProxyMgr.CapitalWarProxy;
    }

    /// <summary>
    /// The time left until a server time (seconds), as the screens count down; none once past.
    /// </summary>
    public static string TimeLeft(long at)
    {
        return TimeFormatter.FormatH2M2S2Trim((int)System.Math.Max(0, at - App.ProxyMgr.ApplicationProxy.CurrentServerTime));
    }
}
