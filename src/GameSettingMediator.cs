using System;
using System.Collections.Generic;

/// <summary>
/// The settings screen: builds the view, whose categories and switches act on GameSettingMgr (the
/// music, the sound effects and the scene's detail, one of three levels) and on the
/// notifications; the four official information lines each show their text in a confirmation.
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
        View.RefreshGameSettings(GameSettings(), View.scrollRegion, View.dragContent, View._groups);
        View.RefreshGameSettings(View.GetNotiSettingMap(), View.scrollRegionNotification, View.dragContentNotification, View._groupsNotification);
    }

    Dictionary<string, List<GameSettingMgr.GameSettingInfo>> GameSettings()
    {
        GameSettingMgr settings = App.GameSettingMgr;
        var sound = new List<GameSettingMgr.GameSettingInfo>();
        sound.Add(Setting("dialog.setting.music", settings.BgmOpened, false, on => settings.BgmOpened = on));
        sound.Add(Setting("dialog.setting.sound_effect", settings.SoundEffectOpened, false, on => settings.SoundEffectOpened = on));
        var detail = new List<GameSettingMgr.GameSettingInfo>();
        for (int level = 3; level >= 1; level--)
        {
            int chosen = level;
            detail.Add(Setting("dialog.setting.scene_detail_" + level, settings.SceneDetailLevel == level, true, on =>
            {
                if (on)
                {
                    settings.SceneDetailLevel = chosen;
                    if (CityView.Current != null)
                    {
                        CityView.Current.UpdateDetailLevel();
                    }
                }
            }));
        }
        var map = new Dictionary<string, List<GameSettingMgr.GameSettingInfo>>();
        map.Add(DI18n.T("dialog.setting.sound"), sound);
        map.Add(DI18n.T("dialog.setting.scene_detail"), detail);
        return map;
    }

    static GameSettingMgr.GameSettingInfo Setting(string key, bool isChecked, bool isRadio, Action<bool> selectHandler)
    {
        GameSettingMgr.GameSettingInfo info = new GameSettingMgr.GameSettingInfo();
        info.name = DI18n.T(key);
        info.isChecked = isChecked;
        info.isRadio = isRadio;
        info.group = isRadio ? 1 : 0;
        info.selectHandler = selectHandler;
        return info;
    }
}
