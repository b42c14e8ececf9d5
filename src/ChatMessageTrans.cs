/*
 * Wraps a received chat proto with a translation helper for the current locale, then lets
 * ChatShareUtils fill text and shareInfos. Translation is enabled only for messages that are
 * neither system messages nor the player's own.
 */
using System.Collections.Generic;


/// <summary>
/// Encapsulate data in RpChatMessage for later decoding optimization
/// </summary>
public class ChatMessageTrans
{
    public proto_structs.RpChatMessage proto;
    public TranslateHelper transHelper;
    public string text = string.Empty;
    public List<ShareInfo> shareInfos = new List<ShareInfo>();

    public ChatMessageTrans(proto_structs.RpChatMessage proto)
    {
        this.proto = proto;
        // System and own messages keep their original text, so the helper's last argument is false
        // for them.
        bool originText = ChatUtil.IsSystem(proto) || ChatUtil.IsMine(proto) ;

        this.transHelper = new TranslateHelper(
            App.ProxyMgr.ApplicationProxy.ApplicationLocale,
            proto.messageInfo.trans,
            proto.messageInfo.chatMessage,
            !originText
        );

        // Called last, so the object passed in already has proto and transHelper assigned.
        ChatShareUtils.AnalyzeChatMessage(this);
    }


    public string Text
    {
        get { return text; }
    }
}

/// <summary>
/// One shared item found in a chat message; sharePlayerId defaults to empty rather than null.
/// </summary>
public class ShareInfo
{
    public proto_structs.ChatMsgType type;
    public string id;
    public proto_structs.BattleType battleType;
    public proto_structs.Equipment equipment;
    public proto_structs.Reward rewardInfo;
    public string sharePlayerId = string.Empty;
}
