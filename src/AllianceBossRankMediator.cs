/// <summary>
/// Asks for the ranking of the damage done to the alliance's bosses and lists it, a member a row
/// with his damage; OK closes.
/// </summary>
public class AllianceBossRankMediator : Mediator<AllianceBossRankDialog>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        View.SetTexts(DI18n.T("dialog.alliance_boss.rank.title"), DI18n.T("dialog.alliance_boss.rank.desc"), DI18n.T("button.confirm"));
        View.hdlOk = () => View.CloseSelf();
        AddListener(EventId.AllianceBossRankRecv, OnRank);
        ScreenRequests.SendEmpty(common.RequestId.H_GET_BOSS_SUMMON_RANK);
    }

    void OnRank(object param)
    {
        var rankList = ((proto_structs.RpBossSummonRank)param).rankList;
        var rows = UIGridItems.Fill<RankInfoItem>(View.bossGrid, "RankInfoItem", rankList.Count);
        for (int i = 0; i < rows.Count; i++)
        {
            rows[i].AddListener();
            rows[i].SetData(rankList[i]);
        }
    }
}
