/*
 * Drives the expanded chat dialog. Init wires a virtualized ListView to the msgs list through
 * callbacks, pools item objects, creates the emoji selector and hooks press and drag events on the
 * voice button. Messages are stored oldest first in msgs and shown newest first, because the list
 * index counts back from the end. Voice recording is a state machine spread over boolean fields: a
 * press starts recording, OnStartRecordVoiceData marks that audio data began, and drag events
 * track whether the finger left the button. The release or OnReocrdMaxTime then decides whether to
 * send, cancel or interrupt, and ResetRecordVoice clears the per-press flags.
 */
using System;

using System.Collections;

using System.Collections.Generic;



using UnityEngine;







public class ChatFullMenu : GUIDialog

{

    private bool isStartPressed;

    private float startPressTime;

    /// <summary>
    /// RealTime of the last release of the voice button; a new press less than one second after it
    /// is treated as too frequent.
    /// </summary>
    private float lastPressTime;

    private bool isRecordStart;

    private GameObject selectBtn;

    private bool isDragOut;

    private bool isOnlyClick;

    private bool recordSucess;

    private bool isStartRecordData;

    private bool isClickFrequent;

    private bool isCanceled;



    public GameObject chatItemTemplate;



    public UIInput chatInput;

    public UILabel wordsLimit;



    public UIButton btnEmoji;

    public UIButton btnSend;

    public ListView chatList;

    public UIButton btnReturn;

    public GameObject btnLockScreen;

    public GameObject btnUnlockScreen;

    public GameObject inputArea;

    public GameObject cannotInputArea;



    public UIPlayTween[] lockTween;



    public GameObject newMsgTipPanel;                //新消息提示



    public GameObject newMsgTip;

    public UILabel newMsgCount;



    public GameObject emojiSelectorPos;

    public GameObject emojiSelectorTemp;

    [HideInInspector]					        	// emojiSelector

    public EmojiSelector emojiSelector;



    public UIButton btnVoiceTalk;						// 语音聊天按钮

	public UIButton btnSetting;							// notification setting

    public UILabel lblCannotInput;                      //因为聊天对象而不能发送信息
    public UILabel lblLockScreen;                       //锁定屏幕
    public UILabel lblUnlockScreen;                     //解除锁定
    

    public UILabel lblRealmC1;
    public UILabel lblCampC1;
    public UILabel lblAllianceC1;
    public UILabel lblRealmC2;
    public UILabel lblCampC2;
    public UILabel lblAllianceC2;
    public UILabel lblServerTime;
    public UILabel lblServerDate;



    public UIRect rectBg;

    

    //drag command

    public Action dragAwayFromStartHandler;

    public Action dragToStartHandler;

    public Action<string> playerClickedHandler;

    public Action<RecordFileInfo> senderVoiceHandler;

	public UIEventListener.VoidDelegate resendHandler;



    public Action<bool> postChatStateHandler;



    //emoji

    public Action<EmojiVO> emojiSelectorHandler;

    public Action emojiSelectorCloseCallback;

    public EmojiSprite.EmojiFilter emojiFilter;



    //频道列表

    public List<UIToggle> channels = new List<UIToggle>();



    public List<ChatMsgVO> msgs = new List<ChatMsgVO>();

    /// <summary>
    /// Base height of a chat item; GetItemHeight adds each message's own height to it, and returns
    /// it alone for an index with no message.
    /// </summary>
    public int mItemHeight = 180;

    /// <summary>
    /// Inactive item objects handed back by the list view, reused by GetItem before any new one is
    /// instantiated.
    /// </summary>
    private Queue<GameObject> mPool = new Queue<GameObject>();



    public Color emojiBtnNormalColor = new Color(242f / 255f, 186f / 255f, 79f / 255f);

    public Color emojiBtnSelectedColor = new Color(100f / 255f, 81f / 255f, 59f / 255f);

   





    // The panel is open default and when adding the first element,need to wait one frame to reset the post position.

    // otherwise,there is a problem that just row bar is displayed.

    IEnumerator LatePostOpenEvent()

