/*
 * Init wires every button to the mediator's Callback* handlers, and ShowPanel keeps exactly one
 * tab panel active. The Set*Data methods fill each grid with one row per record. Cooldown labels
 * are drawn from ArenaProxy, whose RefreshCD this dialog itself lowers in HeartBeat. The callbacks
 * are invoked without null checks, so the mediator has to set them before any button is clicked.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using proto_structs;

/// <summary>
/// The arena: three tabs. Arena shows the player's rank, score, fights left and cooldown with the
/// opponents to challenge; Rank the ranking around the player; History the past fights with
/// replay and share. The buttons call the Callback* handlers the mediator sets.
/// </summary>
public class ArenaDialog : GUIDialog
{
    public UIToggle toggleArena;
    public UIToggle toggleRank;
    public UIToggle toggleHistory;
    public GameObject arenaPanel;
    public GameObject rankPanel;
    public GameObject historyPanel;

    public UILabel lblRank;
    public UILabel lblScore;
    public UILabel lblRemainTimes;
    public UILabel lblChallengeCD;
    public UILabel lblRefreshCD;
    public GameObject objNotify;
    public UIGrid opponentGrid;
    public UIButton btnBuyTimes;
    public UIButton btnResetCD;
    public UIButton btnRefresh;
    public UIButton btnShop;
    public UIButton btnSquad;
    public UIButton btnClose;

    public UILabel lblMyRank;
    public UIGrid rankGrid;
    public UIGrid historyGrid;

    public Action CallbackClose;
    public Action<GameObject> CallbackSwitchToggle;
    public Action<ArenaOpponent> CallbackFight;
    public Action CallbackBuyTimes;
    public Action CallbackResetCD;
    public Action CallbackRefreshOpponent;
    public Action CallbackArenaShop;
    public Action CallbackSquad;
    public Action<string> CallbackReplay;
    public Action<ChatShareInfo> CallbackShare;

    /// <summary>
    /// Holds the UpdatedAt of the last ArenaInfo shown; UpdateNotify compares against it to decide
    /// on the history mark.
    /// </summary>
    private long _lastSeenUpdate;

    public void Init()
    {
        foreach (UIToggle toggle in new UIToggle[] { toggleArena, toggleRank, toggleHistory })
        {
            // t is a per-iteration copy. The handler passes the clicked object, so the mediator
            // tells the tabs apart by GameObject.
            UIToggle t = toggle;
            UIEventListener.Get(t.gameObject).onClick = go => CallbackSwitchToggle(go);
        }
        UIEventListener.Get(btnBuyTimes.gameObject).onClick = go => CallbackBuyTimes();
        UIEventListener.Get(btnResetCD.gameObject).onClick = go => CallbackResetCD();
        UIEventListener.Get(btnRefresh.gameObject).onClick = go => CallbackRefreshOpponent();
        UIEventListener.Get(btnShop.gameObject).onClick = go => CallbackArenaShop();
        UIEventListener.Get(btnSquad.gameObject).onClick = go => CallbackSquad();
        FTEMask.AddTrigger(FTETriggerDefine.ArenaSquadButton, btnSquad.gameObject);
        // The mediator is told before the dialog closes itself.
        UIEventListener.Get(btnClose.gameObject).onClick = go =>
        {
            CallbackClose();
            CloseSelf();
        };
        // The history mark starts hidden and is hidden again whenever the history tab opens.
        objNotify.SetActive(false);
    }

    void ShowPanel(GameObject panel)
    {
        arenaPanel.SetActive(panel == arenaPanel);
        rankPanel.SetActive(panel == rankPanel);
        historyPanel.SetActive(panel == historyPanel);
    }

    public void InitArena()
    {
        ShowPanel(arenaPanel);
    }

    public void InitRank()
    {
        ShowPanel(rankPanel);
    }

    public void InitHistory()
    {
        ShowPanel(historyPanel);
        objNotify.SetActive(false);
    }

    public void SetArenaData(ArenaInfo info)
    {
        lblRank.text = info.Rank.ToString();
        lblScore.text = info.Score.ToString();
        lblRemainTimes.text = info.RemainTimes.ToString();
        // Null opponents give an empty grid rather than an exception.
        List<ArenaOpponent> opponents = info.Opponents ?? new List<ArenaOpponent>();
        var rows = UIGridItems.Fill<ArenaOpponentItem>(opponentGrid, "ArenaOpponentItem", opponents.Count);
        for (int i = 0; i < rows.Count; i++)
        {
            rows[i].Init();
            rows[i].CallbackFight = CallbackFight;
            rows[i].SetData(opponents[i]);
        }
        // Because the reply's UpdatedAt is remembered, a later UpdateNotify with the same time
        // leaves the mark off.
        _lastSeenUpdate = info.UpdatedAt;
        UpdateCD();
    }

    public void SetSimpleInfo(ArenaSimpleInfo info)
    {
        lblRemainTimes.text = info.RemainTimes.ToString();
    }

    public void SetRankData(int myRank, ulong myInfo, List<RpPlayerRankInfo> rankList)
    {
        lblMyRank.text = myRank.ToString();
        var rows = UIGridItems.Fill<RankInfoItem>(rankGrid, "RankInfoItem", rankList.Count);
        for (int i = 0; i < rows.Count; i++)
        {
            rows[i].AddListener();
            rows[i].SetData(rankList[i]);
        }
    }

    public void SetHistoryData(List<ArenaHistory> list)
    {
        var rows = UIGridItems.Fill<ArenaHisotryItem>(historyGrid, "ArenaHisotryItem", list.Count);
        for (int i = 0; i < rows.Count; i++)
        {
            rows[i].CallbackReplay = CallbackReplay;
            rows[i].CallbackShare = CallbackShare;
            rows[i].SetData(list[i]);
        }
    }

    /// <summary>
    /// A new challenge against the player marks the history tab.
    /// </summary>
    public void UpdateNotify(long updatedAt)
    {
        // For example, with 1000 seen, an update at 1005 shows the mark, and one at 1000 or
        // earlier hides it.
        objNotify.SetActive(updatedAt > _lastSeenUpdate);
    }

    /// <summary>
    /// Once a second: the refresh cooldown the mediator set counts down here.
    /// </summary>
    public void HeartBeat()
    {
        // The countdown lives in ArenaProxy, so it keeps its value across reopening the dialog. It
        // only runs while a dialog calls HeartBeat.
        if (App.ProxyMgr.ArenaProxy.RefreshCD > 0)
        {
            App.ProxyMgr.ArenaProxy.RefreshCD--;
        }
        UpdateCD();
    }

    void UpdateCD()
    {
        // The challenge cooldown is computed from server time on every call rather than counted
        // down.
        int cd = App.ProxyMgr.ArenaProxy.GetChallengeCD();
        lblChallengeCD.gameObject.SetActive(cd > 0);
        lblChallengeCD.text = TimeFormatter.FormatH2M2S2Colon(cd);
        // Refresh stays disabled while RefreshCD is above 0, and its label is blanked once it is
        // not.
        btnRefresh.isEnabled = App.ProxyMgr.ArenaProxy.RefreshCD <= 0;
        lblRefreshCD.text = App.ProxyMgr.ArenaProxy.RefreshCD > 0 ? TimeFormatter.FormatH2M2S2Colon(App.ProxyMgr.ArenaProxy.RefreshCD) : string.Empty;
    }

    /// <summary>
    /// Opponent rows are disposed first, inactive ones included; then only the fight, replay and
    /// share callbacks are dropped, and the close, tab and button callbacks stay set.
    /// </summary>
    public void Dispose()
    {
        foreach (ArenaOpponentItem row in opponentGrid.GetComponentsInChildren<ArenaOpponentItem>(true))
        {
            row.Dispose();
        }
        CallbackFight = null;
        CallbackReplay = null;
        CallbackShare = null;
    }
}
