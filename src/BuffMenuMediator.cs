/*
 * Feeds the buff menu from the buff data proxy. On open it filters, sorts and trims the visible
 * buffs to a fixed icon limit and hides the menu when none remain. On each heartbeat it asks the
 * view to update the blink state with the configured threshold.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GDSKit;

public class BuffMenuMediator : Mediator<BuffMenu>
{
    /// <summary>
    /// Maximum number of buff icons handed to the view.
    /// </summary>
    static int BUFF_ICON_LIMIT = 6;

    private List<buff_classify> mBuffList = new List<buff_classify> ();
    private List<buff_classify> mBlinkingList = new List<buff_classify> ();
    /// <summary>
    /// Fraction of a buff's lifetime left at which its icon starts blinking. The
    /// mini_icon_will_finish parameter replaces it when present.
    /// </summary>
    private double mBlinkingPercent = 0.1;

    public override void OnRegister ()
    {
        base.OnRegister ();

        AddListener (EventId.HeartBeat, OnHeartbeat);
    }

    public override void OnOpen (object param)
    {
        base.OnOpen (param);

        UpdateMenu (App.ProxyMgr.BuffDataProxy.GetVisibleBuffList ());

        if (parameter.HasInstance ("mini_icon_will_finish")) {
            mBlinkingPercent = System.Convert.ToDouble (parameter.GetInstance ("mini_icon_will_finish").parameter_value);
        }
    }

    /// <summary>
    /// The passed list is changed in place by filtering, sorting and trimming. Example: with nine
    /// buffs that have icons, RemoveRange(6, 3) keeps the first six after sorting.
    /// </summary>
    public void UpdateMenu (List<buff_classify> buffList)
    {
        mBuffList.Clear ();

        // 设置菜单
        if (buffList == null || buffList.Count == 0) {
            View.SetShow (false);
        } else {
            AdjustBuffList (buffList);

            if (buffList.Count > BUFF_ICON_LIMIT) {
                buffList.RemoveRange (BUFF_ICON_LIMIT, buffList.Count - BUFF_ICON_LIMIT);
            }

            mBuffList.AddRange (buffList);

            View.SetShow (true);
            View.SetData (mBuffList);
        }
    }

    // 过滤显示的buff_icon
    // 按时间（时效）排序
    private void AdjustBuffList (List<buff_classify> buffList)
    {
        long beginAt;
        long endAt;
        int type = 0;
        // Drops buffs whose show_icon is "0" or empty, matching the icon rule in BuffMenuItem.
        buffList.RemoveAll (delegate (GDSKit.buff_classify b) {
            App.ProxyMgr.BuffDataProxy.AnalyseBuffClassify (b, out type, out beginAt, out endAt);
            return string.Equals (b.show_icon, "0") || string.IsNullOrEmpty (b.show_icon);
        });

        // Orders buffs by ascending beginAt taken from AnalyseBuffClassify.
        buffList.Sort (delegate(GDSKit.buff_classify b1, GDSKit.buff_classify b2) {
            long beginAt1;
            long beginAt2;
            App.ProxyMgr.BuffDataProxy.AnalyseBuffClassify (b1, out type, out beginAt1, out endAt);
            App.ProxyMgr.BuffDataProxy.AnalyseBuffClassify (b2, out type, out beginAt2, out endAt);
            return (int)(beginAt1 - beginAt2);
        });
    }

    // 心跳到来
    public void OnHeartbeat (object param)
    {
        View.CountDown (mBlinkingPercent);
    }
}
