/*
 * Keeps the client's chat history, channel display and voice settings, voice playback bookkeeping
 * and emoji parsing for the chat UI. Incoming socket messages pass a duplicate check into AddMsg.
 * AddMsg stores each one under an increasing index in allMsg and queues that index per channel,
 * evicting the oldest once a channel holds 150. Voice messages also fill the voice tables; when
 * they are recent and from another player they can enter the auto-play queue, which the heartbeat
 * handler drains one clip at a time. Filter values are bit masks mirrored to PlayerPrefs. DoInit
 * must run first, since it creates the message, GM and emoji stores that most methods read.
 */
#region
using System;
using System.Collections.Generic;
using System.Text;
using proto_structs;
using common;
using UnityEngine;
using EventKit;
using GDSKit;
using System.Text.RegularExpressions;
#endregion

public class ChatProxy : Proxy, IEventListener
{
    // Filter settings
    private const string CHANNEL_FILTER = "CHANNEL_FILTER";
    private const string CHANNEL_VOICE_CHAR_FILTER = "CHANNEL_VOICE_CHAT_FILTER";
    private const string WIFI_AUTO_PLAY = "WIFI_AUTO_PLAY_SETTING";

    /// <summary>
    /// Each channel queue keeps at most this many indices; AddMsg drops the oldest before adding a
    /// new one once the limit is reached.
    /// </summary>
    private const int MAX_MSG_EACH_CHANNEL = 150;
    /// <summary>
    /// After this many evictions AddMsg posts ChatFilterUpdated once and starts counting again from
    /// zero.
    /// </summary>
    private const int RELOAD_COUNTER_GAP = 30;

    // static configs
    private const int TALlK_INTERVAL = 10;

    public enum ChatUIStateEvent {
        DragOut = 0,
        DrgBack,
        OnlyClick,
        ClickFrequent,
        Cancel
    }

    /// <summary>
    /// Bit flags for the filter masks. CH_SYSTEM is CAMP | ALLIANCE = 6, so a mask check against it
    /// passes when either of those bits is set. The member names match the ChatChannelType names,
    /// which CheckAutoPlayVoice and OnChatFullMenuStateChange rely on when they Enum.Parse one into
    /// the other.
    /// </summary>
    public enum ChannelSave {
        CH_REALM = 1,
        CH_CAMP = 2,
        CH_ALLIANCE = 4,
        CH_SYSTEM = CH_CAMP | CH_ALLIANCE
    }

    /// <summary>
    /// Result of GetEmojiType: a lone big emoji, text containing a small emoji, or neither.
    /// </summary>
    public enum EmojiMixType {
        None,
        SmallOnly,
        BigOnly,
    }

    // All chat logs.
    private Dictionary<int, ChatMessageTrans> allMsg;
    /// <summary>
    /// allMsg maps each stored message's index to the message; these queues hold the same indices
    /// per channel in arrival order, so an index removed from one must also leave the other.
    /// </summary>
    private Dictionary<ChatChannelType, Queue<int>> channelMsg;
    private Dictionary<string, string> player_gm_dic_;
    private List<EmojiVO> mEmojis;

    /// <summary>
    /// Next index to hand out. It starts at 1, only grows and is not reset by ClearAllMsgs, so
    /// indices are never reused.
    /// </summary>
    private int msgIndex = 1;
    private int reloadCounter = 0;

    private ulong _LastMsgTimestamp = 0;
    public ulong LastMsgTimestamp
    {
        get
        {
            return _LastMsgTimestamp;
        }
        set
        {
            _LastMsgTimestamp = value;
        }
    }

    // chat filter settings
    private int channelFilter = (int)(ChannelSave.CH_ALLIANCE) + (int)(ChannelSave.CH_CAMP) + (int)(ChannelSave.CH_REALM);
    /// <summary>
    /// Both masks default to 1 + 2 + 4 = 7, with every channel bit set; InitChannelFilter replaces
    /// them with saved values when those exist.
    /// </summary>
    private int voiceChannelFilter = (int)(ChannelSave.CH_ALLIANCE) + (int)(ChannelSave.CH_CAMP) + (int)(ChannelSave.CH_REALM);
    /// <summary>
    /// Any value above zero means auto-play is on, as read by IsWifiAutoPlay.
    /// </summary>
    private int wifiAutoPlay = 1;




    // public ccvalues
    public bool HasMicrophone
    {
        get
        {
            return Microphone.devices.Length > 0;
        }
    }

    public bool HasMicrophoneAuth
    {
        get
        {
            return Application.HasUserAuthorization(UserAuthorization.Microphone);
        }
    }

