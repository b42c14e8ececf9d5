/*
 * Drives the share dialog. It assigns the dialog's input and send delegates, opens it with a share
 * type and info, keeps a live word count, and sends the message through ChatShareUtils. Sending is
 * blocked by the word limit, bracketed color codes and a cooldown since the last chat message. On
 * success it records the send time and closes the dialog, and a separate callback shows a toast
 * naming the share kind and channel.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using proto_structs;

public class ChatShareMediator : Mediator<ChatShareDialog>
{
    public int mCurWordsNumber = 0;

    private const int WORD_LIMIT = 200;

    private const int MSG_COOLDOWN = 5;
    private ChatChannelType lastChannel;

    public ChatShareMediator()
    {

    }

    public override void OnRegister()
    {
        base.OnRegister();

        View.hdlOnInputChange = new ChatShareDialog.InputChange(OnInputChange);
        View.hdlSendChatMessage = new ChatShareDialog.SendChatMessage(SendChatMessage);
    }

    public override void OnOpen(object param) 
    {
        // The open parameter must be a Tupple of type and info. Any other object makes tup null,
        // and the next line throws.
        Tupple<ChatMsgType, ChatShareInfo> tup = param as Tupple<ChatMsgType, ChatShareInfo>;
        View.SetDate(tup.Item1, tup.Item2);
        // Called once after SetDate so the counter reflects the default text already placed in the
        // input.
        OnInputChange();
    }

    public void OnInputChange()
    {
        mCurWordsNumber = View.input.curLength;
        // The counter turns to the full color at 200 characters or more, but sending is refused
        // only above 200, so exactly 200 can still be sent.
        if (mCurWordsNumber >= WORD_LIMIT)
        {
            View.word_limit.text = ChatUtil.GetColor("FULL_WORDS") + mCurWordsNumber.ToString() + " / " + WORD_LIMIT;
        }
        else
        {
            View.word_limit.text = mCurWordsNumber.ToString() + " / " + WORD_LIMIT;
        }
    }

    private void SendChatMessage()
    {
        if (mCurWordsNumber > WORD_LIMIT) { return; }

        string message = View.input.value;

        // Any six hex digit token in brackets, such as [ff00aa], is treated as NGUI color markup,
        // and the message is dropped without a notice.
        Regex r = new Regex(@"\[[a-f0-9]{6}\]", RegexOptions.IgnoreCase);
        Match m = r.Match(message);
        if (m.Success)
        {
            return;
        }

        // The cooldown is measured in the units of CurrentServerTime against the last recorded
        // send time. A gap under 5 shows a toast and nothing is sent.
        if (App.ProxyMgr.ApplicationProxy.CurrentServerTime - App.ProxyMgr.ChatProxy.LastMsgTimestamp <
            MSG_COOLDOWN)
        {
            App.GUIMgr.ShowTextToaster(DI18n.T("chat.cooldown.tip"));
            return;
        }

        SendMsg(message);
    }

    private void SendMsg(string msg)
    {
        RpChatMessage resData = null;
        // The channel and type are captured now, so the callbacks report the values used for this
        // send even if the dialog changes later.
        lastChannel = View.mCurChannel;
        ChatMsgType msgType = View.msharetype;
        ChatShareUtils.ShareToChat(View.msharetype, View.mshareInfo, msg, View.mCurChannel, (RpChatMessage m) =>
        {
            resData = m;
            // The server's send time becomes the new cooldown reference, and only then is the
            // dialog closed.
            App.ProxyMgr.ChatProxy.LastMsgTimestamp = resData.sendAt;
            View.CloseSelf();
        }, null, () =>
        {
            Dictionary<string, object> para = new Dictionary<string, object>();
            para.Add("chat_channel", GetChannelName(lastChannel));

            if(msgType == ChatMsgType.SHARE_COORD)
            {
                App.GUIMgr.ShowTextToaster(DI18n.T("toaster.share_coordinate",para));
            }
            else if(msgType == ChatMsgType.SHARE_BATTLEREPORT ||
                    msgType == ChatMsgType.SHARE_ARENAREPORT)
            {
                App.GUIMgr.ShowTextToaster(DI18n.T("toaster.share_battle",para));
            }
            else if(msgType == ChatMsgType.SHARE_EQUIPMENT)
            {
                App.GUIMgr.ShowTextToaster(DI18n.T("toaster.share_equipment",para));
            }
            else if(msgType == ChatMsgType.SHARE_GENERAL_DETAIL)
            {
                App.GUIMgr.ShowTextToaster(DI18n.T("toaster.share_general",para));
            }
        });
    }

    private string GetChannelName(ChatChannelType channel)
    {
        if(channel == ChatChannelType.CH_REALM)
        {
            return DI18n.T("dialog.chat.channel.ch_realm");
        }
        else if(channel == ChatChannelType.CH_CAMP)
        {
            return DI18n.T("dialog.chat.channel.ch_camp");
        }
        else if(channel == ChatChannelType.CH_ALLIANCE)
        {
            return DI18n.T("dialog.chat.channel.ch_alliance");
        }

        // Channels other than realm, camp and alliance have no name, and the toast parameter is
        // then empty.
        return string.Empty;
    }
}
