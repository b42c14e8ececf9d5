/*
 * Feeds a recycling ListView with one row per alliance permission, in a fixed order, under a
 * header that names five alliance titles. show() hands the list its count, height, create, recycle
 * and fill callbacks, then clears and reloads it. The list calls getItem and returnItem to borrow
 * and give back rows, which are pooled in mPoll rather than destroyed. It calls updateItem to fill
 * the row for an index, reading that permission's per-title flags from AllianceProxy at fill time.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using proto_structs;

public class AlliancePurviewListView : MonoBehaviour
{
    public ListView purviewListView;
    public UILabel lblFixPurviewName;
    public UILabel [] lblTitleNameList;
    public UISprite [] sprTitleIconList;
    public AlliancePurviewListItem itemTemplate;

    /// <summary>
    /// Holds inactive rows waiting for reuse; getItem takes from here before it clones
    /// itemTemplate.
    /// </summary>
    private Queue<AlliancePurviewListItem> mPoll;
    /// <summary>
    /// Sets the display order of the permission rows. getItemCount returns its size and updateItem
    /// indexes it, so row i always shows mShowOrder[i].
    /// </summary>
    private List<AlliancePurview> mShowOrder;

    /// <summary>
    /// The order is built in the constructor, so it is ready even if show() runs before Start.
    /// </summary>
    public AlliancePurviewListView()
    {
        mPoll = new Queue<AlliancePurviewListItem>();
        List<AlliancePurview> item = new List<AlliancePurview>();
        item.Add(AlliancePurview.change_flag);
        item.Add(AlliancePurview.dismiss_alliance);
        item.Add(AlliancePurview.change_leader);
        item.Add(AlliancePurview.boss_summon);
        item.Add(AlliancePurview.distribute_boss_drop);
        item.Add(AlliancePurview.edit_inside_announcement);
        item.Add(AlliancePurview.edit_outside_announcement);
        item.Add(AlliancePurview.join_set);
        item.Add(AlliancePurview.require_level_set);
        item.Add(AlliancePurview.upgrade_alliance);
        item.Add(AlliancePurview.change_alliance_language);
        item.Add(AlliancePurview.build_territory_build);
        item.Add(AlliancePurview.remove_territory_build);
        item.Add(AlliancePurview.remove_territory_flag);
        item.Add(AlliancePurview.territory_award_cadre_rights);
        item.Add(AlliancePurview.kick_off_alliance_member);
        item.Add(AlliancePurview.upgrade_science);
        item.Add(AlliancePurview.change_rank);
        item.Add(AlliancePurview.deal_application);
        item.Add(AlliancePurview.invite_to_join);
        item.Add(AlliancePurview.mail_whole_alliance);
        item.Add(AlliancePurview.build_territory_flag);
        item.Add(AlliancePurview.quit_alliance);
        mShowOrder = item;
    }

    // Use this for initialization
    void Start()
    {
        // Header columns follow this order, with the leader first. The loop indexes
        // sprTitleIconList and lblTitleNameList alike, so each needs five entries.
        List<AllianceTitle> titles = new List<AllianceTitle>();
        titles.Add(AllianceTitle.ALLIANCE_TITLE_LEADER);
        titles.Add(AllianceTitle.ALLIANCE_TITLE_VICE_LEADER);
        titles.Add(AllianceTitle.ALLIANCE_TITLE_OFFICER);
        titles.Add(AllianceTitle.ALLIANCE_TITLE_ELITE);
        titles.Add(AllianceTitle.ALLIANCE_TITLE_MEMBER);
        Utils.Assert(lblTitleNameList.Length == titles.Count, "Title count not equal");
        for (int i = 0; i < titles.Count; i++)
        {
            sprTitleIconList [i].spriteName = AllianceProxy.getTitleIcon(titles [i]);
            lblTitleNameList [i].text = AllianceProxy.getTitle(titles [i]);
            lblTitleNameList [i].GetComponent<GUIAnchor>().SetDirty();
        }
        lblFixPurviewName.text = DI18n.T("alliance.rank_desc");
    }

    int getItemCount()
    {
        return mShowOrder.Count;
    }

    float getItemHeight(int index)
    {
        // Every row has the same fixed height of 78, whatever the index.
        return 78;
    }

    GameObject getItem(int index)
    {
        GameObject item = null;
        // Reuses a pooled row when one is waiting and otherwise clones the template. The row is
        // then activated either way, because returnItem deactivated pooled rows.
        if (mPoll.Count > 0)
        {
            item = mPoll.Dequeue().gameObject;
        }
        else
        {
            item = GameObject.Instantiate(itemTemplate.gameObject) as GameObject;
        }
        Utils.SetActive(item, true);
        return item;
    }

    void returnItem(GameObject item, int index)
    {
        Utils.SetActive(item, false);
        // The pool stores the AlliancePurviewListItem component, so every returned object must
        // carry that component.
        mPoll.Enqueue(item.GetComponent<AlliancePurviewListItem>());
    }

    void updateItem(GameObject item, int index)
    {
        AlliancePurviewListItem purviewItem = item.GetComponent<AlliancePurviewListItem>();
        AlliancePurview purview = mShowOrder [index];
        // Returns one flag per title column; AlliancePurviewListItem asserts that this count
        // matches its markers.
        bool [] titleHasPurviewList = App.ProxyMgr.AllianceProxy.getPurviewTitleData(purview);
        string purviewKey = AllianceProxy.getPurviewKey(purview);
        purviewItem.SetData(DI18n.T(purviewKey), titleHasPurviewList);
    }

    public void show()
    {
        purviewListView.getItemCountHandler = getItemCount;
        purviewListView.getItemHeightHandler = getItemHeight;
        purviewListView.getItemHandler = getItem;
        purviewListView.returnItemHandler = returnItem;
        purviewListView.updateItemDataHandler = updateItem;

        // Clearing first means the reload starts from an empty list and uses the handlers just
        // assigned.
        purviewListView.Clear();
        purviewListView.ReloadData();
    }
}
