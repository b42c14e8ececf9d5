/// <summary>
/// The alliance creation tab: the name and tag to give, and the banner, drawn at random until one
/// is saved in the banner editor its banner button opens (AllianceChangeFlagConfirm). Create
/// refuses an empty name or tag, else asks AllianceProxy to found the alliance; the server's answer
/// (the player as its leader) turns the alliance screen to the alliance's own tabs.
/// </summary>
public class AllianceCreateMediator : ShowHideMediator<AllianceCreateView>
{
    public override void OnRegister()
    {
        base.OnRegister();
        View.lblBtnCreate.text = DI18n.T("button.create");
        View.banner.SetFlagStr(View.banner.GetRandomizedFlagStr());
        UIEventListener.Get(View.btnCreate.gameObject).onClick = go => Create();
        UIEventListener.Get(View.btnBanner.gameObject).onClick = go => AllianceBannerMediator.Edit(View, View.bannerRoot, View.banner.GetFlagStr());
        AddListener(EventId.AllianceChangeFlagConfirm, param =>
        {
            string flag = AllianceBannerMediator.EditedFlag(View.bannerRoot);
            if (flag != null)
            {
                View.banner.SetFlagStr(flag);
            }
        });
    }

    void Create()
    {
        string name = View.inputName.value.Trim();
        string tag = View.inputTag.value.Trim();
        if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(tag))
        {
            App.GUIMgr.ShowTextToaster(DI18n.T("toaster.alliance.name_and_tag"));
            return;
        }
        App.ProxyMgr.AllianceProxy.CreateAlliance(name, tag, View.banner.GetFlagStr(), () =>
            App.GUIMgr.ShowTextToaster(DI18n.T("toaster.create_alliance_successfully")));
    }
}
