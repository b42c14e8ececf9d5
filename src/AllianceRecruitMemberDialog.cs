/*
 * Dialog for posting an alliance recruiting message to the camp chat channel. Init fills the input
 * with the last successfully sent text stored in PlayerPrefs, or with a localized default naming
 * the alliance as [tag]name. OnContentChanged keeps the text within 100 characters and keeps the
 * send button in step with it. OnSendClick screens the text, enforces a cooldown shared with
 * ChatProxy, and shares the alliance info together with the text.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public class AllianceRecruitMemberDialog : GUIDialog
{
    private const int MSG_COOLDOWN = 5;
    private const string ALLIANCE_RECRUIT_MESSAGE = "ALLIANCE_RECRUIT_MESSAGE";

    public UILabel lbl_title;
    public UILabel lbl_send;
    public UILabel lbl_input_limit;
    public UIInput input_area;
    public UIButton btn_send;

    public void Init()
    {
        lbl_title.text = DI18n.T("dialog.recruit_message.title");
        lbl_send.text = DI18n.T("button.send");
        // This placeholder stays until OnContentChanged first runs and writes the real count.
        lbl_input_limit.text = "0/0";

        string recruitMsg = PlayerPrefs.GetString(ALLIANCE_RECRUIT_MESSAGE, string.Empty);
        if (string.IsNullOrEmpty(recruitMsg))
        {
            input_area.value = DI18n.T("dialog.recruit_message.default", new Dictionary<string, object> {
                { "alliance_name", "["+App.ProxyMgr.AllianceProxy.allianceInfo.tag+"]"+App.ProxyMgr.AllianceProxy.allianceInfo.name  }
            });
        }
        else
        {
            input_area.value = recruitMsg;
        }
    }

    public void OnContentChanged()
    {
        int length = input_area.curLength;

        // Text longer than 100 characters is cut to its first 100. The send button is enabled only
        // while curLength is above zero.
        if (input_area.value.Length > 100)
        {
            input_area.value = input_area.value.Substring(0, 100);
        }
        lbl_input_limit.text = length.ToString() + "/100";

        if (length <= 0)
        {
            btn_send.isEnabled = false;
        }
        else
        {
            btn_send.isEnabled = true;
        }
    }

    public void OnSendClick()
    {
        // Any bracketed six-hex-digit tag, such as [1a2b3c], anywhere in the text makes the send
        // return silently, with no toast.
        Regex inputFilter = new Regex("\\[[a-f0-9]{6}\\]", RegexOptions.IgnoreCase);
        var regexRe = inputFilter.Match(input_area.value);
        if (regexRe.Success)
        {
            return;
        }

        // Checks the cooldown against the last chat message. For example, with LastMsgTimestamp
        // 100 and server time 103, the gap of 3 is below 5, so a toast appears and nothing is
        // sent.
        if (App.ProxyMgr.ApplicationProxy.CurrentServerTime - App.ProxyMgr.ChatProxy.LastMsgTimestamp < MSG_COOLDOWN)
        {
            App.GUIMgr.ShowTextToaster(DI18n.T("chat.cooldown.tip"));
            return;
        }
		proto_structs.RpChatMessage rp = null;
        // The share goes to the camp channel as alliance info, carrying the alliance id and an
        // empty description.
        var channelType = proto_structs.ChatChannelType.CH_CAMP;
        var shareType = proto_structs.ChatMsgType.SHARE_ALLIANCE_INFO;
        var shareInfo = new proto_structs.ChatShareInfo();
        shareInfo.shareId = App.ProxyMgr.AllianceProxy.allianceInfo.id;
        shareInfo.shareDesc = string.Empty;
        // On success, the server's sendAt becomes the new cooldown base and the dialog closes.
        // scb saves the text for the next open.
        ChatShareUtils.ShareToChat(shareType, shareInfo, message: input_area.value, channel: channelType, 
           bcb:(m)=>{
				rp=m;
				App.ProxyMgr.ChatProxy.LastMsgTimestamp = rp.sendAt;
                CloseSelf(GUIMgr.GUIDialogWaitOption.IfFailIgnore);
           }, 
           scb: () =>
           {
                App.GUIMgr.ShowTextToaster(DI18n.T("toaster.recruit_message.success"));
                PlayerPrefs.SetString(ALLIANCE_RECRUIT_MESSAGE, input_area.value);
           });
    }
}
