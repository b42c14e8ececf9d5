/*
 * Dialog that pages through the current offer list, one GiftOfferItem per page inside a
 * MenuDragView, with a row of toggle sprites marking which offer is shown. Init builds the toggles
 * and wires the drag view's delegates before creating its pages. Arrow buttons and swipes start a
 * page move, and only when that move's tween finishes does the drag view call back to shift
 * chose_index and recolour the toggles. UpdateOfferList rebuilds both when the offer list changes
 * and closes the dialog when the list is empty.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using proto_structs;

public class GiftPackageOfferDialog : GUIDialog
{
    public GiftOfferItem gift_offer_item_template;
    public Color toggle_select_color;
    public Color toggle_normal_color;
    public UISprite toggle_template;
    public GameObject toggle_anchor;
    public MenuDragView drag_view;
    /// <summary>
    /// Index into offer_list of the centre page, which is also the toggle tinted with
    /// toggle_select_color.
    /// </summary>
    private int chose_index = 0;
    private List<UISprite> toggle_list = new List<UISprite>();
    private List<Offer> offer_list;
    /// <summary>
    /// Horizontal spacing of the toggles, in local units.
    /// </summary>
    private int toggle_interval = 70;

    public void Init(int index)
    {
        Utils.SetActive(gift_offer_item_template.gameObject, false);
        offer_list = App.ProxyMgr.PaymentProxy.get_offer_list;
        // Centres the row on the anchor: with 3 offers the start is -70 and the toggles sit at
        // -70, 0 and 70. Integer division makes 4 offers start at -140.
        Vector3 first_position = new Vector3(-toggle_interval * (offer_list.Count / 2), 0, 0);
        for (int i = 0; i < offer_list.Count; i++)
        {
            UISprite toggle_inst = GameObject.Instantiate(toggle_template) as UISprite;
            Utils.AddChildAndReset(toggle_anchor, toggle_inst.gameObject,true);
            toggle_inst.transform.localPosition = first_position + new Vector3(i * toggle_interval, 0, 0);
            Utils.SetActive(toggle_inst.gameObject, true);
            toggle_inst.color = toggle_normal_color;
            toggle_list.Add(toggle_inst);
        }
        // An index past the end falls back to the first offer.
        chose_index = index >= offer_list.Count ? 0 : index;
        // The delegates must be in place before CreatePages, which calls the count, interval and
        // update handlers while laying out the pages.
        InitDragView();
        drag_view.CreatePages(chose_index);
        SetChoseIndex(chose_index);
    }

    /// <summary>
    /// The left arrow moves the pages to the right, bringing the previous offer into the centre;
    /// ToggleChangeLeftAction runs when the tween ends.
    /// </summary>
    public void OnLeftButtonClick()
    {
        drag_view.DragToRightAction();
    }

    private void ToggleChangeLeftAction()
    {
        // Wraps backwards: from 0 with 4 offers it goes to 3.
        int next_index = chose_index - 1 < 0 ? offer_list.Count - 1 : chose_index - 1;
        SetChoseIndex(next_index);
    }

    public void OnRightButtonClick()
    {
        drag_view.DragToLeftAction();
    }

    private void ToggleChangeRightAction()
    {
        // Wraps forwards: from 3 with 4 offers it goes to 0.
        int next_index = chose_index + 1 >= offer_list.Count ? 0 : chose_index + 1;
        SetChoseIndex(next_index);
    }

    private void SetChoseIndex(int index)
    {
        // The previous toggle is reset before chose_index is overwritten, so only one toggle stays
        // highlighted.
        toggle_list[chose_index].color = toggle_normal_color;
        chose_index = index;
        toggle_list[index].color = toggle_select_color;
        Utils.SetActive(drag_view.GetCenterItemComponent<GiftOfferItem>().grid_view.gameObject, false);
        Utils.SetActive(drag_view.GetCenterItemComponent<GiftOfferItem>().grid_view.gameObject, true);

    }

    public void UpdateOfferList(object obj)
    {
        offer_list = App.ProxyMgr.PaymentProxy.get_offer_list;

        //如果没有礼包了 直接关掉dialog
        if (offer_list.Count == 0)
        {
            CloseSelf();
            return;
        }

        Vector3 first_position = new Vector3(-toggle_interval * (offer_list.Count / 2), 0, 0);

        //更新toggle
        for (int i = 0; i < offer_list.Count; i++)
        {
            // Existing toggles are reused and repositioned for the new count; new ones are created
            // only when the list has grown past them.
            if (toggle_list.Count <= i)
            {
                UISprite toggle_inst = GameObject.Instantiate(toggle_template) as UISprite;
                Utils.AddChildAndReset(toggle_anchor, toggle_inst.gameObject,true);
                toggle_inst.transform.localPosition = first_position + new Vector3(i * toggle_interval, 0, 0);
                Utils.SetActive(toggle_inst.gameObject, true);
                toggle_inst.color = toggle_normal_color;
                toggle_list.Add(toggle_inst);
            }
            else
            {
                toggle_list[i].transform.localPosition = first_position + new Vector3(i * toggle_interval, 0, 0);
                toggle_list[i].color = toggle_normal_color;
                Utils.SetActive(toggle_list[i].gameObject, true);
            }
        }

        // Surplus toggles are hidden from the end rather than destroyed: for example, 5 toggles
        // and 3 offers hide indices 4 and 3.
        if (toggle_list.Count > offer_list.Count)
        {
            for (int j = 0; j < toggle_list.Count - offer_list.Count; j++)
            {
                Utils.SetActive(toggle_list[toggle_list.Count - j - 1].gameObject, false);
            }
        }

        // If the current offer no longer exists, the view returns to the first one; CreatePages
        // reuses its three pages and reloads their data.
        drag_view.CreatePages(chose_index >= offer_list.Count ? 0 : chose_index);
        SetChoseIndex(chose_index >= offer_list.Count ? 0 : chose_index);
    }

    private void InitDragView()
    {
        // Dragging left brings the next offer in, so it advances the toggle; dragging right goes
        // back.
        drag_view.DragToLeftHandler = ToggleChangeRightAction;
        drag_view.DragToRightHandler = ToggleChangeLeftAction;
        drag_view.update_object_handler = (item, index) =>
        {
            GiftOfferItem gift_item = item.GetComponent<GiftOfferItem>();
            gift_item.SetData(offer_list[index]);
        };
        drag_view.get_list_count_handler = () =>
        {
            return offer_list.Count;
        };
        // Pages are placed 1800 local units apart.
        drag_view.get_item_interval_handler = () =>
        {
            return 1800;
        };
    }
}