    /// <summary>
    /// Stores are created before the socket listeners are added, since OnChatMsgReceived writes
    /// into them.
    /// </summary>
    public override void DoInit()
    {
        InitAllMsg();
        InitChannelFilter();
        InitAllEmojis();

        App.SocketMgr.AddListener(ResponseId.CHAT_MSG, OnChatMsgReceived);
        App.SocketMgr.AddListener(ResponseId.INIT_GM_PLAYERS, OnPlayerGMInitMsgReceived);

        // Event registers
        App.EventMgr.Register(EventId.HeartBeat, this);
        App.EventMgr.Register(EventId.ChatFullMenuStateChange, this);
        App.EventMgr.Register(EventId.PlayerUpdate, this);
    }

    public override void DoDestroy()
    {
        App.SocketMgr.RmListener(ResponseId.CHAT_MSG, OnChatMsgReceived);
        App.SocketMgr.RmListener(ResponseId.INIT_GM_PLAYERS, OnPlayerGMInitMsgReceived);

        // Event removes.
        App.EventMgr.Remove(EventId.HeartBeat, this);
        App.EventMgr.Remove(EventId.ChatFullMenuStateChange, this);
        App.EventMgr.Remove(EventId.PlayerUpdate, this);
    }

    private void InitAllMsg()
    {
        allMsg = new Dictionary<int, ChatMessageTrans>();
        channelMsg = new Dictionary<ChatChannelType, Queue<int>>();
        player_gm_dic_ = new Dictionary<string, string>();

        InitChannelMsgDic();
    }

    /// <summary>
    /// Creates one empty queue for each of the four channels. AddMsg and GetMsgByChannel index
    /// channelMsg directly, so a channel missing here would throw KeyNotFoundException.
    /// </summary>
    private void InitChannelMsgDic()
    {
        channelMsg.Add(ChatChannelType.CH_REALM, new Queue<int>());
        channelMsg.Add(ChatChannelType.CH_CAMP, new Queue<int>());
        channelMsg.Add(ChatChannelType.CH_ALLIANCE, new Queue<int>());
        channelMsg.Add(ChatChannelType.CH_SYSTEM, new Queue<int>());
    }

    /// <summary>
    /// For each of the three settings a saved PlayerPrefs value wins; otherwise the current default
    /// is written, so the key exists afterwards.
    /// </summary>
    private void InitChannelFilter()
    {
        if (PlayerPrefs.HasKey(CHANNEL_FILTER))
        {
            channelFilter = PlayerPrefs.GetInt(CHANNEL_FILTER);
        }
        else
        {
            PlayerPrefs.SetInt(CHANNEL_FILTER, channelFilter);
        }

        if (PlayerPrefs.HasKey(CHANNEL_VOICE_CHAR_FILTER))
        {
            voiceChannelFilter = PlayerPrefs.GetInt(CHANNEL_VOICE_CHAR_FILTER);
        }
        else
        {
            PlayerPrefs.SetInt(CHANNEL_VOICE_CHAR_FILTER, voiceChannelFilter);
        }

        if (PlayerPrefs.HasKey(WIFI_AUTO_PLAY))
        {
            wifiAutoPlay = PlayerPrefs.GetInt(WIFI_AUTO_PLAY);
        }
        else
        {
            PlayerPrefs.SetInt(WIFI_AUTO_PLAY, wifiAutoPlay);
        }
    }

    private void InitAllEmojis()
    {
        mEmojis = new List<EmojiVO>();

        // The predicate accepts every row, so all chat_expression entries become EmojiVO objects
        // in the order Find returns them.
        List<chat_expression> exs = chat_expression.Find((chat_expression exp) =>
         {
             return true;
         });

        for (int i = 0; i < exs.Count; i++)
        {
            mEmojis.Add(new EmojiVO(exs[i]));
        }
    }

    /// <summary>
    /// Linear scan over all stored messages. When both messages lack a server msgId, a match needs
    /// the same sendAt and the same sender playerId, plus the same msgType if both are system
    /// messages; a system and a non-system message never match. Otherwise the msgIds are compared,
    /// so two messages with the same non-empty id are duplicates.
    /// </summary>
    private bool CheckMsgDuplicate(ChatMessageTrans msg)
    {
        foreach (var item in allMsg)
        {
            // is by the client
            if (String.IsNullOrEmpty(msg.proto.msgId) && String.IsNullOrEmpty(item.Value.proto.msgId))
            {
                // timestamp + name + content
                // Send msg from my self
                if (!msg.proto.isSystem && !item.Value.proto.isSystem &&
                   item.Value.proto.sendAt == msg.proto.sendAt &&
                   item.Value.proto.senderPlayerInfo.playerId == msg.proto.senderPlayerInfo.playerId)
                {
                    // Has this msg already.
                    return true;
                }
                // Send msg from SYSTEM
                else if (msg.proto.isSystem && item.Value.proto.isSystem &&
                   item.Value.proto.sendAt == msg.proto.sendAt &&
                   item.Value.proto.senderPlayerInfo.playerId == msg.proto.senderPlayerInfo.playerId &&
                   msg.proto.msgType == item.Value.proto.msgType)
                {
                    return true;
                }
            }
            else if (string.Equals(msg.proto.msgId, item.Value.proto.msgId))
            {
                return true;
            }
        }

        return false;
    }

