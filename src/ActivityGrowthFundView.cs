using System;
using System.Collections.Generic;
using UnityEngine;
using proto_structs;

/// <summary>
/// The growth fund: the button that buys into it until it is active, and its quests to claim.
/// </summary>
public class ActivityGrowthFundView : GUIView
{
    public UIButton btnActive;
    public UILabel lblBtnActive;
    public UIGrid questGrid;

    public Action handleActiveFund;
    public Action<GrowthFundQuest> handleClaimQuest;

    public void Start()
    {
        lblBtnActive.text = DI18n.T("button.activate");
        UIEventListener.Get(btnActive.gameObject).onClick = go => handleActiveFund();
    }

    public void SetData(List<GrowthFundQuest> quests, bool isActivate)
    {
        btnActive.gameObject.SetActive(!isActivate);
        var rows = UIGridItems.Fill<GrowthFundQuestItem>(questGrid, "GrowthFundQuestItem", quests.Count);
        for (int i = 0; i < rows.Count; i++)
        {
            rows[i].SetData(quests[i], handleClaimQuest);
        }
    }
}
