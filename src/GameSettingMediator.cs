/// <summary>
/// The settings screen: builds the view, whose categories and switches act on GameSettingMgr; the
/// four official information lines each show their text in a confirmation.
/// </summary>
public class GameSettingMediator : Mediator<GameSettingView>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        View.hdlBtnInfo1Clicked = () => App.GUIMgr.OpenConfirmation(DI18n.T("dialog.setting.official_info1"));
        View.hdlBtnInfo2Clicked = () => App.GUIMgr.OpenConfirmation(DI18n.T("dialog.setting.official_info2"));
        View.hdlBtnInfo3Clicked = () => App.GUIMgr.OpenConfirmation(DI18n.T("dialog.setting.official_info3"));
        View.hdlBtnInfo4Clicked = () => App.GUIMgr.OpenConfirmation(DI18n.T("dialog.setting.official_info4"));
        View.Init();
    }
}