    private void AddMsg(ChatMessageTrans msg)
    {
        // Has this msg already.
        if (CheckMsgDuplicate(msg))
        {
            return;
        }

        ChatChannelType t = msg.proto.chatChannelType;
        int dequeue = -1;

        // When the channel is full, the oldest index leaves its queue, allMsg and the voice tables
        // before the new message is added. This keeps each channel at 150: the 151st realm message
        // evicts the first.
        if (channelMsg[t].Count >= MAX_MSG_EACH_CHANNEL)
        {
            dequeue = channelMsg[t].Dequeue();
            allMsg.Remove(dequeue);

            CheckDelVoiceData(dequeue);

            reloadCounter++;

            if (reloadCounter >= RELOAD_COUNTER_GAP)
            {
                App.EventMgr.Post(EventId.ChatFilterUpdated, null);
                reloadCounter = 0;
            }
        }

        // Must run before msgIndex advances, because ProcessVoiceMsg keys its voice entries by the
        // current msgIndex, which is the key this message receives two lines below.
        ProcessVoiceMsg(msg);

        allMsg.Add(msgIndex, msg);
        channelMsg[t].Enqueue(msgIndex);
        msgIndex++;
    }

    public Dictionary<int, ChatMessageTrans> GetAllMsg()
    {
        // A copy of the dictionary, so callers can add or remove entries without touching the
        // store; the message objects themselves are shared.
        return new Dictionary<int, ChatMessageTrans>(allMsg);
    }

    /// <summary>
    /// Returns the channel's messages oldest first; t must be one of the four channels from
    /// InitChannelMsgDic. The realm view also includes every system message, and the merged list is
    /// then sorted by sendAt.
    /// </summary>
    public List<ChatMessageTrans> GetMsgByChannel(ChatChannelType t)
    {
        List<ChatMessageTrans> ret = new List<ChatMessageTrans>();

        foreach (var item in channelMsg[t])
        {
            ret.Add(allMsg[item]);
        }

        if (t == ChatChannelType.CH_REALM)
        {
            foreach (var item in channelMsg[ChatChannelType.CH_SYSTEM])
            {
                ret.Add(allMsg[item]);
            }

            // Sort the messages from server and client by time
            ret.Sort((ChatMessageTrans x, ChatMessageTrans y) =>
            {
                // The sign comes from the ulong difference cast to int. For example, sendAt 100
                // against 105 wraps as ulong, but the unchecked cast gives -5, so x sorts first.
                return (int)(x.proto.sendAt - y.proto.sendAt);
            });
        }

        return ret;
    }

    public int GetChannelFilter()
    {
        return channelFilter;
    }

    public int GetVoiceChannelFilter()
    {
        return voiceChannelFilter;
    }

    /// <summary>
    /// True when the channel's bit is set in the mask; for CH_SYSTEM that means either the camp bit
    /// or the alliance bit.
    /// </summary>
    public bool IsChannelFiltered(ChannelSave cs)
    {
        return (channelFilter & (int)cs) > 0;
    }

    public bool IsVoiceChannelFiltered(ChannelSave cs)
    {
        return (voiceChannelFilter & (int)cs) > 0;
    }

    public bool IsWifiAutoPlay()
    {
        return wifiAutoPlay > 0;
    }

    /// <summary>
    /// Unlike the other setters, this saves and posts ChatFilterUpdated even when the value is
    /// unchanged.
    /// </summary>
    public void SetChannelFilter(int newFilter)
    {

        channelFilter = newFilter;
        PlayerPrefs.SetInt(CHANNEL_FILTER, newFilter);

        App.EventMgr.Post(EventId.ChatFilterUpdated, null);
    }

    public void SetVoiceChannelFilter(int newFilter)
    {
        if (voiceChannelFilter == newFilter)
        {
            return;
        }
        voiceChannelFilter = newFilter;
        PlayerPrefs.SetInt(CHANNEL_VOICE_CHAR_FILTER, voiceChannelFilter);

        App.EventMgr.Post(EventId.ChatFilterUpdated, null);
    }

    /// <summary>
    /// Returns without posting if all three values match the current ones. Otherwise it writes only
    /// the changed values to PlayerPrefs and posts ChatFilterUpdated once. The parameter
    /// wifiAutoPlay shadows the field, hence this.wifiAutoPlay.
    /// </summary>
    public void SetAllChannelFilter(int newChannelFilter, int newVoiceChannelFilter, int wifiAutoPlay)
    {
        if (newChannelFilter == channelFilter
            && newVoiceChannelFilter == voiceChannelFilter
            && this.wifiAutoPlay == wifiAutoPlay)
        {
            return;
        }
        if (newChannelFilter != channelFilter)
        {
            channelFilter = newChannelFilter;
            PlayerPrefs.SetInt(CHANNEL_FILTER, channelFilter);
        }

        if (newVoiceChannelFilter != voiceChannelFilter)
        {
            voiceChannelFilter = newVoiceChannelFilter;
            PlayerPrefs.SetInt(CHANNEL_VOICE_CHAR_FILTER, voiceChannelFilter);
        }

        if (this.wifiAutoPlay != wifiAutoPlay)
        {
            this.wifiAutoPlay = wifiAutoPlay;
            PlayerPrefs.SetInt(WIFI_AUTO_PLAY, wifiAutoPlay);
        }

        App.EventMgr.Post(EventId.ChatFilterUpdated, null);
    }

