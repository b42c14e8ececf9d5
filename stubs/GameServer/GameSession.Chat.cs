// Stand-in for the game server: chat. A line said is kept and sent to the players on line in its
// channel (the realm, the camp or the alliance, named as ChatProxy names it), the sender too: the
// chat screen shows a line of its own only as the server sends it back. At the login the player
// gets the lines kept for their channels. A player his camp's leader has banned says nothing in the
// camp's channel, one the capital's leader has banned nothing in the realm's.
using System;
using common;
using proto_structs;

namespace GameServer
{
    public partial class GameSession
    {
        /// <summary>
        /// The lines kept, at most, the oldest going first.
        /// </summary>
        private const int KEPT_CHAT_LINES = 150;

        [Answers(RequestId.H_PUT_CHAT_MSG)]
        private void OnChatMessage(RqChat rq)
        {
            if (rq.channel == null || rq.channel != Channel(mPlayer, rq.channelType))
            {
                throw new Refusal(null, "not a channel of the player: " + rq.channelType + " " + rq.channel);
            }
            if (rq.channelType == ChatChannelType.CH_CAMP && BannedFromCampChat(mPlayer))
            {
                throw new Refusal(ErrorId.E_BAN_TO_POST, "the camp's leader has banned the player from the camp's chat");
            }
            if (rq.channelType == ChatChannelType.CH_REALM && BannedFromRealmChat(mPlayer))
            {
                throw new Refusal(ErrorId.E_BAN_TO_POST, "the capital's leader has banned the player from the realm's chat");
            }
            RpChatMessage line = new RpChatMessage();
            line.msgId = mServer.State.NextId("chat");
            line.msgType = rq.msgType;
            line.chatChannelType = rq.channelType;
            line.chatChannel = rq.channel;
            line.senderPlayerInfo = mPlayer.Info();
            line.sendAt = (ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            line.messageInfo = new MessageInfo { chatMessage = rq.msg, shareInfo = rq.shareInfo };
            mServer.State.chat.Add(line);
            if (mServer.State.chat.Count > KEPT_CHAT_LINES)
            {
                mServer.State.chat.RemoveAt(0);
            }
            mServer.Push(p => Channel(p, line.chatChannelType) == line.chatChannel, ResponseId.CHAT_MSG, line);
        }

        /// <summary>
        /// The player's channel of the type, as ChatProxy.SendMessage names it; null for none.
        /// </summary>
        private static string Channel(PlayerState player, ChatChannelType type)
        {
            switch (type)
            {
                case ChatChannelType.CH_REALM:
                    return player.player.realmId.ToString();
                case ChatChannelType.CH_CAMP:
                    return player.player.campType.ToString();
                case ChatChannelType.CH_ALLIANCE:
                    return string.IsNullOrEmpty(player.player.allianceId) ? null : player.player.allianceId;
                default:
                    return null;
            }
        }

        private void SendKeptChat()
        {
            foreach (RpChatMessage line in mServer.State.chat.ToArray())
            {
                if (Channel(mPlayer, line.chatChannelType) == line.chatChannel)
                {
                    Send(ResponseId.CHAT_MSG, line);
                }
            }
        }
    }
}
