/*
 * Builds the event menu's channel items and keeps one highlighted. Init, Open and Close are
 * coroutines that finish on their first step, and like any iterator method they do nothing until
 * the caller runs them. A click on an item highlights its channel. HideTemporally and
 * ResumeFromHide hide the bar and then restore the active state it had before.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The channel bar over the event menu: one EventMenuItem a channel, built from the menu's item
/// infos when a view attaches; the item of the shown channel is highlighted.
/// </summary>
public class EventMenuSwitch : MonoBehaviour
{
    public EventMenuClick eventMenu;
    public UIGrid grid;

    private List<EventMenuItem> _items = new List<EventMenuItem>();

    // The guides' triggers on the channel items (FTETriggerDefine.EventMenu*).
    static readonly Dictionary<EventMenuMediator.EventMenuChannel, string> kChannelTriggers = new Dictionary<EventMenuMediator.EventMenuChannel, string>()
    {
        { EventMenuMediator.EventMenuChannel.Quest, FTETriggerDefine.EventMenuQuest },
        { EventMenuMediator.EventMenuChannel.General, FTETriggerDefine.EventMenuGeneral },
        { EventMenuMediator.EventMenuChannel.Alliance, FTETriggerDefine.EventMenuAlliance },
        { EventMenuMediator.EventMenuChannel.Research, FTETriggerDefine.EventMenuResearch },
        { EventMenuMediator.EventMenuChannel.Item, FTETriggerDefine.EventMenuItem },
        { EventMenuMediator.EventMenuChannel.TroopTraining, FTETriggerDefine.EventMenuTroopTranning },
        { EventMenuMediator.EventMenuChannel.RankList, FTETriggerDefine.EventMenuRankList },
    };
    private bool _activeBeforeHide = true;

    public IEnumerator Init(List<EventMenuClick.EventMenuItemInfo> infos)
    {
        // A rebuild destroys the old items first, so repeated Init calls do not duplicate them.
        foreach (EventMenuItem item in _items)
        {
            NGUITools.Destroy(item.gameObject);
        }
        _items.Clear();
        GameObject template = App.ResMgr.LoadSync<GameObject>("EventMenuItem");
        foreach (EventMenuClick.EventMenuItemInfo info in infos)
        {
            EventMenuItem item = NGUITools.AddChild(grid.gameObject, template).GetComponent<EventMenuItem>();
            item.eventMenu = eventMenu;
            item.SetData(info);
            item.notifyEventMenuClicked = OnItemClicked;
            item.SetHighlight(info.highlighted);
            string trigger;
            // Only channels listed in the table get a guide trigger; other channels are built
            // without one.
            if (kChannelTriggers.TryGetValue(info.channel, out trigger))
            {
                FTEMask.AddTrigger(trigger, item.gameObject);
            }
            _items.Add(item);
        }
        // Items are added as children first, and then the grid lays them all out in one pass.
        grid.Reposition();
        yield break;
    }

    public IEnumerator Open()
    {
        gameObject.SetActive(true);
        yield break;
    }

    public IEnumerator Close()
    {
        gameObject.SetActive(false);
        yield break;
    }

    public void HideTemporally()
    {
        // A second hide before a resume records false, so the bar stays hidden after the resume.
        _activeBeforeHide = gameObject.activeSelf;
        gameObject.SetActive(false);
    }

    public void ResumeFromHide()
    {
        gameObject.SetActive(_activeBeforeHide);
    }

    public void HightItemByChannel(EventMenuMediator.EventMenuChannel channel)
    {
        foreach (EventMenuItem item in _items)
        {
            // Every item of that channel is highlighted and all others are not, so a channel with
            // no item clears all highlights.
            item.SetHighlight(item.menuInfo.channel == channel);
        }
    }

    void OnItemClicked(EventMenuItem item)
    {
        HightItemByChannel(item.menuInfo.channel);
    }
}