    ///  Clear chat messages.
    public void ClearAllMsgs()
    {
        allMsg.Clear();

        // The queues are rebuilt rather than left absent, because AddMsg and GetMsgByChannel look
        // up channelMsg by channel.
        channelMsg.Clear();
        InitChannelMsgDic();

        // Pending voice resend entries are dropped along with the messages.
        resend_cache.Clear();
    }

    public void ClearMsgsByChannel(ChatChannelType type)
    {
        // Keys are copied first because removing from a Dictionary while enumerating it throws.
        List<int> keys = new List<int>(allMsg.Keys);

        foreach (var item in keys)
        {
            if (allMsg[item].proto.chatChannelType == type)
            {
                allMsg.Remove(item);
            }
        }

        channelMsg[type].Clear();
    }

    /// <summary>
    /// For a new player the name is stored as given. For a known player, the same name does
    /// nothing, an empty name removes the entry and any other name replaces it.
    /// </summary>
    private void AddPlayerGM(GmPlayer gmPlayer)
    {
        string playerId = gmPlayer.playerId;
        string gm = gmPlayer.gmName;

        if (!player_gm_dic_.ContainsKey(playerId))
        {
            player_gm_dic_.Add(playerId, gm);
        }
        else
        {
            if (string.Equals(gm, player_gm_dic_[playerId]))
            {
                return;
            }
            else
            {
                if (string.IsNullOrEmpty(gm))
                {
                    player_gm_dic_.Remove(playerId);
                }
                else
                {
                    player_gm_dic_[playerId] = gm;
                }
            }
        }
    }

    /// <summary>
    /// Returns null when the player has no entry.
    /// </summary>
    public string GetPlayerGM(string playerId)
    {
        if (!player_gm_dic_.ContainsKey(playerId))
        {
            return null;
        }

        return player_gm_dic_[playerId];
    }

    public void SendMessage(
        ChatChannelType t,
        string msg,
        System.Action<RpChatMessage> beforeSendCallback,
        ChatMsgType ty = ChatMsgType.TEXT,
        ChatShareInfo shareInfo = null,
        String voiceFileId = null,
        System.Action successCallback = null,
        System.Action failCallback = null)
    {
        string channel = string.Empty;

        RpPlayer player = App.ProxyMgr.PlayerProxy.player;

        // Picks the channel id the request goes to: realm id, camp type or alliance id. Alliance
        // requires a non-empty allianceId, and any other type, such as CH_SYSTEM, is refused; both
        // cases log an error and send nothing.
        switch (t)
        {
            case ChatChannelType.CH_REALM:
                channel = player.realmId.ToString();
                break;
            case ChatChannelType.CH_CAMP:
                channel = player.campType.ToString();
                break;
            case ChatChannelType.CH_ALLIANCE:
                if (!String.IsNullOrEmpty(player.allianceId))
                {
                    channel = player.allianceId.ToString();
                }
                else
                {
                    Debug.LogError("You are not in any alliance.");
                    return;
                }
                break;
            default:
                Debug.LogError("You cannot speak here.");
                return;
        }

        RqChat msgData = RequestVO.Create<RqChat>();
        msgData.channelType = t;
        msgData.channel = channel;
        msgData.msg = msg;
        msgData.msgType = ty;
        msgData.shareInfo = shareInfo;
        msgData.chatMessage = Encoding.UTF8.GetBytes(msg);

        // A voice message carries msg and the voice file id joined by '|' in both the text and the
        // byte payload. For example, msg "7" and id "abc" give "7|abc", the two-part form
        // ProcessVoiceMsg splits, reading the first part as the length.
        if (ty == ChatMsgType.VOICE)
        {
            string bak = msg + "|" + voiceFileId;

            msgData.chatMessage = Encoding.UTF8.GetBytes(bak);
            msgData.msg = bak;
        }

        // Completeion.
        RpChatMessage fakeMsg = new RpChatMessage();
        // Local copy of the outgoing message, built from the player's own data and handed to
        // beforeSendCallback before the request goes out. It has no msgId and is not stored by
        // this method.
        fakeMsg.chatChannelType = t;
        fakeMsg.messageInfo = new MessageInfo();

        if (ty == ChatMsgType.VOICE)
        {
            // A voice copy gets a unique tag made of msg, '_' and a GUID without dashes. The file
            // id is cached under that tag in resend_cache, so GetCachedResendVoice can find it
            // later.
            string tag = msg + "_" + Guid.NewGuid().ToString("N");

            AddResendVoiceCache(tag, voiceFileId);

            fakeMsg.messageInfo.chatMessage = tag;
        }
        else
        {
            fakeMsg.messageInfo.chatMessage = msg;
        }

        fakeMsg.messageInfo.shareInfo = shareInfo;
        fakeMsg.chatChannel = channel;
        fakeMsg.msgType = ty;
        fakeMsg.sendAt = App.ProxyMgr.ApplicationProxy.CurrentServerTime;
        fakeMsg.senderPlayerInfo = new RpPlayerInfo();
        fakeMsg.senderPlayerInfo.playerId = player.id;
        fakeMsg.senderPlayerInfo.playerIcon = player.icon;
        fakeMsg.senderPlayerInfo.playerName = player.name;
        fakeMsg.senderPlayerInfo.camp = player.campType;
        fakeMsg.senderPlayerInfo.vipExperience = player.vipExperience;

        // Alliance fields are filled from AllianceProxy only when the player has an alliance.
        if (!String.IsNullOrEmpty(player.allianceId))
        {
            fakeMsg.senderPlayerInfo.allianceId = player.allianceId;

            AllianceInfo info = App.ProxyMgr.AllianceProxy.allianceInfo;

            fakeMsg.senderPlayerInfo.allianceName = info.name;
            fakeMsg.senderPlayerInfo.allianceTag = info.tag;
            fakeMsg.senderPlayerInfo.allianceFlag = info.flag;
        }

        // Called unconditionally, so beforeSendCallback must not be null.
        beforeSendCallback(fakeMsg);

        // The success and failure callbacks are optional and null-checked before use.
        App.SocketMgr.SendProto(RequestId.H_PUT_CHAT_MSG, msgData.rqData.seqNum, msgData, false, () =>
        {
            if (successCallback != null)
            {
                successCallback();
            }
        }, () =>
        {
            if (failCallback != null)
            {
                failCallback();
            }
        });
    }