    {

        yield return null;

        yield return null;



        App.EventMgr.Post(EventId.ChatFullMenuOpened, null);

        if (postChatStateHandler != null)

        {

            postChatStateHandler(true);

        }



    }



    /// <summary>

    /// 刷新服务器时间

    /// </summary>

    public void UpdateServerTime()

    {

        lblServerTime.text = App.ProxyMgr.ApplicationProxy.GetServerClock();

        lblServerDate.text = App.ProxyMgr.ApplicationProxy.GetServerDate();

    }



    public void Init()

    {

        InitStaticLabels();



        chatItemTemplate.SetActive(false);



        ChatItem chatItemTemp = chatItemTemplate.GetComponent<ChatItem>();

        // The inactive template's chat and system labels become the shared ChatUtil labels, get
        // the dialog's emoji filter added, and are processed once here before any list item is
        // built.
        ChatUtil.chatLable = chatItemTemp.msg_chat;

        ChatUtil.chatLable.emojiSprite.emojiFilter += emojiFilter;

        ChatUtil.chatLable.ProcessText();



        ChatUtil.systemLable = chatItemTemp.msg_system;

        ChatUtil.systemLable.emojiSprite.emojiFilter += emojiFilter;

        ChatUtil.systemLable.ProcessText();



        chatInput.label.maxLineCount = 1;

        btnUnlockScreen.SetActive(false);

        btnLockScreen.SetActive(true);



        InitListView();



        UpdateServerTime();



        InitBtn();



        App.SoundMgr.Play("se_other_chatfullmenu_expand");



        // LatePostOpenEvent runs as a task, so the opened event and postChatStateHandler(true)
        // fire only after Init has returned.
        App.TaskMgr.Exec(LatePostOpenEvent());



        InitEmojiGrid();

    }



    /// <summary>

    /// 初始化静态文本

    /// </summary>

    private void InitStaticLabels()

    {

        lblCannotInput.text = DI18n.T("chat.send_message_block");

        lblLockScreen.text = DI18n.T("chat.screenlock");

        lblUnlockScreen.text = DI18n.T("common.unlock");



        lblRealmC1.text = DI18n.T("dialog.chat.channel.ch_realm");

        lblCampC1.text = DI18n.T("dialog.chat.channel.ch_camp");

        lblAllianceC1.text = DI18n.T("dialog.chat.channel.ch_alliance");



        lblRealmC2.text = DI18n.T("dialog.chat.channel.ch_realm");

        lblCampC2.text = DI18n.T("dialog.chat.channel.ch_camp");

        lblAllianceC2.text = DI18n.T("dialog.chat.channel.ch_alliance");

    }



    /// <summary>
    /// Every ListView callback points to this dialog, so the list reads msgs only through
    /// GetItemCount, GetItemHeight and UpdateItemData.
    /// </summary>
    void InitListView()

    {

        chatList.getItemHandler = GetItem;

        chatList.returnItemHandler = ReturnItem;

        chatList.getItemCountHandler = GetItemCount;

        chatList.getItemHeightHandler = GetItemHeight;

        chatList.updateItemDataHandler = UpdateItemData;

        chatList.dragAwayFromStartHandler = OnListDragAwayFromStart;

        chatList.dragToStartHandler = OnListDragToStart;

    }



    public void InitEmojiGrid()
    {
        GameObject obj = (GameObject)Instantiate(emojiSelectorTemp);
        Utils.AddChildAndReset(emojiSelectorPos, obj);
        emojiSelector = obj.GetComponent<EmojiSelector>();
		emojiSelector.Init(EmojiSelector.ShowType.Both);
		emojiSelector.Hide();
        // The handlers are copied at this moment, so emojiSelectorHandler and
        // emojiSelectorCloseCallback must be assigned before Init; later changes to these fields
        // do not reach the selector.
        emojiSelector.emojiSelectedHandler = emojiSelectorHandler;
        emojiSelector.EmojiSelectorCloseCallback = emojiSelectorCloseCallback;
    }



