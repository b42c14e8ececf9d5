/*
 * Shows the skin tickets of one SkinItem in a recycled ListView, highlights the ticket whose
 * skin_id matches the current selection, and posts the chosen ticket when confirmed. Init must run
 * before Show, because Show reloads the list through the handlers that Init installs. Rows are
 * pooled: the item handler reuses a hidden row or clones skinItemTemp, and the return handler
 * hides the row and queues it again. A row's focus toggle feeds OnSkinItemSelected, which updates
 * the selection that Confirm later sends.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine;

public class CastleSkinTicketView : GUIDialog
{
    public ListView skinListView;
    public GameObject skinItemTemp;
    public UIButton btnConfirm;
    public float ITEM_HEIGHT = 210;
    private List<SkinItemVO> skinList_ = new List<SkinItemVO>();
    private SkinItemVO selectedSkinTicket;
    /// <summary>
    /// Hidden row objects that the list view returns, reused before any new clone of skinItemTemp
    /// is made.
    /// </summary>
    private Queue<GameObject> mPool = new Queue<GameObject>();

    public void Init() {
        InitSkinListView();
    }

    private void InitSkinListView()
    {
        skinListView.getItemHandler = (int index) => {
            GameObject item = null;
            if(mPool.Count > 0)
            {
                item = mPool.Dequeue();
            } else {
                item = (GameObject)UnityEngine.Object.Instantiate(skinItemTemp);
            }
            item.SetActive(true);
            return item;
        };

        skinListView.getItemCountHandler = () => {
            return skinList_.Count;
        };

        skinListView.getItemHeightHandler = (int index) => {
            return ITEM_HEIGHT;
        };

        skinListView.updateItemDataHandler = (GameObject item, int index) => {
            SkinTicketItem skinItem = item.GetComponent<SkinTicketItem>();
            skinItem.SetData(skinList_[index]);
            // The match is by skin_id, not by reference, so selectedSkinTicket must already be set
            // by Show before any row is filled.
            skinItem.SetFocus(selectedSkinTicket.skin.skin_id == skinList_[index].skin.skin_id);
        };

        skinListView.returnItemHandler = (GameObject item, int index) => {
            item.SetActive(false);
            mPool.Enqueue(item);
        };
    }

    public void Show(SkinItem skinItem) {
        // skinList_ now refers to the same list object as skinItem.skins, so later changes to that
        // list show up on the next reload.
        skinList_ = skinItem.skins;
        selectedSkinTicket = skinItem.current;

        Utils.SetActive(this.gameObject, true);
        skinListView.ReloadData();
        skinListView.ResetPosition();
    }

    public void OnSkinItemSelected(SkinTicketItem skinItem)
    {
        if(skinItem == null || skinItem.skinTicketItemVO == null)
        {
            return;
        }

        // Only a toggle that is switched on changes the selection; switching one off keeps the
        // earlier pick.
        if(skinItem.tglFocus.value)
        {
            selectedSkinTicket = skinItem.skinTicketItemVO;
        }
    }

    public void Confirm()
    {
        // If no row was toggled, this posts the SkinItem's current ticket that Show stored.
        App.EventMgr.Post(EventId.SkinTicketSelected, selectedSkinTicket);
        CloseSelf();
    }
}
