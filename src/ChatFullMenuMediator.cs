/*
 * Runs the full-screen chat view: it picks the channel to show on open, wires the view's buttons,
 * toggles and callbacks to handlers here, and feeds incoming chat events into the view. Outgoing
 * text, emoji and voice messages go through ChatProxy.SendMessage, and its failure callback adds
 * the message to the list marked as failed. mIsUpdate gates live updates: it becomes true on the
 * ChatFullMenuOpened event and false in CloseFullChat, and received messages and refresh events
 * are ignored while it is false. mIsLockScreen decides whether a new message scrolls the list back
 * to its start or raises the new-message counter.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

public class ChatFullMenuMediator : Mediator<ChatFullMenu>
{
    /// <summary>
    /// Character cap shared by the counter label, the submit checks and OnChatInputValidate.
    /// </summary>
    private const int WORD_LIMIT = 300;
    /// <summary>
    /// Group id given to every channel toggle so UIToggle treats them as one exclusive set and
    /// GetActiveToggle can find the selected one.
    /// </summary>
    private const int CHANNEL_TOGGLE_GROUP = 98;
    /// <summary>
    /// Minimum gap, in CurrentServerTime units, between ChatProxy.LastMsgTimestamp and now before
    /// another text or emoji message may be sent.
    /// </summary>
    private const int MSG_COOLDOWN = 5;

    /// <summary>
    /// Default only; OnChannelChange and OnOpen overwrite it, and CloseFullChat stores it back into
    /// ChatProxy.
    /// </summary>
    private proto_structs.ChatChannelType mCurChannel = proto_structs.ChatChannelType.CH_REALM;

    /// <summary>
    /// True while the user has stopped auto-scrolling; new messages then bump mNewMsgCount instead
    /// of resetting the list position.
    /// </summary>
    private bool mIsLockScreen;
    /// <summary>
    /// Live-update flag: set in OnThisOpened, cleared in CloseFullChat.
    /// </summary>
    private bool mIsUpdate;
    
    /// <summary>
    /// Last length read from the input in OnChatInputChange; CheckAndSubmit and OnChatInputValidate
    /// compare it with WORD_LIMIT.
    /// </summary>
    private int mCurWordsNumber;

    /// <summary>
    /// Number shown on the new-message tip; cleared whenever the lock is released.
    /// </summary>
    private int mNewMsgCount;

    /// <summary>
    /// Caret index where emoji are inserted, saved on deselect and when the emoji selector closes,
    /// because the input no longer reports it while the selector is in use.
    /// </summary>
    private int mCursorPosition;

    public ChatFullMenuMediator()
    {
        
    }

    public override void OnRegister()
    {
        base.OnRegister();

        AddListeners();
    }

    public override void OnOpen(object param)
    {
        App.GUIMgr.SetViewCameraActive(false);

        // Entries whose type is not 2 always pass; type-2 entries pass only when their name equals
        // the trimmed text.
        View.emojiFilter = (name, type, text) =>
        {
            return type != 2 || string.Equals(name, text.Trim());
        };
        View.Init();

        var savedChannel = App.ProxyMgr.ChatProxy.saved_channelType;
        // A saved value of 0 means no channel was saved; the alliance channel also falls back to
        // realm when the player has no alliance id.
        if (savedChannel == 0 || (savedChannel == proto_structs.ChatChannelType.CH_ALLIANCE && string.IsNullOrEmpty(App.ProxyMgr.PlayerProxy.player.allianceId)))
            mCurChannel = proto_structs.ChatChannelType.CH_REALM;
        else
            mCurChannel = savedChannel;

        // Each toggle's GameObject name must be a ChatChannelType member name, or Enum.Parse
        // throws.
        foreach (var t in View.channels) 
            t.value = (int)Enum.Parse( typeof( proto_structs.ChatChannelType ), t.gameObject.name ) == (int)mCurChannel;

        ReloadChannel();

        // mIsUpdate is still false here unless a ChatFullMenuOpened event has already been
        // handled.
        Tupple<bool, proto_structs.ChatChannelType> prms = new Tupple<bool, proto_structs.ChatChannelType>();
        prms.Item1 = mIsUpdate;
        prms.Item2 = mCurChannel;
        App.EventMgr.Post( EventId.ChatFullMenuStateChange, prms );
    }

    public override void OnRemove()
    {
        base.OnRemove();

        App.GUIMgr.SetViewCameraActive(true);
    }

    /// <summary>
    /// Called once from OnRegister; the += and Add registrations would stack if it ran again.
    /// </summary>
    private void AddListeners()
    {
        AddListener(EventId.ChatMsgReceived, OnChatMsgReceived);
        AddListener(EventId.ChatFullMenuOpened, OnThisOpened);
        AddListener(EventId.ChatFullMenuClose, OnThisClose);
        AddListener(EventId.PlayerGMUpdated, OnPlayerGMUpdate);
        AddListener(EventId.RecordMaxTime, OnRecordMaxTime);

        AddListener(EventId.StartRecordVoiceData, OnStartRecordData);
        AddListener(EventId.FinishPlayVoiceTalk, OnPlayVoiceEnd);
        AddListener(EventId.StartPlayVoiceTalk, OnStartPlayVoice);
        AddListener(EventId.HeartBeat, (param) => View.UpdateServerTime());

        AddListener( EventId.CloseFullScreenDialogWhenEventMenuOpen, p => View.CloseSelf() );
        UIEventListener.Get(View.btnEmoji.gameObject).onClick += ShowEmojiSelector;

        UIEventListener.Get(View.btnSend.gameObject).onClick += OnSendBtnClicked;
        UIEventListener.Get(View.btnSetting.gameObject).onClick += OpenSetting;
        UIEventListener.Get(View.btnReturn.gameObject).onClick += CloseFullChat;

        // All three targets toggle the lock, so the new-message tip acts as an unlock button.
        UIEventListener.Get(View.btnLockScreen).onClick += LockScreen;
        UIEventListener.Get(View.btnUnlockScreen).onClick += LockScreen;
        UIEventListener.Get(View.newMsgTip).onClick += LockScreen;

        EventDelegate.Add(View.chatInput.onDeSelected, OnInputDeselected);
        EventDelegate.Add(View.chatInput.onChange, OnChatInputChange);

        // The group must be set before any toggle changes so OnChannelChange's GetActiveToggle
        // lookup sees these toggles.
        foreach (var t in View.channels)
        {
            t.group = CHANNEL_TOGGLE_GROUP;
            EventDelegate.Add(t.onChange, OnChannelChange);
        }

        View.dragAwayFromStartHandler = AutoLockScreen;
        View.dragToStartHandler = AutoCancelLockScreen;
        View.playerClickedHandler = PlayerClicked;
        View.resendHandler = Resend;
        View.senderVoiceHandler = SenderVoice;
        View.postChatStateHandler = PostChatState;
        View.emojiSelectorHandler = OnEmojiSelected;
        View.emojiSelectorCloseCallback = OnEmojiSelectorClosed;
    }

    private void OnRecordMaxTime(object param)
    {
        View.OnReocrdMaxTime();
    }

    private void OnStartRecordData(object param)
    {
        View.OnStartRecordVoiceData();
    }

    /// <summary>
    /// Runs on every toggle change, including the toggle being switched off, so a missing active
    /// toggle or an unchanged channel is ignored.
    /// </summary>
    private void OnChannelChange()
    {
        UIToggle active = UIToggle.GetActiveToggle(CHANNEL_TOGGLE_GROUP);
        if (active == null)
            return;

        var toChannel = (proto_structs.ChatChannelType)Enum.Parse(typeof(proto_structs.ChatChannelType), active.gameObject.name);
        if (toChannel == mCurChannel)
            return;

        // Without an alliance id the previous toggle is switched back on; that re-fires this
        // handler, which then stops at the same-channel check.
        if (toChannel == proto_structs.ChatChannelType.CH_ALLIANCE && string.IsNullOrEmpty(App.ProxyMgr.PlayerProxy.player.allianceId))
        {
            foreach (var t in View.channels)
            {
                var toggleValue = (proto_structs.ChatChannelType)Enum.Parse(typeof(proto_structs.ChatChannelType), t.gameObject.name);
                if (toggleValue == mCurChannel)
                {
                    t.value = true;
                    break;
                }
            }

            App.ProxyMgr.PlayerProxy.GuideToJoinAlliance();
            return;
        }

        mCurChannel = toChannel;
        ReloadChannel();

        Tupple<bool, proto_structs.ChatChannelType> prms = new Tupple<bool, proto_structs.ChatChannelType>();
        prms.Item1 = mIsUpdate;
        prms.Item2 = mCurChannel;
        App.EventMgr.Post( EventId.ChatFullMenuStateChange, prms );
    }

    private void OnChatInputChange()
    {
        // \p{Cs} matches UTF-16 surrogate halves. Assigning the cleaned value fires onChange
        // again, so the count is updated on that second call.
        var removedFontedChar = Regex.Replace( View.chatInput.value, @"\p{Cs}", string.Empty );
        if (!string.Equals(removedFontedChar, View.chatInput.value))
        {
            View.chatInput.value = removedFontedChar;
            return;
        }

        mCurWordsNumber = View.chatInput.curLength;
        View.wordsLimit.text = mCurWordsNumber + " / " + WORD_LIMIT;
        // At or above the limit the label gets the FULL_WORDS colour prefix, e.g. "300 / 300"
        // shown in that colour.
        if (mCurWordsNumber >= WORD_LIMIT)
            View.wordsLimit.text = ChatUtil.GetColor("FULL_WORDS") + mCurWordsNumber + " / " + WORD_LIMIT;
    }

    /// <summary>
    /// Characters above 0x2fff count as two. With 299 counted, adding one such character gives 301
    /// &gt; 300, so '\0' is returned in place of the character.
    /// </summary>
    private char OnChatInputValidate(string text, int charIndex, char addedChar)
    {
        int newNumber = mCurWordsNumber;
        if (addedChar > 0x2fff)
            newNumber += 2;
        else
            newNumber += 1;
        return newNumber > WORD_LIMIT ? '\0' : addedChar;
    }

    private void OnInputDeselected()
    {
        mCursorPosition = View.chatInput.cursorPosition;
    }

    /// <summary>
    /// The emoji sequence is sent as its own message; any text in the input is left as it is, and
    /// only its selection is cleared.
    /// </summary>
    private void OnChatEmojiSubmit(string emojiSequence)
    {
        CheckAndSubmit( emojiSequence, ( rp ) =>
        {
            if (!string.IsNullOrEmpty( View.chatInput.value ))
                View.chatInput.isSelected = false;
        }, ( rp ) =>
        {
            AddNewMsg( new ChatMessageTrans( rp ), false );
            if (!string.IsNullOrEmpty( View.chatInput.value ))
                View.chatInput.isSelected = false;
        } );
    }

    /// <summary>
    /// Text in the input is cleared on both success and failure; on failure it is also shown in the
    /// list marked as failed.
    /// </summary>
    private void OnChatInputSubmit()
    {
        CheckAndSubmit( View.chatInput.value, ( rp ) =>
        {
            View.chatInput.value = String.Empty;
            View.chatInput.isSelected = false;
            mCursorPosition = 0;
        }, ( rp ) =>
        {
            AddNewMsg( new ChatMessageTrans(rp), false );
            View.chatInput.value = String.Empty;
            View.chatInput.isSelected = false;
            mCursorPosition = 0;
        } );
    }

    /// <summary>
    /// Checks run in order and any failure drops the message: surrogates stripped, counter over
    /// WORD_LIMIT, empty or longer than WORD_LIMIT, whitespace only, a colour-tag pattern, then the
    /// cooldown. E.g. last send at 100 and server time 103 gives 3 &lt; 5, so a toast is shown.
    /// </summary>
    private void CheckAndSubmit( string msg, Action<proto_structs.RpChatMessage> sc, Action<proto_structs.RpChatMessage> fc )
    {
        msg = Regex.Replace( msg, @"\p{Cs}", string.Empty );

        if (mCurWordsNumber > WORD_LIMIT)
            return;

        if (string.IsNullOrEmpty( msg ) || msg.Length > WORD_LIMIT)
            return;

        var aString = msg.Trim();
        if (String.IsNullOrEmpty( aString ))
            return;
        // Bracketed six-hex-digit codes such as "[a1b2c3]" have NGUI colour-tag form, and any
        // message containing one is not sent.
        Regex format = new Regex(@"\[[a-f0-9]{6}\]", RegexOptions.IgnoreCase);
        var match = format.Match(msg);
        if (match.Success)
            return;

        if (App.ProxyMgr.ApplicationProxy.CurrentServerTime - App.ProxyMgr.ChatProxy.LastMsgTimestamp < MSG_COOLDOWN )
        {
            App.GUIMgr.ShowTextToaster(DI18n.T("chat.cooldown.tip"));
            return;
        }
        // The untrimmed message is sent; trimming was only used for the blank check.
        SendMsg(msg, sc, fc);
    }

    /// <summary>
    /// The first callback stores the reply and updates LastMsgTimestamp, which drives the cooldown;
    /// the success and failure callbacks pass that stored reply on, so they rely on it having run
    /// first.
    /// </summary>
    private void SendMsg( string msg, Action<proto_structs.RpChatMessage> sc, Action<proto_structs.RpChatMessage> fc )
    {
        proto_structs.RpChatMessage rp = null;
        App.ProxyMgr.ChatProxy.SendMessage( mCurChannel, msg, m => 
        {
            rp = m;
            App.ProxyMgr.ChatProxy.LastMsgTimestamp = rp.sendAt;
        }, proto_structs.ChatMsgType.TEXT, null, null, () =>
        {
            sc( rp );
        },
        () =>
        {
            fc( rp );
        });
    }

    private void ReloadChannel()
    {
        var msgs = App.ProxyMgr.ChatProxy.GetMsgByChannel(mCurChannel);
        View.InitChatMsg(msgs);
        // The system channel is read-only, so its input area is hidden.
        View.ShowInputArea(mCurChannel != proto_structs.ChatChannelType.CH_SYSTEM);
    }

    /// <summary>
    /// go may be null when called from OnThisClose. The channel is saved so the next OnOpen
    /// restores it.
    /// </summary>
    private void CloseFullChat(GameObject go)
    {
        App.ProxyMgr.ChatProxy.saved_channelType = mCurChannel;

        mIsUpdate = false;
        View.CloseSelf();
        App.GUIMgr.MainChrome.CloseChatFullMenu();
        View.FiniChatMsg();

        if (View.postChatStateHandler != null)
            View.postChatStateHandler(false);
    }

    private void ShowEmojiSelector(GameObject go)
    {
        View.btnEmoji.defaultColor = View.emojiBtnSelectedColor;
        View.emojiSelector.Show();
    }

    /// <summary>
    /// Type-1 emoji are inserted into the text at the saved caret if the result fits
    /// characterLimit; other types are sent at once and the selector closes.
    /// </summary>
    private void OnEmojiSelected(EmojiVO emoji)
    {
        if ( emoji.gdsInfo.expression_type == 1 )
        {
            if ( View.chatInput.value.Length + emoji.emojiInfo.sequence.Length <= View.chatInput.characterLimit )
            {
                
                // The caret can be past the end if the text shrank; e.g. text "hi" with caret 5 is
                // clamped to 2, and a 4-character sequence then leaves it at 6.
                mCursorPosition = Math.Min( mCursorPosition, View.chatInput.value.Length );
                View.chatInput.value = View.chatInput.value.Insert( mCursorPosition, emoji.emojiInfo.sequence );
                mCursorPosition += emoji.emojiInfo.sequence.Length;
            }
        }
        else
        {
            OnChatEmojiSubmit( emoji.emojiInfo.sequence );
            View.emojiSelector.Hide();
        }
    }

    private void OnEmojiSelectorClosed( )
    {
        View.btnEmoji.defaultColor = View.emojiBtnNormalColor;
        mCursorPosition = View.chatInput.cursorPosition;
    }
    private void OnSendBtnClicked(GameObject go)
    {
       OnChatInputSubmit();
    }

    private void OpenSetting(GameObject go)
    {
        App.GUIMgr.OpenDialog(GUIDialogId.ChatSetting);
    }

    /// <summary>
    /// Unlocking scrolls the list back to its start and clears the counter and tip before the
    /// buttons are swapped.
    /// </summary>
    private void LockScreen(GameObject go)
    {
        mIsLockScreen = !mIsLockScreen;
        if (!mIsLockScreen)
        {
            View.chatList.ResetPosition();

            mNewMsgCount = 0;
            View.HideNewMsgTip();
        }

        if (mIsLockScreen)
        {
            View.btnUnlockScreen.SetActive(true);
            View.btnLockScreen.SetActive(false);
        }
        else
        {
            View.btnUnlockScreen.SetActive(false);
            View.btnLockScreen.SetActive(true);
        }
    }

    /// <summary>
    /// Triggered by the view when the list is dragged away from its start; only a change of state
    /// touches the buttons.
    /// </summary>
    private void AutoLockScreen()
    {
        if (!mIsLockScreen)
        {
            mIsLockScreen = true;
            View.btnUnlockScreen.SetActive(true);
            View.btnLockScreen.SetActive(false);
        }
    }

    private void AutoCancelLockScreen()
    {
        if (mIsLockScreen)
        {
            mIsLockScreen = false;
            mNewMsgCount = 0;
            View.HideNewMsgTip();

            View.btnUnlockScreen.SetActive(false);
            View.btnLockScreen.SetActive(true);
        }
    }

    private void PlayerClicked(string playerId)
    {
        App.GUIMgr.OpenDialog(App.ProxyMgr.PlayerProxy.player.id == playerId ? GUIDialogId.PlayerInfo : GUIDialogId.PlayerInfo, playerId);
    }

    /// <summary>
    /// isSuccess false marks an entry whose send failed, which the view can offer to resend.
    /// </summary>
    private void AddNewMsg(ChatMessageTrans m, bool isSuccess = true)
    {
        View.AddMsg(m, isSuccess);

        if (!mIsLockScreen)
        {
            View.chatList.ResetPosition();
        }
        else
        {
            View.ShowNewMsgTip(mNewMsgCount += 1);
            View.KeepCurItemPos();
        }
    }

    /// <summary>
    /// After confirmation the failed item is taken out of View.msgs and sent again with its
    /// original channel, type and share info.
    /// </summary>
    private void Resend(GameObject go)
    {
        App.GUIMgr.OpenDialog(GUIDialogId.DoubleConfirm, new Tupple<string, Action>(DI18n.T("popup.send_failure"), () =>
        {
            var  item = go.GetComponentInParent<ChatItem>();
            var msg = item.vo;

            View.msgs.Remove(msg);

            string shareInfo = string.Empty;
            string chatMsg = msg.vo.proto.messageInfo.chatMessage;

            string cache_key = msg.vo.proto.messageInfo.chatMessage;
            bool isvoiceMsg = false;
            // Voice entries store a key whose first underscore-separated part is the duration, the
            // same text SenderVoice sends; the uploaded file id comes from ChatProxy's resend
            // cache, and the resend stops if no id is cached.
            if (msg.vo.proto.msgType == proto_structs.ChatMsgType.VOICE)
            {
                isvoiceMsg = true;
                string[] voiceInfo = cache_key.Split('_');
                if (voiceInfo == null || voiceInfo.Length <= 0)
                    return;

                string mSec = voiceInfo[0];
                shareInfo = App.ProxyMgr.ChatProxy.GetCachedResendVoice( cache_key );

                if (string.IsNullOrEmpty( shareInfo ))
                    return;
                chatMsg = mSec;
            }

            proto_structs.RpChatMessage rp = null;

            App.ProxyMgr.ChatProxy.SendMessage( msg.vo.proto.chatChannelType, chatMsg, m =>
            {
                rp = m;
                App.ProxyMgr.ChatProxy.LastMsgTimestamp = rp.sendAt;
            }, msg.vo.proto.msgType, msg.vo.proto.messageInfo.shareInfo, shareInfo, () =>
            {
                // A successful voice resend drops its cache entry; a failed one is added to the
                // list again as failed.
                if (isvoiceMsg)
                {
                    App.ProxyMgr.ChatProxy.RemoveResendCache(cache_key);
                }
            }, () =>
            {
                AddNewMsg( new ChatMessageTrans( rp ), false );
            } );
        } ));
    }

    /// <summary>
    /// Empty or zero-length recordings, and alliance-channel recordings without an alliance, only
    /// show an error message.
    /// </summary>
    private void SenderVoice( RecordFileInfo recordData )
    {
        if( recordData == null || recordData.seconds <=0 )
        {
            App.EventMgr.Post( EventId.ShowRecordingMessge, DI18n.T( "errors.voice.send_failure" ) );
            return;
        }

        if( mCurChannel == proto_structs.ChatChannelType.CH_ALLIANCE && !App.ProxyMgr.AllianceProxy.HasAlliance() )
        {
            App.EventMgr.Post( EventId.ShowRecordingMessge, DI18n.T( "errors.voice.send_failure" ) );
            return;
        }

        // The file is uploaded first; the message text is the duration in seconds, and the
        // returned file id is passed in the share-info argument.
        App.SoundRecordMgr.UpLoadFile( recordData.path, ( filePath, fileId ) =>
        {
            proto_structs.RpChatMessage rp = null;

            App.ProxyMgr.ChatProxy.SendMessage( mCurChannel, recordData.seconds.ToString(), m =>
            {
                rp = m;
                App.ProxyMgr.ChatProxy.LastMsgTimestamp = rp.sendAt;
            }, proto_structs.ChatMsgType.VOICE, null, fileId, () =>
            {
                App.EventMgr.Post(EventId.ShowRecordingMessge, DI18n.T( "dialog.voice.send_success" ) );
            },
            () =>
            {
                AddNewMsg(new ChatMessageTrans(rp), false);
                App.EventMgr.Post(EventId.ShowRecordingMessge, DI18n.T("errors.voice.send_failure"));
            } );
        } );
    }

    /// <summary>
    /// The parameter is expected to be a Tupple&lt;int, ChatMessageTrans&gt;; only the message is
    /// used. System messages show in every channel.
    /// </summary>
    public void OnChatMsgReceived(object param)
    {
        if (!mIsUpdate)
            return;

        var msgTuple = param as Tupple<int, ChatMessageTrans>;

        var msg = msgTuple.Item2;
        if (msg.proto.chatChannelType == mCurChannel || msg.proto.chatChannelType == proto_structs.ChatChannelType.CH_SYSTEM)
            AddNewMsg(msgTuple.Item2);
    }

    /// <summary>
    /// Guarded by mIsUpdate, so a repeated open event does not reload the list again.
    /// </summary>
    public void OnThisOpened(object param)
    {
        if (mIsUpdate)
            return;

        ReloadChannel();

        mIsUpdate = true;
    }

    public void OnThisClose(object param)
    {
        if ( !mIsUpdate )
            return;

        CloseFullChat( null );
    }

    /// <summary>
    /// Sent to the view as postChatStateHandler and called with false from CloseFullChat.
    /// </summary>
    void PostChatState(bool isOPen)
    {
        Tupple<bool, proto_structs.ChatChannelType> prms = new Tupple<bool, proto_structs.ChatChannelType>();
        prms.Item1 = isOPen;
        prms.Item2 = mCurChannel;
        App.EventMgr.Post( EventId.ChatFullMenuStateChange, prms );
    }

    /// <summary>
    /// The view is redrawn only while live updates are on.
    /// </summary>
    private void OnPlayVoiceEnd( object param )
    {
        if (mIsUpdate)
            View.RefreshData();
    }

    private void OnStartPlayVoice( object param )
    {
        if (mIsUpdate)
            View.RefreshData();
    }

    private void OnPlayerGMUpdate(object param)
    {
        if (mIsUpdate)
            View.RefreshData();
    }
}