    /// <summary>
    /// Maps a list index to a message counting back from the end of msgs: with 5 messages, index 0
    /// gives msgs[4], the last added, and index 4 gives msgs[0]; index 5 or more returns null.
    /// </summary>
    ChatMsgVO GetMsgVOByIndex(int index)
    {
        if (index > msgs.Count - 1)
        {
            return null;
        }

        return msgs[msgs.Count - 1 - index];
    }

    #region Chat



    //release all data.used in history clear

    public void FiniChatMsg()

    {

        // Clearing msgs before ReloadData makes GetItemCount return 0; ResetPosition then moves
        // the list back to its start.
        msgs.Clear();

        chatList.ReloadData();

        chatList.ResetPosition();

    }



    //initChatOrConnectSucceedList

    public void InitChatMsg(List<ChatMessageTrans> allMsg)

    {

        // Replaces the whole list, wrapping every loaded message with the success flag set to
        // true.
        msgs.Clear();

        foreach (ChatMessageTrans cmt in allMsg)

        {

            msgs.Add(new ChatMsgVO(cmt,true));

        }



        chatList.ReloadData();

        chatList.ResetPosition();

    }



    public void RefreshData()

    {

        chatList.ReloadData();

    }



    public void AddMsg(ChatMessageTrans msg, bool isSuccess)

    {

        // The appended message becomes index 0 of the list view after ReloadData; the scroll
        // position is not reset here.
        msgs.Add(new ChatMsgVO(msg,isSuccess));

        chatList.ReloadData();

    }



    public void ShowInputArea(bool isShow)

    {

        inputArea.SetActive(isShow);

        cannotInputArea.SetActive(!isShow);

    }



    public void ShowNewMsgTip(int msgCount)

    {

        newMsgTipPanel.SetActive(true);

        Dictionary<string, object> dic = new Dictionary<string, object>();

        // The count is passed under the key newMsgCount for the localized template to substitute.
        dic.Add("newMsgCount", msgCount);

        newMsgCount.text = DI18n.T("chat.newmessage", dic);

    }



    public void HideNewMsgTip()

    {

        newMsgTipPanel.SetActive(false);

    }



    /// <summary>

    /// 当在下面时收到新信息,要保存之前的item位置

    /// </summary>

    public void KeepCurItemPos()

    {

        // Scrolls by the height of index 0, the newest message, so after one message is added the
        // items already visible stay where they were.
        float h = chatList.getItemHeightHandler(0);

        chatList.MoveScrollView(new Vector3(0, h));

    }



    #endregion



    #region Handle VoiceEvent



    /// <summary>
    /// On press it checks the microphone, press frequency and permission before recording; on
    /// release it classifies the gesture by hold time and flags, then posts the matching chat UI
    /// state.
    /// </summary>
    private void OnPressTalkBtn(GameObject btn, bool isPressed)

