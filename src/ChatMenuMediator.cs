/*
 * Drives the compact chat panel. It rebuilds the panel's message list from the chat proxy when the
 * channel filter changes, when a relogin succeeds and after each message arrives. A click on the
 * panel opens the full chat dialog unless the event menu is active. Joining a rally from chat
 * looks up the mass march first. If the march is unknown it is requested, and the reply re-enters
 * the same handler through the stored march id. During the first-time experience the panel is
 * either hidden or registered as a tutorial trigger.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using proto_structs;

public class ChatMenuMediator : Mediator<ChatMenu>
{
    /// <summary>
    /// These two heights are the endpoints of the scale animations: AHeight is the small height and
    /// BHeight the large one.
    /// </summary>
    public int AHeight = 230;
    public int BHeight = 610;

    private BaseAnimation scale2Large;
    private BaseAnimation scale2Small;
    private bool isLargeScale = false;
    private bool isScaling = false;
    float scaleDuration = 0.1f;

    /// <summary>
    /// Holds the last value returned by GetChannelFilter, overwritten on every filter refresh.
    /// </summary>
    private int channelsFilter = -1;

    private List<EmojiVO> mEmojis = new List<EmojiVO>();


    public override void OnRegister()
    {
        base.OnRegister();
        AddListeners();
    }

    public override void OnOpen(object param)
    {
        InitAnimation();

        // The view accepts only emojis whose type is 1; name and text are not checked.
        View.emojiFilter = delegate (string name, int type, string text)
        {
            if (type == 1)
            {
                return true;
            }
            return false;
        };

        View.Init();

        // Fills the list once on open, so existing messages show before any event arrives.
        OnChatFilterUpdated(null);
        UIEventListener.Get(this.gameObject).onClick += OpenFullChat;
        if (AppEnv.IsFTE)
        {
            // Passing false hides the panel until FTEFinish reactivates it.
            OnFteInit(false);
        }
    }

    private void InitAnimation()
    {
        var anchor = gameObject.GetComponent<GUIAnchor>();

        // Both animations keep the anchor's current width and change only the height, e.g. 230 to
        // 610 over scaleDuration (0.1) seconds with linear easing.
        scale2Large = new GUIAnchorScaleAnimation(anchor,
            new Vector2(anchor.Width, AHeight),
            new Vector2(anchor.Width, BHeight),
            scaleDuration);

        scale2Small = new GUIAnchorScaleAnimation(anchor,
            new Vector2(anchor.Width, BHeight),
            new Vector2(anchor.Width, AHeight),
            scaleDuration);
            
        scale2Large.easeType = GoEaseType.Linear;
        scale2Small.easeType = GoEaseType.Linear;

        // After scaling, the box collider is resized to the new anchor size and centred half a
        // width right and half a height down, e.g. width 400 and height 610 give centre (200,
        // -305).
        scale2Large.completeHandler = () =>
           {
               isScaling = false;
               View.RefreshMsg();
               gameObject.GetComponent<BoxCollider>().size = new Vector3(anchor.width, anchor.height);
               gameObject.GetComponent<BoxCollider>().center = new Vector3(anchor.width / 2f, anchor.height / -2f);
           };
        scale2Small.completeHandler = () =>
        {
            isScaling = false;
            View.RefreshMsg();
            gameObject.GetComponent<BoxCollider>().size = new Vector3(anchor.width, anchor.height);
            gameObject.GetComponent<BoxCollider>().center = new Vector3(anchor.width / 2f, anchor.height / -2f);
        };
    }

    private void AddListeners()
    {
        AddListener(EventId.ChatMsgReceived, OnChatMsgReceived);
        AddListener(EventId.ChatFilterUpdated, OnChatFilterUpdated);
        // A relogin reuses the filter handler, so the list is rebuilt from the proxy's current
        // messages.
        AddListener(EventId.ReloginSuccess, OnChatFilterUpdated);
        AddListener(EventId.FTEInited, OnFteInit);
        AddListener(EventId.FTEFinish, OnFteFinish);
        AddListener(EventId.RecordMaxTime, OnRecordMaxtime);
        AddListener(EventId.StartRecordVoiceData, OnStartRecordData);
        AddListener(EventId.DialogClosed, OnDialogClosed);
        AddListener(EventId.DialogOpened, OnDialogOpened);
        AddListener(EventId.JoinRallyFromChat, OnJoinRallyFromChat);
    }

    private void OnRecordMaxtime(object param)
    {
    }
    private void OnStartRecordData(object param)
    {
    }

    private void OpenFullChat(GameObject go)

    {
        // While the event menu is active, a click does nothing.
        if (!App.GUIMgr.MainChrome.eventMenu.Activated)
        {
            App.EventMgr.Post(EventId.CloseRecordMenu, null);
            App.GUIMgr.MainChrome.OpenChatFullMenu();
            App.GUIMgr.OpenDialog(GUIDialogId.newChatFullMenu);
        }
    }

    /// <summary>
    /// March id awaiting a RequestMassMarchInfo reply; the success handler reads and clears it, and
    /// each new join request clears it first.
    /// </summary>
    private string waitToReceiveMarchId_;

    private void HandleJoinRallyFromChat(string marchId)
    {
        var marchInfo = App.ProxyMgr.MarchProxy.GetMassMarchInfo(marchId);
        if (marchInfo == null)
        {
            waitToReceiveMarchId_ = marchId;
            App.ProxyMgr.MarchProxy.RequestMassMarchInfo(
                marchId, MassMarchType.MASS_MARCH_TYPE_ATTACK, OnMarchInfoSuccess, OnMarchInfoError);
        }
        else if (marchInfo.marchStatus == MarchStatus.MARCH_STATUS_WAIT_MASS)
        {
            App.EventMgr.Post(EventId.ChatFullMenuClose, null);
            MassUtils.MoveToCastle(marchInfo.from, marchId);
        }
        else
        {
            App.GUIMgr.ShowTextToaster(DI18n.T("toaster.rally_expired"));
        }
    }

    private void OnMarchInfoSuccess()
    {
        // The id is cleared before re-entering the handler; because the info is then checked
        // non-null, the handler goes straight to the status check instead of requesting again.
        var marchId = waitToReceiveMarchId_;
        waitToReceiveMarchId_ = null;
        var marchInfo = App.ProxyMgr.MarchProxy.GetMassMarchInfo(marchId);
        if (marchInfo == null)
        {
            return;  // 以超时处理
        }
        HandleJoinRallyFromChat(marchId);
    }

    private void OnMarchInfoError()
    {
        App.GUIMgr.ShowTextToaster(DI18n.T("toaster.rally_expired"));
        waitToReceiveMarchId_ = null;
    }

    private static EmojiSprite.EmojiFilter cachedEmojiFilter;

    private void OnChatMsgReceived(object param)
    {
        // The message is the tuple's second item; the int item is not used here.
        Tupple<int, ChatMessageTrans> tuple = param as Tupple<int, ChatMessageTrans>;

        // System messages bypass the channel filter and are always added.
        if (tuple.Item2.proto.chatChannelType == ChatChannelType.CH_SYSTEM )
        {
            View.AddMsg(tuple.Item2);
            return;
        }
        // The channel is converted by name, so every non-system ChatChannelType name must also
        // exist in ChannelSave, or Enum.Parse throws.
        ChatProxy.ChannelSave type = (ChatProxy.ChannelSave)Enum.Parse(typeof(ChatProxy.ChannelSave), tuple.Item2.proto.chatChannelType.ToString());

        if (App.ProxyMgr.ChatProxy.IsChannelFiltered(type))
        {
            View.AddMsg(tuple.Item2);
        }

        // Accepted messages are appended and then the whole list is rebuilt, so the view gets both
        // AddMsg and InitChatMsg for them.
        OnChatFilterUpdated(null);
    }

    private void OnChatFilterUpdated(object param)
    {
        var chatProxy = App.ProxyMgr.ChatProxy;
        var channelFilter = chatProxy.GetChannelFilter();
        channelsFilter = channelFilter;

        var allMsg = App.ProxyMgr.ChatProxy.GetAllMsg();
        // Keeps the proxy's keys, so the view receives the same message ids.
        var filteredMsg = new Dictionary<int, ChatMessageTrans>();

        foreach (var kvp in allMsg)
        {
            if (kvp.Value.proto.chatChannelType == ChatChannelType.CH_SYSTEM) 
            {
                filteredMsg.Add(kvp.Key, kvp.Value);
            }else
            {
                ChatProxy.ChannelSave type = (ChatProxy.ChannelSave)Enum.Parse(typeof(ChatProxy.ChannelSave), kvp.Value.proto.chatChannelType.ToString());
                if(chatProxy.IsChannelFiltered(type))
                {
                    filteredMsg.Add(kvp.Key, kvp.Value);
                }
            }
            
        }

        View.InitChatMsg(filteredMsg);
    }

    private void OnFteFinish(object param)
    {
        Utils.SetActive(this.gameObject, true);
    }

    private void OnFteInit(object param)
    {
        // The param must be a boxed bool, since a null or non-bool value throws on this cast. With
        // true the panel becomes the "mainChromeChatMenu" tutorial trigger.
        bool isFte = (bool)param;

        if (!isFte)
        {
            Utils.SetActive(this.gameObject, false);
        }
        else
        {
            FTEMask.AddTrigger("mainChromeChatMenu", gameObject);
        }
    }

    private void OnDialogClosed(object param)
    {
        View.OnDialogClosed();
    }

    private void OnDialogOpened(object param)
    {
        View.OnDialogOpened();
    }

    private void OnJoinRallyFromChat(object param)
    {
        string marchId = param as string;
        // Drops any march id still waiting on an earlier request; an empty or non-string param
        // does nothing further.
        waitToReceiveMarchId_ = null;
        if (!string.IsNullOrEmpty(marchId))
        {
            HandleJoinRallyFromChat(marchId);
        }
    }
}
