using proto_structs;

/// <summary>
/// The report of the player's spy: the target and its place, its resources, wall and city defence;
/// silver, power, reinforcements and details show only as far as the target's sentry level lets
/// them.
/// </summary>
public class SpyReportView : ReportViewBase
{
    public UILabel lblTarget;
    public UILabel lblWallLevel;
    public UILabel lblDefence;
    public UILabel lblPower;
    public UILabel lblReinforceCount;

    public void SetData(MailVo vo, MarchProxy.SpyLevelInfo spyLevelInfo)
    {
        SetData(vo);
        SpyReportContent spy = vo.ReportContent.spyContent;
        lblTarget.text = spy.target_name;
        SetCoord(spy.X, spy.Y);
        SetResources(spy.food, spy.wood, spy.silver);
        lblSilver.gameObject.SetActive(spyLevelInfo.showSilver);
        lblWallLevel.text = spy.wall_lvl.ToString();
        lblDefence.text = spy.cur_city_defence + "/" + spy.max_city_defence;
        lblPower.text = spy.def_power.ToString();
        lblPower.gameObject.SetActive(spyLevelInfo.showPower);
        lblReinforceCount.text = spy.reinforceTeams.Count.ToString();
        lblReinforceCount.gameObject.SetActive(spyLevelInfo.showReinforceCount);
        lblContent.gameObject.SetActive(spyLevelInfo.showDetail);
    }
}