    private void OnChatMsgReceived(object rp)
    {
        ChatMessageTrans msg = new ChatMessageTrans(rp as RpChatMessage);
        Tupple<int, ChatMessageTrans> evt = new Tupple<int, ChatMessageTrans>();
        // msgIndex is read before AddMsg increments it, so Item1 equals the key the message is
        // stored under.
        evt.Item1 = msgIndex;
        evt.Item2 = msg;

        if (msg != null && !CheckMsgDuplicate(msg))
        {
            AddMsg(msg);
            App.EventMgr.Post(EventId.ChatMsgReceived, evt);
        }
    }

    private void OnPlayerGMInitMsgReceived(object rp)
    {
        RpInitGmPlayers res = rp as RpInitGmPlayers;

        // The server list replaces the whole GM table, and the update event is posted even when
        // the list is null or empty.
        player_gm_dic_.Clear();

        if (res != null && res.players != null && res.players.Count > 0)
        {
            foreach (var item in res.players)
            {
                AddPlayerGM(item);
            }
        }

        App.EventMgr.Post(EventId.PlayerGMUpdated, null);
    }

    /// <summary>
    /// True when the timestamps are at most TALlK_INTERVAL apart in either direction. For example,
    /// 100 and 95 give 5, which is within 10. The pair 95 and 100 wraps as ulong, but the int cast
    /// yields -5, and Abs gives 5.
    /// </summary>
    private bool CheckTalkInterval(ulong currTimeStamp, ulong sendTimeStamp)
    {
        return Math.Abs((int)(currTimeStamp - sendTimeStamp)) <= TALlK_INTERVAL;
    }

    private void ProcessVoiceMsg(ChatMessageTrans msg)
    {
        if (msg.proto.msgType != ChatMsgType.VOICE)
        {
            return;
        }

        // Voice text has the form length|serverId. For example, "12|abc" maps the current msgIndex
        // to "abc" and stores length 12. A non-numeric length becomes 0, and text that does not
        // split into exactly two parts records no voice data.
        string[] bak = msg.proto.messageInfo.chatMessage.Split('|');

        if (bak.Length == 2)
        {
            voiceIndexDic[msgIndex] = bak[1];

            SimpleVoiceData data = new SimpleVoiceData();
            data.msgId = msgIndex;
            data.serverId = bak[1];

            int len = 0;
            int.TryParse(bak[0], out len);

            data.lenghth = len;

            voiceData[data.serverId] = data;
        }

        // Recent msg from another player.
        if (!ChatUtil.IsMine(msg.proto) && CheckTalkInterval(App.ProxyMgr.ApplicationProxy.CurrentServerTime, msg.proto.sendAt))
        {
            // A voice message from another player sent within TALlK_INTERVAL of server time is
            // marked unplayed and may be queued for auto-play; this step runs whether or not voice
            // data was recorded above.
            unPlayVoiceTalkList.Add(msgIndex);
            CheckAutoPlayVoice(msgIndex, msg.proto.chatChannelType);
        }
    }

