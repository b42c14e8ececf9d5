/// <summary>
/// Shows how many of the player's marches are out gathering; OK closes.
/// </summary>
public class SuperResourceTeamInfoMediator : Mediator<SuperResourceTeamInfoDialog>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        View.SetTexts(DI18n.T("dialog.super_resource.teams.title"), string.Empty, DI18n.T("button.confirm"));
        int count = 0;
        foreach (MarchVO march in App.ProxyMgr.MarchProxy.Marches.Values)
        {
            if (march.MarchInfo.marchType == proto_structs.MarchType.MINING_MARCH)
            {
                count++;
            }
        }
        View.lblCount.text = count.ToString();
        View.hdlOk = () => View.CloseSelf();
    }
}
