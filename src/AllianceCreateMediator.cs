/// <summary>
/// The alliance creation tab: the name and tag to give; create checks both are given (the creation
/// request itself has no message in src/proto_structs yet).
/// </summary>
public class AllianceCreateMediator : ShowHideMediator<AllianceCreateView>
{
    public override void OnRegister()
    {
        base.OnRegister();
        View.lblBtnCreate.text = DI18n.T("button.create");
        UIEventListener.Get(View.btnCreate.gameObject).onClick = go =>
        {
            if (string.IsNullOrEmpty(View.inputName.value) || string.IsNullOrEmpty(View.inputTag.value))
            {
                App.GUIMgr.ShowTextToaster(DI18n.T("toaster.alliance.name_and_tag"));
            }
        };
    }
}
