/*
 * On open, the view gets one flag per toggle with only the first one on. Refresh runs on open, on
 * a toggle swap and on every illustration update event. It rebuilds both lists from every row of
 * the general and bonus tables, marks each row with its collection state, and passes the collected
 * count and totals to the view.
 */
using System.Collections.Generic;
using GDSKit;

/// <summary>
/// The illustration book: every general, collected or not (a tap clears its new mark and shows its
/// details), the collection bonuses by quality with their progress, and how many are collected.
/// </summary>
public class IllustrationMediator : Mediator<IllustrationView>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        List<bool> flags = View.toggles.ConvertAll(t => false);
        if (flags.Count > 0)
        {
            flags[0] = true;
        }
        View.Init(flags);
        View.hdlToggleSwapped = Refresh;
        AddListener(EventId.GeneralIllustrationUpdated, param1 => Refresh());
        Refresh();
    }

    void Refresh()
    {
        IllustrationProxy proxy = App.ProxyMgr.IllustrationProxy;
        var generals = new List<IllustrationView.IllustrationGeneralInfo>();
        // The always-true filter takes every row, in the table's enumeration order.
        foreach (general_stats gds in general_stats.Find(g => true))
        {
            var info = new IllustrationView.IllustrationGeneralInfo();
            info.gds = gds;
            info.isUnlocked = proxy.IsInCollection(gds.general_name);
            info.isNew = proxy.IsNewCollection(gds.general_name);
            info.callback = () =>
            {
                // The new mark is cleared before the detail dialog opens.
                proxy.AbandonNewFlag(gds.general_name);
                App.GUIMgr.OpenDialog(GUIDialogId.GeneralDetail, GeneralProxy.CreateOriginalGeneral(gds.general_name));
            };
            generals.Add(info);
        }
        var bonuses = new List<IllustrationView.IllustrationBonusInfo>();
        foreach (general_illustrations gds in general_illustrations.Find(b => true))
        {
            var info = new IllustrationView.IllustrationBonusInfo();
            info.gds = gds;
            info.demand = gds.need_general_count;
            info.progress = proxy.GetCollectionNumberByQuality(gds.need_general_quality);
            // A bonus counts as unlocked once progress reaches demand: one that needs 5 unlocks
            // when 5 are collected.
            info.isUnlocked = info.progress >= info.demand;
            info.isNew = proxy.IsNewBonusCollection(gds.general_collection_effect_name);
            bonuses.Add(info);
        }
        int collected = generals.FindAll(g => g.isUnlocked).Count;
        View.SetData(collected, generals.Count, bonuses, generals);
    }
}