    {

        if (isPressed)

        {

            // Without a microphone it returns before any flag is set, so the later release finds
            // isStartPressed false and only resets.
            if (!App.ProxyMgr.ChatProxy.HasMicrophone)

            {

                App.GUIMgr.OpenConfirmation(DI18n.T("errors.microphone_not_found"),null);

                return;

            }



            isStartPressed = true;

            recordSucess = false;

            // A press less than one second after the previous release, for example release at 10.2
            // s and press at 10.8 s, is rejected: any running recording is interrupted, the
            // ClickFrequent state is posted and the flags are cleared.
            startPressTime = RealTime.time;

            //用戶點擊過於頻繁

            if (Mathf.Abs(startPressTime - lastPressTime) < 1f)

            {

                if (App.SoundRecordMgr.IsRecording)

                {

                    App.SoundRecordMgr.InterruputRecord();

                }



                isClickFrequent = true;

                App.GUIMgr.MainChrome.ShowMicrophoneMenu();

                App.EventMgr.Post(EventId.ChatUIStateEvent, ChatProxy.ChatUIStateEvent.ClickFrequent);

                isStartPressed = false;

                ResetRecordVoice();

                return;

            }



            if (!App.ProxyMgr.ChatProxy.HasMicrophoneAuth)

            {

                // Authorization is requested in a task and this press ends without recording;
                // isStartPressed is already true, so the release is handled as a short click or an
                // interrupt.
                App.TaskMgr.Exec(ReqMicrophonAuth());

                return;

            }



            // A recording still flagged as started is interrupted before the new one begins.
            if (isRecordStart)

            {

                App.SoundRecordMgr.InterruputRecord();

            }



            selectBtn = btn;

            StartRecording();

        }

        else

        {

            // The release time also becomes the reference for the frequency check on the next
            // press.
            lastPressTime = RealTime.time;

            float pressTime = Mathf.Abs(lastPressTime - startPressTime);



            if (!isStartPressed)

            {

                ResetRecordVoice();

                return;

            }



            recordSucess = false;

            if (!isClickFrequent)

            {

                //单击

                if (pressTime < 1f)

                {

                    // Held less than one second: the recording is dropped and the press counts as
                    // a plain click.
                    App.SoundRecordMgr.InterruputRecord();

                    isOnlyClick = true;

                }

                //完成录制没有drag出去,发送录制声音

                else if (!isDragOut && isRecordStart && isStartRecordData)

                {

                    // Sending needs all three: the finger still on the button, recording started,
                    // and OnStartRecordVoiceData already called.
                    App.SoundRecordMgr.StopRecord();

                    if (senderVoiceHandler != null)

                    {

                        senderVoiceHandler(App.SoundRecordMgr.GetMyRecordFileInfo());

                    }



                    recordSucess = true;

                }

                //录制时drag出去,发现取消

                else if (isDragOut && isRecordStart && isStartRecordData)

                {

                    // Released after dragging off the button while recording: the recording is
                    // discarded and marked canceled.
                    isCanceled = true;

                    App.SoundRecordMgr.InterruputRecord();

                }

                //其他情况,中断录制

                else

                {

                    App.SoundRecordMgr.InterruputRecord();

                }

            }



            // Only one state is reported per release, in this priority: sent, plain click,
            // canceled, otherwise the record menu is simply closed.
            if (recordSucess)

            {

                App.EventMgr.Post(EventId.CloseRecordMenu, null);

            }

            else if (isOnlyClick)

            {

                App.GUIMgr.MainChrome.ShowMicrophoneMenu();

                App.EventMgr.Post(EventId.ChatUIStateEvent, ChatProxy.ChatUIStateEvent.OnlyClick);

            }

            else if (isCanceled)

            {

                App.GUIMgr.MainChrome.ShowMicrophoneMenu();

                App.EventMgr.Post(EventId.ChatUIStateEvent, ChatProxy.ChatUIStateEvent.Cancel);

            }

            else

            {

                App.EventMgr.Post(EventId.CloseRecordMenu, null);
            }


            ResetRecordVoice();

        }

    }

    

    void OnDragOut(GameObject btn)

    {

        // Marks the drag as out only after a press has set selectBtn and the touch has left that
        // button; the out flag stops DragOut from being posted again until the finger comes back.
        if (UICamera.currentTouch.current != selectBtn && !isDragOut && selectBtn != null)

        {

            isDragOut = true;

            App.EventMgr.Post(EventId.ChatUIStateEvent, ChatProxy.ChatUIStateEvent.DragOut);

        }

    }



    void OnDragOver(GameObject btn)

    {

        // Dragging back onto the pressed button clears the out flag and posts DrgBack, so a later
        // release can send again.
        if (isDragOut && selectBtn != null && UICamera.currentTouch.current == selectBtn)

        {

            isDragOut = false;

            App.EventMgr.Post(EventId.ChatUIStateEvent, ChatProxy.ChatUIStateEvent.DrgBack);

        }



    }



    #endregion



    private void StartRecording()

    {

        isRecordStart = true;



        // Any voice playback and auto-play are stopped around starting the recorder.
        App.VoiceTalkPlayMgr.StopAllPlay();



        App.SoundRecordMgr.StartRecord();

        App.ProxyMgr.ChatProxy.CancelAutoPlay();

    }



    private void StopRecording()

    {

        App.SoundRecordMgr.StopRecord();

        ResetRecordVoice();

    }



    private void ResetRecordVoice()

