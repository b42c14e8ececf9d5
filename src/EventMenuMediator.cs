using System.Collections.Generic;

/// <summary>
/// Fills the event menu's channel bar and shows the view of the channel picked (with its id and a
/// parameter, as OpenEventMenu's callers give a view; the general view reads a third as its
/// tutorial), either on the bar
/// or by MainChrome.OpenEventMenu while the menu is open (the EventMenuSwitch event).
/// </summary>
public class EventMenuMediator : Mediator<EventMenuClick>
{
    public enum EventMenuChannel
    {
        Quest,
        General,
        Alliance,
        Research,
        Illustration,
        CampLeaderShip,
        Item,
        TroopTraining,
        RankList,
    }

    static readonly Dictionary<EventMenuChannel, GUIViewId> kChannelViews = new Dictionary<EventMenuChannel, GUIViewId>()
    {
        { EventMenuChannel.Quest, GUIViewId.QuestView },
        { EventMenuChannel.General, GUIViewId.GeneralView },
        { EventMenuChannel.Alliance, GUIViewId.AllianceView },
        { EventMenuChannel.Research, GUIViewId.ResearchView },
        { EventMenuChannel.Illustration, GUIViewId.IllustrationView },
        { EventMenuChannel.CampLeaderShip, GUIViewId.CampLeadershipView },
        { EventMenuChannel.Item, GUIViewId.ItemShopView },
        { EventMenuChannel.TroopTraining, GUIViewId.TroopTrainingView },
        { EventMenuChannel.RankList, GUIViewId.RankListView },
    };

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        View.getInfosHandler = GetMenuInfos;
        AddListener(EventId.EventMenuSwitch, OnEventMenuSwitch);
    }

    List<EventMenuClick.EventMenuItemInfo> GetMenuInfos()
    {
        List<EventMenuClick.EventMenuItemInfo> infos = new List<EventMenuClick.EventMenuItemInfo>();
        foreach (var li in kChannelViews)
        {
            string name = li.Key.ToString().ToLower();
            var info = new EventMenuClick.EventMenuItemInfo(DI18n.T("eventmenu." + name), "icon_eventmenu_" + name, null, li.Key, OnChannelClicked);
            info.highlighted = View.subViewID == li.Value;
            infos.Add(info);
        }
        return infos;
    }

    void OnChannelClicked(object para)
    {
        EventMenuChannel channel = (EventMenuChannel)para;
        if (View.subViewID == kChannelViews[channel] || View.ActivingDeactiving)
        {
            return;
        }
        // The rank lists open from the level the parameter table gives, as MainChrome.OpenEventMenu has it.
        if (channel == EventMenuChannel.RankList && !App.ProxyMgr.RankListProxy.IsFuncUnlocked)
        {
            App.ProxyMgr.RankListProxy.ShowUnlockedToaster();
            return;
        }
        // The camp leadership reads its parameter as the information's sub view to show: none from the bar.
        object param = channel == EventMenuChannel.CampLeaderShip ? (object)(int)CampLeaderElectView.SubViewType.none : null;
        View.SwitchView(kChannelViews[channel], true, kChannelViews[channel], param);
    }

    void OnEventMenuSwitch(object param)
    {
        var data = (Tupple<EventMenuChannel, object>)param;
        View.SwitchView(kChannelViews[data.Item1], true, kChannelViews[data.Item1], data.Item2);
    }
}
