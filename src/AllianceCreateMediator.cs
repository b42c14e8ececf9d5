using UnityEngine;

/// <summary>
/// The alliance creation tab: the name and tag to give, and the banner, drawn at random until one
/// is saved in the banner editor under the tab (AllianceChangeFlagConfirm). Create refuses an empty
/// name or tag, else asks AllianceProxy to found the alliance; the server's answer (the player as
/// its leader) turns the alliance screen to the alliance's own tabs.
/// </summary>
public class AllianceCreateMediator : ShowHideMediator<AllianceCreateView>
{
    private AllianceBannerView mBannerView;
    private string mFlag;

    public override void OnRegister()
    {
        base.OnRegister();
        View.lblBtnCreate.text = DI18n.T("button.create");
        UIEventListener.Get(View.btnCreate.gameObject).onClick = go => Create();
        AddListener(EventId.AllianceChangeFlagConfirm, param =>
        {
            if (!App.ProxyMgr.AllianceProxy.HasAlliance())
            {
                mFlag = mBannerView.banner.GetFlagStr();
            }
        });
        App.TaskMgr.Exec(App.GUIMgr.AddSubviewCoroutine(View, View.bannerRoot, GUIViewId.AllianceBannerView, Vector3.zero, view =>
        {
            mBannerView = view as AllianceBannerView;
            view.GetComponent<AllianceBannerMediator>().Show();
            mFlag = mBannerView.banner.GetFlagStr();
        }));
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
        App.ProxyMgr.AllianceProxy.CreateAlliance(name, tag, mFlag, () =>
            App.GUIMgr.ShowTextToaster(DI18n.T("toaster.create_alliance_successfully")));
    }
}
