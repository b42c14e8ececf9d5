/// <summary>
/// Tells the player what unlocks the plot; OK closes.
/// </summary>
public class UnlockMediator : Mediator<UnlockDialog>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        View.SetTexts(DI18n.T("dialog.building_unlock.title"), DI18n.T("dialog.building_unlock.desc"), DI18n.T("button.confirm"));
        View.hdlOk = () => View.CloseSelf();
    }
}
