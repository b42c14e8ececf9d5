/*
 * View for the trigger-tips chrome icon. It turns its button click and the unfold list's item
 * clicks into calls on two delegates that its owner assigns. It also exposes setters that show or
 * hide the new-message marker and the list, and passes list data and heartbeats on to the unfold
 * view. InitMenu wires the button and list, so clicks are only forwarded after it runs.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class TriggerTipsMenu : ChromeIconsMenu
{
    public GameObject content;
    public GameObject newMsgTips;
    public UIButton button;
    public TriggerTipsUnfoldView unfoldView;
    public System.Action hdlOnTipButtonClicked;
    public System.Action<TriggerTipsMenuControl.UnfoldViewType> hdlOnUnfoldViewClicked;

    public override void InitMenu(Chrome chrome)
    {
        base.InitMenu(chrome);
        unfoldView.Init();
        EventDelegate.Add(button.onClick, OnTipButtonClicked);
        unfoldView.hdlOnClicked += OnUnfoldViewClicked;
    }

    public void UpdateUnfoldViewInfo(List<TriggerTipsMenuControl.UnfoldViewInfo> unfoldInfos)
    {
        unfoldView.SetData(unfoldInfos);
    }

    public void HeartBeat()
    {
        unfoldView.HeartBeat();
    }
    
    public void SetNewMsgTips(bool isShow)
    {
        Utils.SetActive(newMsgTips, isShow);
    }

    public void SetUnfoldViewStatus(bool isShow)
    {
        Utils.SetActive(unfoldView.gameObject, isShow);
    }

    /// <summary>
    /// The handler may be unassigned, in which case the click is dropped.
    /// </summary>
    protected void OnTipButtonClicked()
    {
        if (hdlOnTipButtonClicked != null)
        {
            hdlOnTipButtonClicked();
        }
    }

    protected void OnUnfoldViewClicked(TriggerTipsMenuControl.UnfoldViewType type)
    {
        if (hdlOnUnfoldViewClicked != null)
        {
            hdlOnUnfoldViewClicked(type);
        }
    }

}