    /// <summary>
    /// Queues the clip only when the device is on a local area network, auto-play is on, and the
    /// channel's bits are set in both the text mask and the voice mask. While the full menu is
    /// open, only clips from the channel selected there qualify.
    /// </summary>
    private void CheckAutoPlayVoice(int index, ChatChannelType chnn)
    {
        if (Application.internetReachability != NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            return;
        }

        // Relies on the ChatChannelType name also being a ChannelSave name; Enum.Parse throws
        // otherwise.
        ChannelSave cs = (ChannelSave)Enum.Parse(typeof(ChannelSave), chnn.ToString());

        // auto play is not open.
        if (!IsWifiAutoPlay())
        {
            return;
        }

        if (!IsChatFullMenuOpen())
        {
            if (IsChannelFiltered(cs) && IsVoiceChannelFiltered(cs))
            {
                autoPlayQueue.Enqueue(index);
            }
        }
        // Full open.
        else
        {
            if (chnn != GetSelectedFullMenuChannel())
            {
                return;
            }

            if (IsChannelFiltered(cs) && IsVoiceChannelFiltered(cs))
            {
                autoPlayQueue.Enqueue(index);
            }
        }
    }

    /// <summary>
    /// Undoes ProcessVoiceMsg for an evicted index: it drops the index-to-server-id link, that
    /// server id's voice data, and the unplayed mark.
    /// </summary>
    private void CheckDelVoiceData(int index)
    {
        if (voiceIndexDic.ContainsKey(index))
        {
            string sId = voiceIndexDic[index];

            if (voiceData.ContainsKey(sId))
            {
                voiceData.Remove(sId);
            }

            voiceIndexDic.Remove(index);
        }

        if (unPlayVoiceTalkList.Contains(index))
        {
            unPlayVoiceTalkList.Remove(index);
        }
    }

    public bool IsUnPlayVoice(int msgIndex)
    {
        return unPlayVoiceTalkList.Contains(msgIndex);
    }

    /// <summary>
    /// Finds the clip's message index through its server id; returns false for unknown ids.
    /// </summary>
    public bool IsUnPlayVoice(string voiceId)
    {
        SimpleVoiceData data = GetVoiceData(voiceId);

        if (data == null)
        {
            return false;
        }

        int index = data.msgId;

        return IsUnPlayVoice(index);
    }

    private void MarkVoicePlayed(int msgIndex)
    {
        if (unPlayVoiceTalkList.Contains(msgIndex))
        {
            unPlayVoiceTalkList.Remove(msgIndex);
        }
    }

    // current channel
    private bool isFullMenuOpened = false;

    /// <summary>
    /// Full-menu state, changed only by OnChatFullMenuStateChange and read by CheckAutoPlayVoice.
    /// </summary>
    private ChatChannelType fullMenuChannel = ChatChannelType.CH_REALM;

    public bool IsChatFullMenuOpen()
    {
        return isFullMenuOpened;
    }

    public ChatChannelType GetSelectedFullMenuChannel()
    {
        return fullMenuChannel;
    }

    public void CancelAutoPlay()
    {
        autoPlayQueue.Clear();
    }

    /// <summary>
    /// Two-step lookup: message index to server id through voiceIndexDic, then server id to data;
    /// returns null if either link is missing.
    /// </summary>
    public SimpleVoiceData GetVoiceData(int msgIdx)
    {
        if (voiceIndexDic.ContainsKey(msgIdx))
        {
            string sId = voiceIndexDic[msgIdx];

            if (voiceData.ContainsKey(sId))
            {
                return voiceData[sId];
            }
        }

        return null;
    }

    /// <summary>
    /// Manual play is ignored while recording. Otherwise it stops any current playback and empties
    /// the auto-play queue so queued clips do not follow, then marks the clip played from the play
    /// callback.
    /// </summary>
    public void SinglePlayTalk(string serverId)
    {
        // ongoing record
        if (App.SoundRecordMgr.IsRecording)
        {
            return;
        }

        SimpleVoiceData voiceData = GetVoiceData(serverId);

        if (voiceData != null)
        {
            if (App.VoiceTalkPlayMgr.IsPlaying)
            {
                App.VoiceTalkPlayMgr.StopAllPlay();
            }
            InterruptAutoPlay();

            App.VoiceTalkPlayMgr.PlayVoiceTalk(voiceData.msgId, () =>
            {
                MarkVoicePlayed(voiceData.msgId);
            });
        }
    }

    public SimpleVoiceData GetVoiceData(string serverId)
    {
        if (voiceData.ContainsKey(serverId))
        {
            return voiceData[serverId];
        }

        return null;
    }

