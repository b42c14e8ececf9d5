/*
 * Holds the chat setting dialog's label and toggle fields for the channel display section and the
 * voice auto-play section. Init fills the static label texts from translation keys; nothing shown
 * here reads or sets the toggles.
 */
#region

using System.Collections.Generic;

#endregion

public class ChatSettingDialog : GUIDialog
{
    // Title
    public UILabel lblTitle;

    public UILabel lblRealmC;
    public UILabel lblCampC;
    public UILabel lblAllianceC;

    // Channel Chat
    public UILabel lbChannelChat;
    public UILabel lbChannelAutoPlay;
    public List<UIToggle> channels = new List<UIToggle>();


    // Voice channel chat
    public UILabel lbPlayRealmC;
    public UILabel lbPlayCampC;
    public UILabel lbPlayAllianceC;
    public UILabel lbPlayWifiC;

    public UIToggle wifAutoPlayChannel;

    public List<UIToggle> voicePlayChannels = new List<UIToggle>();

    public void Init()
    {
        InitStaticLabels();
    }

    private void InitStaticLabels()
    {
        lblRealmC.text = DI18n.T("dialog.chat.channel.ch_realm");
        lblCampC.text = DI18n.T("dialog.chat.channel.ch_camp");
        lblAllianceC.text = DI18n.T("dialog.chat.channel.ch_alliance");

        // The voice section reuses the same channel translation keys as the display section above,
        // so both show identical channel names.
        lbPlayRealmC.text = DI18n.T("dialog.chat.channel.ch_realm");
        lbPlayCampC.text = DI18n.T("dialog.chat.channel.ch_camp");
        lbPlayAllianceC.text = DI18n.T("dialog.chat.channel.ch_alliance");

        lbPlayWifiC.text = DI18n.T("dialog.voice.setting.is_wifiautoplay");

        lbChannelChat.text = DI18n.T("dialog.voice.setting.display_channel");
        lbChannelAutoPlay.text = DI18n.T("dialog.voice.setting.autoplay_channel");
    }
}
