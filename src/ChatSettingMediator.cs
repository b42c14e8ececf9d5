/*
 * Copies the chat channel filter settings between ChatProxy and the dialog's toggles. On open,
 * each toggle is set from the proxy. When the mediator is removed, the checked toggles are
 * gathered and written back in one call, and then the dialog closes. Each toggle's GameObject name
 * must be the name of a ChatProxy.ChannelSave member.
 */
using System;
using UnityEngine;

public class ChatSettingMediator : Mediator<ChatSettingDialog>
{
    public ChatSettingMediator()
    {
    }

    public override void OnRegister()
    {
        base.OnRegister();
    }

    public override void OnOpen(object param)
    {
        View.Init();

        foreach(UIToggle channelToggle in View.channels)
        {
            // Enum.Parse throws if the GameObject name is not a ChannelSave member name, so
            // renaming a toggle in the scene makes opening fail here.
            ChatProxy.ChannelSave channel = (ChatProxy.ChannelSave)Enum.Parse(typeof(ChatProxy.ChannelSave),channelToggle.gameObject.name);
            channelToggle.value = App.ProxyMgr.ChatProxy.IsChannelFiltered(channel);
        }

        foreach (UIToggle channelToggle in View.voicePlayChannels)
        {
            ChatProxy.ChannelSave channel = (ChatProxy.ChannelSave)Enum.Parse(typeof(ChatProxy.ChannelSave), channelToggle.gameObject.name);
            channelToggle.value = App.ProxyMgr.ChatProxy.IsVoiceChannelFiltered(channel);
        }

        View.wifAutoPlayChannel.value = App.ProxyMgr.ChatProxy.IsWifiAutoPlay();
    }

    private void ApplyFilterAndClose()
    {
        //Apply
        int channelFilterSum = 0;
        int voiceChannelSum = 0;
        int voiceChannelAutoplay = 0;
        foreach (UIToggle channelToggle in View.channels)
        {
            if (channelToggle.value)
            {
                ChatProxy.ChannelSave channel = (ChatProxy.ChannelSave)Enum.Parse(typeof(ChatProxy.ChannelSave), channelToggle.gameObject.name);
                // Checked channels are combined by adding their enum values. For example, checked
                // channels worth 2 and 8 give 12, and no checked channel gives 0. The voice
                // toggles below are summed the same way.
                channelFilterSum += (int)channel;
            }
        }

        foreach (UIToggle channelToggle in View.voicePlayChannels)
        {
            if (channelToggle.value)
            {
                ChatProxy.ChannelSave channel = (ChatProxy.ChannelSave)Enum.Parse(typeof(ChatProxy.ChannelSave), channelToggle.gameObject.name);
                voiceChannelSum += (int)channel;

            }
        }

        // The Wi-Fi autoplay switch is sent as 1 for on and 0 for off.
        voiceChannelAutoplay = View.wifAutoPlayChannel.value ? 1 : 0;

        App.ProxyMgr.ChatProxy.SetAllChannelFilter(channelFilterSum, voiceChannelSum, voiceChannelAutoplay);

        View.CloseSelf();
    }

    public override void OnBeforeRemove()
    {
        base.OnBeforeRemove();
        // The filters are saved on every removal, so closing the dialog by any path commits the
        // toggles' current states.
        ApplyFilterAndClose();
    }


}
