/// <summary>
/// Buying more of something a day allows a few of (skill points, arena fights, ...), described by
/// the BuyPointInfo it is opened with: while buys are left it shows the gold the next one costs
/// and buying runs the info's callback; once none are left it offers to raise the VIP level.
/// </summary>
public class SkillPointMediator : Mediator<SkillPointDialog>
{
    private BuyPointInfo _info;

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        _info = param as BuyPointInfo;
        View.InitStatic(_info);
        bool canBuy = _info.buyTimesToday < _info.maxBuyTimes;
        View.objBuyRoot.SetActive(canBuy);
        View.objIncVipRoot.SetActive(!canBuy);
        int cost = canBuy ? _info.CallbackGetCost(_info.buyTimesToday) : 0;
        View.lblGold.text = cost.ToString();
        View.lblBuyTimes.text = _info.buyTimesToday + "/" + _info.maxBuyTimes;
        View.objNextVipRoot.SetActive(App.ProxyMgr.VIPProxy.VIPLevel() < App.ProxyMgr.VIPProxy.MaxVIPLevel);
        View.lblNextVipLevel.text = (App.ProxyMgr.VIPProxy.VIPLevel() + 1).ToString();

        UIEventListener.Get(View.btnBuy.gameObject).onClick = go =>
        {
            if (App.ProxyMgr.PlayerProxy.IsEnoughGold(cost))
            {
                _info.CallbackBuyPoint();
                View.CloseSelf();
            }
        };
        UIEventListener.Get(View.btnIncreaseVip.gameObject).onClick = go =>
        {
            View.CloseSelf();
            App.GUIMgr.OpenDialog(GUIDialogId.VIPDetail);
        };
    }
}