    {

        isStartPressed = false;

        isDragOut = false;

        isRecordStart = false;

        isClickFrequent = false;

        selectBtn = null;

        isStartRecordData = false;

        isOnlyClick = false;

        recordSucess = false;

        isCanceled = false;

    }



    private void CancelRecord()

    {

        App.SoundRecordMgr.InterruputRecord();

    }



    //录制超时

    public void OnReocrdMaxTime()

    {

        // At the recording time limit, a finger off the button means cancel; otherwise the
        // recording is sent only when a press is active and audio data has started.
        if (isDragOut)

        {

            App.GUIMgr.MainChrome.ShowMicrophoneMenu();

            App.EventMgr.Post(EventId.ChatUIStateEvent, ChatProxy.ChatUIStateEvent.Cancel);

            ResetRecordVoice();

        }

        else

        {

            if (selectBtn != null && isStartRecordData && isRecordStart)

            {

                // StopRecording already calls ResetRecordVoice, clearing isStartPressed and
                // selectBtn, so the later button release only resets state and does not send a
                // second time; recordSucess is set again after that reset.
                StopRecording();

                if (senderVoiceHandler != null)

                {

                    senderVoiceHandler(App.SoundRecordMgr.GetMyRecordFileInfo());

                }



                recordSucess = true;

            }

        }

    }



    public void OnStartRecordVoiceData()

    {

        isStartRecordData = true;

    }



    private void InitBtn()

    {

        UIEventListener lis = UIEventListener.Get(btnVoiceTalk.gameObject);

        lis.onPress = OnPressTalkBtn;

        lis.onDragOut = OnDragOut;

        lis.onDragOver = OnDragOver;

    }



    IEnumerator ReqMicrophonAuth()

    {

        // The prompt result is read back through HasMicrophoneAuth after the request completes.
        yield return Application.RequestUserAuthorization(UserAuthorization.Microphone);

        if (!App.ProxyMgr.ChatProxy.HasMicrophoneAuth)

        {

            App.GUIMgr.OpenConfirmation(DI18n.T("errors.voice.no_access"),null);

        }

    }



    /// <summary>
    /// Reuses a pooled object when one exists; listeners are attached only to newly instantiated
    /// items, using playerClickedHandler and resendHandler as they are at that moment, and pooled
    /// items keep theirs.
    /// </summary>
    GameObject GetItem(int index)
    {
        GameObject item = null;
        if (mPool.Count > 0)
        {
            item = mPool.Dequeue();
        }
        else
        {
            item = (GameObject)Instantiate(chatItemTemplate);
            ChatItem itemScr = item.GetComponent<ChatItem>();
            itemScr.AddListeners(playerClickedHandler);
			UIEventListener.Get(itemScr.btnResend.gameObject).onClick += resendHandler;
		}
		item.SetActive(true);
		return item;

    }



    void ReturnItem(GameObject item, int index)
    {
        // Deactivated and queued for reuse instead of destroyed.
        item.SetActive(false);
        mPool.Enqueue(item);

    }



    int GetItemCount()
    {
        return msgs != null ? msgs.Count : 0;

    }



    /// <summary>

    /// 文本需要的高度

    /// </summary>

    float GetItemHeight(int index)
    {
        // The height is the message's own height plus mItemHeight, for example 40 + 180 = 220; an
        // index past the end gets just mItemHeight.
        ChatMsgVO chatMsg = GetMsgVOByIndex(index);

        if (chatMsg == null)
        {
            return mItemHeight;
        }



        return chatMsg.height + mItemHeight;

    }



    void UpdateItemData(GameObject item, int index)
    {
        ChatItem chatItem = item.GetComponent<ChatItem>();
        chatItem.SetData(GetMsgVOByIndex(index));
        // Assigned with = here, so each reused item gets exactly this filter, unlike the += used
        // in Init for the shared labels.
        chatItem.msg_chat.emojiSprite.emojiFilter = emojiFilter;

    }



    void OnListDragAwayFromStart()
    {
        // Forwards the list's drag events to the owner's handlers, which are called without a null
        // check and so must be assigned before the list is dragged.
        dragAwayFromStartHandler();

    }

    void OnListDragToStart()
    {
        dragToStartHandler();

    }

}
