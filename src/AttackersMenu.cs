/*
 * Chrome menu that warns of marches headed for the player and can unfold a list of them. SetData
 * rebuilds an ordered march list and the count label from a dictionary. The list is pushed to
 * marchList right away only while unfolded; otherwise FoldCo pushes it on the next unfold. FoldCo
 * switches between folded and unfolded with an alpha fade, and Close folds an unfolded list while
 * the base close runs.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;


public class AttackersMenu : ChromeIconsMenu
{
    public AttackersMarchList marchList;
    public GameObject marchesContent;
    public GameObject menuContent;
    public UILabel lblMarchCount;
    public GameObject attackEffect;
    public int effectOffset = 20;
    /// <summary>
    /// Set while FoldCo's fade is running, so overlapping FoldCo calls and fold clicks return at
    /// once.
    /// </summary>
    private bool _folding = false;

    public Action onUnfoldHdl;

    public override void InitMenu(Chrome chrome)
    {
        base.InitMenu(chrome);
        menuContent.SetActive(false);
        attackEffect.SetActive(false);

        // The ListView callbacks must be in place before any SetData reaches the list.
        marchList.Init();
    }

    public override IEnumerator Open(params object[] args)
    {
        menuContent.SetActive(true);
        attackEffect.SetActive(true);
        yield return base.Open(args);
    }

    public override IEnumerator Close()
    {
        menuContent.SetActive(false);
        attackEffect.SetActive(false);

        // An unfolded list fades out at the same time as the base close animation.
        if (!Folded)
        {
            MultiTask closeTask = new MultiTask();
            closeTask.AddSubTask(base.Close());
            closeTask.AddSubTask(FoldCo());

            yield return closeTask.Exec();
        }
        else
        {
            yield return base.Close();
        }
    }

    public float foldDuration = 0.3f;
    /// <summary>
    /// Starts folded and flips only at the end of a FoldCo that runs to completion.
    /// </summary>
    private bool _folded = true;
    public bool Folded { get { return _folded; } }

    public bool Folding { get { return _folding; } }

    public IEnumerator FoldCo()
    {
        if (_folding) yield break;

        _folding = true;

        if (_folded)
        {
            // Unfolding calls onUnfoldHdl with no null check, so it must be assigned before the
            // first unfold.
            onUnfoldHdl();
        }
        //-----动画部分------
        UIPanel pnl = marchesContent.GetComponent<UIPanel>();

        // Going from folded to unfolded fades 0 to 1, and going from unfolded to folded fades 1 to
        // 0.
        float beginAlpha = _folded ? 0f : 1f;
        float endAlpha = _folded ? 1f : 0f;
        var foldAnim = new UIPanelAlphaAnimation(pnl, beginAlpha, endAlpha, foldDuration);

        if (_folded)
        {
            // Content is turned on and filled before it fades in, and turned off only after it
            // fades out, so it stays visible for the whole fade.
            marchesContent.SetActive(true);

            marchList.SetData(_attackerMarches);
        }

        yield return foldAnim.DoAnimation();

        if (!_folded)
        {
            this.marchesContent.SetActive(false);

        }

        _folded = !_folded;
        _folding = false;
    }

    public void OnFoldClick()
    {
        if (_folding) return;
        App.TaskMgr.Exec(FoldCo());
    }

    private List<proto_structs.MarchInfo> _attackerMarches = new List<proto_structs.MarchInfo>();
    
    /// <summary>
    /// Orders the list by status: battling first, then waiting by ascending battleOrder, then
    /// marching by soonest end, then mass-waiting by soonest end. Marches with any other status are
    /// dropped, and in both timed groups entries without jobParams sort last.
    /// </summary>
    public void SetData(Dictionary<string, MarchVO> attackerMarches)
    {
        _attackerMarches.Clear();
        
        //战斗中的
        foreach (var kvp in attackerMarches)
        {
            if (kvp.Value.MarchInfo.marchStatus == proto_structs.MarchStatus.MARCH_STATUS_BATTLE)
            {
                _attackerMarches.Add(kvp.Value.MarchInfo);
            }
        }
        
        
        //等待中的排序
        var waittingList = new List<proto_structs.MarchInfo>();
        foreach (var kvp in attackerMarches)
        {
            if (kvp.Value.MarchInfo.marchStatus == proto_structs.MarchStatus.MARCH_STATUS_WAITING)
            {
                waittingList.Add(kvp.Value.MarchInfo);
            }
        }
        waittingList.Sort((m1, m2)=> 
        {
            return m1.battleOrder.CompareTo(m2.battleOrder);
        });
        _attackerMarches.AddRange(waittingList);


        //行军中的排序
        waittingList.Clear();
        foreach (var kvp in attackerMarches)
        {
            if (kvp.Value.MarchInfo.marchStatus == proto_structs.MarchStatus.MARCH_STATUS_MARCHING)
            {
                // Marching entries from the player's own alliance are left out of both the list
                // and the count.
                if(App.ProxyMgr.AllianceProxy.IsSameAlliance(kvp.Value.MarchInfo.playerInfo.rpPlayerInfo.allianceId)) continue;
                waittingList.Add(kvp.Value.MarchInfo);
            }
        }
        waittingList.Sort((m1, m2) =>
        {
            if (m1.jobParams != null && m2.jobParams != null)
            {
                // The same server time is subtracted on both sides, so the order matches endAt
                // alone; for example, endAt 500 and 300 put 300 first.
                return (m1.jobParams.endAt - App.ProxyMgr.ApplicationProxy.CurrentServerTime).CompareTo((m2.jobParams.endAt - App.ProxyMgr.ApplicationProxy.CurrentServerTime));
            }
            else if (m1.jobParams == null)
            {
                return 1;
            }
            else if (m2.jobParams == null)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        });
        _attackerMarches.AddRange(waittingList);


        //集结中的
        waittingList.Clear();
        foreach (var kvp in attackerMarches)
        {
            if (kvp.Value.MarchInfo.marchStatus == proto_structs.MarchStatus.MARCH_STATUS_WAIT_MASS)
            {
                waittingList.Add(kvp.Value.MarchInfo);
            }
        }
        waittingList.Sort((m1, m2) =>
        {
            if (m1.jobParams != null && m2.jobParams != null)
            {
                return (m1.jobParams.endAt - App.ProxyMgr.ApplicationProxy.CurrentServerTime).CompareTo((m2.jobParams.endAt - App.ProxyMgr.ApplicationProxy.CurrentServerTime));
            }
            else if (m1.jobParams == null)
            {
                return 1;
            }
            else if (m2.jobParams == null)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        });
        _attackerMarches.AddRange(waittingList);

        waittingList.Clear();

        // The count covers only the kept marches, not every entry in the input dictionary.
        lblMarchCount.text = _attackerMarches.Count.ToString();
        RefreshUI();
    }

    private void RefreshUI()
    {
        if (!_folded)
        {
            marchList.SetData(_attackerMarches);
        }
    }
}