    /// <summary>
    /// param is a Tupple of (open, channel). With the open state unchanged, an open menu that
    /// switches channel drops the queue. On opening, the queue keeps only indices still in allMsg,
    /// tested against the voice bit of the newly selected channel rather than each message's own
    /// channel, so either all surviving entries stay or none do. On closing, the queue is dropped.
    /// </summary>
    private void OnChatFullMenuStateChange(object param)
    {
        // param is state, openkey
        Tupple<bool, ChatChannelType> tp = param as Tupple<bool, ChatChannelType>;

        if (tp.Item1 == isFullMenuOpened)
        {
            if (isFullMenuOpened && fullMenuChannel != tp.Item2)
            {
                fullMenuChannel = tp.Item2;
                autoPlayQueue.Clear();
            }
        }
        else
        {
            if (tp.Item1)
            {
                // open
                isFullMenuOpened = true;
                fullMenuChannel = tp.Item2;

                ChannelSave cs = (ChannelSave)Enum.Parse(typeof(ChannelSave), fullMenuChannel.ToString());

                int[] saved = autoPlayQueue.ToArray();
                autoPlayQueue.Clear();

                for (int i = 0; i < saved.Length; i++)
                {
                    int index = saved[i];

                    if (allMsg.ContainsKey(index) && IsVoiceChannelFiltered(cs))
                    {
                        autoPlayQueue.Enqueue(index);
                    }
                }
            }
            else
            {
                // close
                isFullMenuOpened = false;

                autoPlayQueue.Clear();
            }
        }
    }

    private void InterruptAutoPlay()
    {
        autoPlayQueue.Clear();
    }

    /// <summary>
    /// Dispatches the three registered events. PlayerUpdate starts the voice engine, which
    /// InitVoiceEngine does only once.
    /// </summary>
    public void OnEvent(EventId eventId, object param)
    {
        if (eventId == EventId.HeartBeat)
        {
            OnHeatBeat(param);
        }
        else if (eventId == EventId.ChatFullMenuStateChange)
        {
            OnChatFullMenuStateChange(param);
        }
        else if(eventId == EventId.PlayerUpdate)
        {
            InitVoiceEngine();
        }
    }

    public ChatChannelType saved_channelType;

    private void OnHeatBeat(object param)
    {
        CheckAutoPlay();
    }

    /// <summary>
    /// Runs on each heartbeat and starts at most one queued clip; nothing happens while recording.
    /// During playback, FTE stops it and empties the queue; otherwise the queue is emptied when
    /// auto-play is no longer allowed, and the current clip keeps playing. When idle, the next
    /// index is played and marked played from the callback, or leftover entries are dropped if
    /// auto-play is not allowed.
    /// </summary>
    private void CheckAutoPlay()
    {
        if (App.SoundRecordMgr == null)
        {
            return;
        }

        // recording now
        if (App.SoundRecordMgr.IsRecording)
        {
            return;
        }

        if (App.VoiceTalkPlayMgr.IsPlaying)
        {
            if (AppEnv.IsFTE)
            {
                App.VoiceTalkPlayMgr.StopAllPlay();
                InterruptAutoPlay();
            }
            else
            {
                if (!CanAutoPlay())
                {
                    InterruptAutoPlay();
                }
            }
        }
        else
        {
            if (CanAutoPlay())
            {
                int msgIdx = autoPlayQueue.Dequeue();

                App.VoiceTalkPlayMgr.PlayVoiceTalk(msgIdx, () =>
                {
                    MarkVoicePlayed(msgIdx);
                });
            }
            else
            {
                if (autoPlayQueue.Count > 0)
                {
                    InterruptAutoPlay();
                }
            }
        }
    }

    /// <summary>
    /// Allowed only on a local area network, with auto-play on and at least one clip queued.
    /// </summary>
    private bool CanAutoPlay()
    {
        bool net = Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork;

        return net && IsWifiAutoPlay() && autoPlayQueue.Count > 0;
    }

    /// <summary>
    /// Keyed by the tag SendMessage puts in the local voice message; a later write with the same
    /// key overwrites.
    /// </summary>
    public void AddResendVoiceCache(string key, string voiceInfo)
    {
        resend_cache[key] = voiceInfo;
    }

    public void RemoveResendCache(String key)
    {
        if (resend_cache.ContainsKey(key))
        {
            resend_cache.Remove(key);
        }
    }

    public string GetCachedResendVoice(String key)
    {
        if (resend_cache.ContainsKey(key))
        {
            return resend_cache[key];
        }

        return null;
    }

    // ----- Private member -----

