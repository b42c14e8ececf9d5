using System;
using UnityEngine;
using proto_structs;

/// <summary>
/// A quest of the growth fund: its text, and the claim button while it is complete.
/// </summary>
public class GrowthFundQuestItem : MonoBehaviour
{
    public UILabel lblDesc;
    public UIButton btnClaim;
    public UILabel lblBtnClaim;

    public void SetData(GrowthFundQuest quest, Action<GrowthFundQuest> onClaim)
    {
        lblDesc.text = DI18n.T("activity.growth_fund.quest" + quest.questId);
        bool done = quest.status == GrowthFundQuestStatus.GROWTHFUND_STATUS_COMPLTED;
        btnClaim.isEnabled = done;
        lblBtnClaim.text = DI18n.T(quest.status == GrowthFundQuestStatus.GROWTHFUND_STATUS_CLAIMED ? "button.claimed" : "button.claim");
        UIEventListener.Get(btnClaim.gameObject).onClick = go => onClaim(quest);
    }
}
