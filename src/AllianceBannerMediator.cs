/// <summary>
/// The banner editor: starts from the alliance's banner (or a random one for a new alliance);
/// randomize draws another, save posts AllianceChangeFlagConfirm (its host reads the banner shown),
/// cancel posts AllianceChangeFlagCancel.
/// </summary>
public class AllianceBannerMediator : ShowHideMediator<AllianceBannerView>
{
    public override void OnRegister()
    {
        base.OnRegister();
        View.Init();
        View.hdlBtnRandomize = () => View.SetData(View.banner.GetRandomizedFlagStr());
        View.hdlBtnSave = () => App.EventMgr.Post(EventId.AllianceChangeFlagConfirm, null);
        View.hdlBtnCancel = () => App.EventMgr.Post(EventId.AllianceChangeFlagCancel, null);
    }

    public override void OnShow()
    {
        base.OnShow();
        var info = App.ProxyMgr.AllianceProxy.allianceInfo;
        View.SetData(info != null ? info.flag : View.banner.GetRandomizedFlagStr());
    }
}