    private Dictionary<int, string> voiceIndexDic = new Dictionary<int, string>();
    /// <summary>
    /// voiceIndexDic links a message index to its voice server id, and voiceData holds the clip
    /// info under that id. ProcessVoiceMsg fills both, and CheckDelVoiceData clears them together.
    /// </summary>
    private Dictionary<string, SimpleVoiceData> voiceData = new Dictionary<string, SimpleVoiceData>();
    /// <summary>
    /// Message indices waiting for auto-play, played by CheckAutoPlay in arrival order and emptied
    /// by several paths.
    /// </summary>
    private Queue<int> autoPlayQueue = new Queue<int>();
    /// <summary>
    /// Indices of recent voice messages from others that are not yet played; entries leave through
    /// play callbacks or eviction.
    /// </summary>
    private HashSet<int> unPlayVoiceTalkList = new HashSet<int>();
    private Dictionary<string, string> resend_cache = new Dictionary<string, string>();

    /// <summary>
    /// The HasInit guard makes every PlayerUpdate after the first do nothing. The voice manager is
    /// set up with the player id before the recorder and the player.
    /// </summary>
    private void InitVoiceEngine()
    {
        if(App.VoiceMgr.HasInit())
        {
            return;
        }

        App.VoiceMgr.InitGVoice(App.ProxyMgr.PlayerProxy.playerId);
        App.SoundRecordMgr.Init();
        App.VoiceTalkPlayMgr.Init();
    }

    /// <summary>
    /// Reloads from the table when the list is missing or empty.
    /// </summary>
    public List<EmojiVO> GetAllEmojis()
    {
        if (mEmojis == null || mEmojis.Count == 0)
        {
            InitAllEmojis();
        }

        return mEmojis;
    }

    /// <summary>
    /// With one match, the result is BigOnly if it is type 2 and the trimmed text is exactly its
    /// sequence, SmallOnly if it is type 1, and None otherwise. With several matches, the result is
    /// SmallOnly if any is type 1, else None. For example, "[#smile]" alone with type 2 gives
    /// BigOnly, while "hi [#smile]" gives None.
    /// </summary>
    public EmojiMixType GetEmojiType(string text)
    {
        Dictionary<int, EmojiVO> allParts = MatchAllEmojis(text);

        EmojiMixType mixType = EmojiMixType.None;

        if (allParts.Values.Count > 0)
        {
            Dictionary<int, EmojiVO>.Enumerator it = allParts.GetEnumerator();

            if (allParts.Count == 1)
            {
                if (it.MoveNext())
                {
                    EmojiVO part = it.Current.Value;

                    if (part.gdsInfo.expression_type == 2 &&
                        string.Equals(text.Trim(), part.emojiInfo.sequence))
                    {
                        mixType = EmojiMixType.BigOnly;
                    }
                    else if (part.gdsInfo.expression_type == 1)
                    {
                        mixType = EmojiMixType.SmallOnly;
                    }
                }
            }
            else
            {
                while (it.MoveNext())
                {
                    if (it.Current.Value.gdsInfo.expression_type == 1)
                    {
                        mixType = EmojiMixType.SmallOnly;
                        break;
                    }
                }
            }
        }

        return mixType;
    }

    /// <summary>
    /// Builds one alternation pattern of every [#name] token; names smile and cry give
    /// (\[#smile\]|\[#cry\]). Each match is recorded by its start position, so "hi [#cry]" yields
    /// key 3. A match is kept only when some emoji's sequence equals the matched text.
    /// </summary>
    public Dictionary<int, EmojiVO> MatchAllEmojis(string text)
    {
        Dictionary<int, EmojiVO> dic = new Dictionary<int, EmojiVO>();

        List<EmojiVO> all = GetAllEmojis();

        if (all.Count == 0)
        {
            return dic;
        }

        string regBody = "(";

        regBody += @"\[#" + all[0].gdsInfo.expression_name + @"\]";

        for (int i = 1; i < all.Count; i++)
        {
            regBody += @"|\[#" + all[i].gdsInfo.expression_name + @"\]";
        }

        regBody += @")";

        Regex regex = new Regex(regBody);

        Match match = regex.Match(text);

        while (match.Success)
        {
            EmojiVO vo = all.Find(e =>
                {
                    return string.Equals(e.emojiInfo.sequence, match.Value);
                });

            if (vo != null && vo.emojiInfo != null)
            {
                dic.Add(match.Index, vo);
            }

            match = match.NextMatch();
        }

        return dic;
    }

    /// <summary>
    /// Turns every [#name] token that is not type 1 into "[", the translated name and "]"; type 1
    /// tokens are left as they are. Reads mEmojis directly, so DoInit must already have loaded it.
    /// </summary>
    public string ReplaceEmojiStr(string text)
    {
        for (int i = 0; i < mEmojis.Count; i++)
        {
            if (mEmojis[i].gdsInfo.expression_type == 1)
            {
                continue;
            }

            string me = "[#" + mEmojis[i].gdsInfo.expression_name + "]";
            string it = "[" + DI18n.T("chat_expression." + mEmojis[i].gdsInfo.expression_name) + "]";

            text = text.Replace(me, it);
        }

        return text;
    }
}
