/// <summary>
/// Shows the player's VIP level and experience and the privileges of a level (the player's first,
/// or level 1); the arrows step through the levels, recharge opens the payment dialog.
/// </summary>
public class VIPDetailMediator : Mediator<VIPDetailDialog>
{
    private int _level;

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        VIPProxy vip = App.ProxyMgr.VIPProxy;
        View.lblTitle.text = DI18n.T("dialog.vip.title");
        View.lblMyLevel.text = vip.VIPLevel().ToString();
        View.lblExp.text = App.ProxyMgr.PlayerProxy.player.vipExperience.ToString();
        UIEventListener.Get(View.btnLast.gameObject).onClick = go => Show(_level - 1);
        UIEventListener.Get(View.btnNext.gameObject).onClick = go => Show(_level + 1);
        UIEventListener.Get(View.btnRecharge.gameObject).onClick = go => App.GUIMgr.OpenDialog(GUIDialogId.Payment);
        Show(System.Math.Max(1, vip.VIPLevel()));
    }

    void Show(int level)
    {
        VIPProxy vip = App.ProxyMgr.VIPProxy;
        if (level < 1 || level > vip.MaxVIPLevel)
        {
            return;
        }
        _level = level;
        View.lblShowLevel.text = level.ToString();
        View.btnLast.isEnabled = level > 1;
        View.btnNext.isEnabled = level < vip.MaxVIPLevel;
        var props = vip.GetVIPProps(level);
        var rows = UIGridItems.Fill<VIPPropItem>(View.propGrid, "VIPPropItem", props.Count);
        for (int i = 0; i < rows.Count; i++)
        {
            rows[i].SetData(props[i]);
        }
    }
}
