/// <summary>
/// Opened with the dialog it was opened from. Lists the glory exchanges (glory_exchange); OK closes
/// and goes back to that dialog.
/// </summary>
public class GloryBuyMediator : Mediator<GloryBuyDialog>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        GUIDialogId back = param is GUIDialogId ? (GUIDialogId)param : GUIDialogId.None;
        View.SetTexts(DI18n.T("dialog.glory_buy.title"), DI18n.T("dialog.glory_buy.desc"), DI18n.T("button.confirm"));
        var exchanges = GDSKit.glory_exchange.Find(e => true);
        var rows = UIGridItems.Fill<GloryExchangeItem>(View.exchangeGrid, "GloryExchangeItem", exchanges.Count);
        for (int i = 0; i < rows.Count; i++)
        {
            rows[i].SetData(exchanges[i]);
        }
        View.hdlOk = () => View.CloseSelf(GUIMgr.GUIDialogWaitOption.IfFailIgnore, () =>
        {
            if (back != GUIDialogId.None && App.GUIMgr.GetDialog(back) == null)
            {
                App.GUIMgr.OpenDialog(back);
            }
        });
    }
}
