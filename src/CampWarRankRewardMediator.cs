using System.Collections.Generic;

/// <summary>
/// Opened with the rank rewards (List of BorderRankAward): one row a band of ranks; OK closes.
/// </summary>
public class CampWarRankRewardMediator : Mediator<CampWarRankRewardDialog>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        var awards = param as List<BorderRankAward> ?? new List<BorderRankAward>();
        View.SetTexts(DI18n.T("dialog.camp_war.rank_reward.title"), string.Empty, DI18n.T("button.confirm"));
        var rows = UIGridItems.Fill<CampWarRankRewardItem>(View.rewardGrid, "CampWarRankRewardItem", awards.Count);
        for (int i = 0; i < rows.Count; i++)
        {
            rows[i].SetData(awards[i]);
        }
        View.hdlOk = () => View.CloseSelf();
    }
}
