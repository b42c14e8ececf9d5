/*
 * Wires the view's handlers, listens on the socket for the gift-code answer, then initializes the
 * view and fills its lists. The listener added in OnOpen is removed in OnRemove. Settings are
 * built as a map from a translated group title to its rows. Each row carries a handler that writes
 * straight to GameSettingMgr.
 */
using System;
using System.Collections.Generic;
using proto_structs;

/// <summary>
/// The settings screen: builds the view, whose categories and switches act on GameSettingMgr (the
/// music, which stops or plays at once, the sound effects and the scene's detail, one of three
/// levels) and on the notifications; lists the account signed in with; the four official
/// information lines each show their text in a confirmation; a gift code typed is sent to the
/// server, whose answer's status is shown.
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
        View.hldCDKeyClicked = OnCDKeyUse;
        // Paired with RmListener in OnRemove, so answers stop reaching a closed screen.
        App.SocketMgr.AddListener(common.ResponseId.CDKEY_USE, OnCDKeyUsed);
        // Runs after the handlers are set and before any Refresh call fills the view.
        View.Init();
        View.RefreshGameSettings(GameSettings(), View.scrollRegion, View.dragContent, View._groups);
        // The notification lists come from the view itself and are shown in their own scroll
        // region.
        View.RefreshGameSettings(View.GetNotiSettingMap(), View.scrollRegionNotification, View.dragContentNotification, View._groupsNotification);
        GameSettingMgr.AccountInfo account = new GameSettingMgr.AccountInfo();
        account.channel = App.ProxyMgr.ApplicationProxy.channel;
        account.mobileId = App.ProxyMgr.ApplicationProxy.mobileId;
        // Only one account is listed: the current channel and mobile id.
        View.RefreshAccountInfos(new List<GameSettingMgr.AccountInfo> { account });
        GameSettingMgr.OfficalInfo offical = new GameSettingMgr.OfficalInfo();
        offical.info1 = DI18n.T("dialog.setting.official_info1");
        offical.info2 = DI18n.T("dialog.setting.official_info2");
        offical.info3 = DI18n.T("dialog.setting.official_info3");
        offical.info4 = DI18n.T("dialog.setting.official_info4");
        View.RefreshOfficalInfo(offical);
    }

    public override void OnRemove()
    {
        App.SocketMgr.RmListener(common.ResponseId.CDKEY_USE, OnCDKeyUsed);
        base.OnRemove();
    }

    /// <summary>
    /// An empty code is not sent: the user is asked for one.
    /// </summary>
    private void OnCDKeyUse(string cdkey)
    {
        // Spaces around the code are removed before both the empty check and the send.
        string trimmed = cdkey.Trim();
        if (string.IsNullOrEmpty(trimmed))
        {
            App.GUIMgr.OpenConfirmation(DI18n.T("dialog.setting.gifcode.empty"), null);
            return;
        }
        RqUseCDKey rq = RequestVO.Create<RqUseCDKey>();
        rq.cdkey = trimmed;
        App.SocketMgr.SendProto(common.RequestId.H_GET_USE_CDKEY, rq.rqData.seqNum, rq, true);
    }

    private void OnCDKeyUsed(object data)
    {
        RpUseCDKey rp = data as RpUseCDKey;
        // The answer's status picks the text: status 2 shows "dialog.setting.gifcode.status_2",
        // translated.
        App.GUIMgr.OpenConfirmation(DI18n.T("dialog.setting.gifcode.status_" + rp.status), null);
    }

    Dictionary<string, List<GameSettingMgr.GameSettingInfo>> GameSettings()
    {
        GameSettingMgr settings = App.GameSettingMgr;
        var sound = new List<GameSettingMgr.GameSettingInfo>();
        sound.Add(Setting("dialog.setting.music", settings.BgmOpened, false, on =>
        {
            // The flag is saved first. Then the music is stopped, or started for the scene now
            // shown: map music in the map scene, city music otherwise.
            settings.BgmOpened = on;
            if (!on)
            {
                App.SoundMgr.StopAllBgmAndRandomList();
            }
            else if (App.SceneMgr.IsInMapScene)
            {
                App.SoundMgr.PlayMapBgmAndRandomList();
            }
            else
            {
                App.SoundMgr.PlayCityBgmAndRandomList();
            }
        }));
        // Sound effects only store the flag; nothing plays or stops here.
        sound.Add(Setting("dialog.setting.sound_effect", settings.SoundEffectOpened, false, on => settings.SoundEffectOpened = on));
        var detail = new List<GameSettingMgr.GameSettingInfo>();
        // Levels are added as 3, 2, 1, so the highest detail is listed first. Only the row equal
        // to the current level starts checked.
        for (int level = 3; level >= 1; level--)
        {
            // The for variable is shared by every iteration, so without this copy every handler
            // would see 0, its value after the loop.
            int chosen = level;
            detail.Add(Setting("dialog.setting.scene_detail_" + level, settings.SceneDetailLevel == level, true, on =>
            {
                // In a radio group the toggle being turned off also fires; only the one turned on
                // changes the level.
                if (on)
                {
                    settings.SceneDetailLevel = chosen;
                    // The city view redraws at once when one exists; otherwise the level is only
                    // stored.
                    if (CityView.Current != null)
                    {
                        CityView.Current.UpdateDetailLevel();
                    }
                }
            }));
        }
        var map = new Dictionary<string, List<GameSettingMgr.GameSettingInfo>>();
        // Keys are translated titles, so two groups with the same translation would make Add
        // throw.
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
        // Every radio setting gets group 1 and every other setting gets 0; GameSettingGroup uses
        // the group only for radio rows.
        info.group = isRadio ? 1 : 0;
        info.selectHandler = selectHandler;
        return info;
    }
}
