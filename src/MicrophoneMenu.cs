/*
 * Drives the voice recording popup: its state icon, hint text, tip text and a two-sided volume
 * meter. Calls from the mediator switch it between recording, sending, drag-to-cancel and several
 * tip states, and most tip states schedule hiding after 2 seconds. Update runs only while the menu
 * is shown. It counts down the hide delay while no recording is in progress, and samples
 * SoundRecordMgr.Volume every 0.2 seconds while recording with the meter visible. Hiding goes
 * through HideSelf, which also tells the main chrome to end recording.
 */
using UnityEngine;
using System.Collections;

public class MicrophoneMenu : ChromeIconsMenu
{
    /// <summary>
    /// Seconds between volume samples in Update.
    /// </summary>
    const float checkFrequency = 0.2f;

    public UILabel lbTipInfo;
    public UILabel lbSendInfo;
    public UISprite sprState;

    public GameObject[] volumePoint_L;
    public GameObject[] volumePoint_R;
    public GameObject voiceGroup;
    public GameObject sendBg;
    public GameObject tipBg;

    /// <summary>
    /// openstate gates Update and isRecordStart pauses the hide countdown. isStartRecordData marks
    /// that data recording has begun and picks send over record icons, and showVolume gates meter
    /// sampling.
    /// </summary>
    bool openstate = false;
	bool isRecordStart = false;
    bool isHiding = false;
    bool isStartRecordData = false;
    bool showVolume = false;
    float delta = 0;


    #region openclose

    public override void InitMenu(Chrome chrome)
    {
        base.InitMenu(chrome);
        var uiPanel = GetComponent<UIPanel>();
        // Opening fades the panel alpha from 0 to 1 and closing from 1 to 0, both linearly over
        // the configured durations.
        openingAnim = new FloatPropertyUpdateAnimation(uiPanel, 0, 1, "alpha", this.openDuration) { easeType = GoEaseType.Linear };
        closingAnim = new FloatPropertyUpdateAnimation(uiPanel, 1, 0, "alpha", this.closeDuration) { easeType = GoEaseType.Linear };
    }

    public override IEnumerator Open(params object[] args)
    {
        return base.Open(args);
    }

    #endregion    

    #region public api
    
    /// <summary>
    /// Maps 0-100 to lit points, always the same index on both sides; both arrays need at least ten
    /// entries.
    /// </summary>
    public void SetVolume(int value)
    {
        if (value < 0)
            value = 0;
        if (value > 100)
            value = 100;
        // Below 10 nothing is lit, and 10 to 29 lights only point 0.
        if (value < 10)
        {
            for (int i=0; i < 10; i++)
            {
                volumePoint_L[i].SetActive(false);
                volumePoint_R[i].SetActive(false);
            }
        }
        else if (value >= 10 && value < 30)
        {
            for (int i = 0; i < 10; i++)
            {
                if (i != 0)
                {
                    volumePoint_L[i].SetActive(false);
                    volumePoint_R[i].SetActive(false);
                }
                else
                {
                    volumePoint_L[i].SetActive(true);
                    volumePoint_R[i].SetActive(true);
                }
            }
        }
        else if (value >= 30 && value < 78)  //[30,78)
        {                        
            volumePoint_L[0].SetActive(true);
            volumePoint_R[0].SetActive(true);
            // Example: value 54 gives (54-30)/8 = 3, lighting points 0, 1 and 2; value 77 gives 5,
            // lighting points 0 to 4.
            int showCount = (value - 30) / 8;
            for(int i=1; i< 10; i++)
            {
                GameObject left = volumePoint_L[i];
                GameObject right = volumePoint_R[i];
                if (i < showCount)
                {
                    left.SetActive(true);
                    right.SetActive(true);
                }
                else
                {
                    left.SetActive(false);
                    right.SetActive(false);
                }
            }
        }
        else
        {
            // 78 and above, up to the clamped 100, light all ten points.
            for(int i = 0; i < 10; i++)
            {
                volumePoint_L[i].SetActive(true);
                volumePoint_R[i].SetActive(true);
            }
        }
    }

    /// <summary>
    /// Setting volume 0 turns every point off.
    /// </summary>
    private void Reset()
    {
        SetVolume(0); //重置音量大小        
        lbTipInfo.text = string.Empty;
        lbSendInfo.text = string.Empty;
        isDragOut = false;
        isRecordStart = false;
        isStartRecordData = false;  //重置开始录音数据
        isHiding = false;            
        showVolume = false;
    }

    /// <summary>
    /// 隐藏自己
    /// </summary>
    public void HideSelf()
    {
        openstate = false;
        isHiding = false;
        // Every hide path, timed or not, also ends recording on the main chrome.
        App.GUIMgr.MainChrome.EndRecordVoice();
    }

    /// <summary>
    /// 显示自己
    /// </summary>
    public void ShowSelf()
    {
        openstate = true;
    }

    public void DoInit()
    {
        GUIAnchor anchor = this.gameObject.GetComponent<GUIAnchor>();
        if(anchor != null)
        {
            anchor.UpdateToAnchor();
            anchor.ForceUpdateLayouts(false);
        }   
        openstate = false;
        isHiding = false;
    }

    /// <summary>
    /// Starts the countdown that Update advances; a later call simply restarts it.
    /// </summary>
    private void DelayHide(float second)
    {
        isHiding = true;
        hidingTime = second;
    }

    /// <summary>
    /// The countdown is zeroed only while the menu is open; isHiding is cleared either way.
    /// </summary>
    private void CancelDelayHide()
    {
        if (isHiding && openstate)
        {
            hidingTime = 0;
        }
        isHiding = false;
    }

    float hidingTime = 0;

    /// <summary>
    /// Coroutine form of the delayed hide: after waiting, it hides only if no recording is in
    /// progress.
    /// </summary>
    IEnumerator DelayHideCo(float second)
    {
        isHiding = true;
        yield return new WaitForSeconds(second);        
        if (!isRecordStart)
            HideSelf();
        isHiding = false;
    }

    public void StartRecord() //点击开始录音
    {
        // A pending hide from an earlier tip is cancelled first, so it cannot close the new
        // recording popup.
        CancelDelayHide(); //取消延时关闭
        Reset(); //重置录音菜单设置       
        ShowSelf();
        Utils.SetActive(voiceGroup, true);  //开启容积
        showVolume = true;
        lbSendInfo.text = DI18n.T("dialog.voice.please_speak");
        sendBg.SetActive(true);
        lbTipInfo.text = string.Empty;
        tipBg.SetActive(false);
        sprState.gameObject.SetActive(true);        
        sprState.spriteName = "voice_record";        
        isRecordStart = true;
    }

    public void StartRecordData ()  //开始上传语音数据
    {
        lbTipInfo.text = string.Empty;
        tipBg.SetActive(false);
        // isDragOut, set by drag events, decides whether releasing now means send or cancel.
        if (!isDragOut)
        {
            lbSendInfo.text = DI18n.T("dialog.voice.release_to_send");
            sprState.spriteName = "voice_send";
        }
        else
        {
            lbSendInfo.text = DI18n.T("dialog.voice.move_to_cancel");
            sprState.spriteName = "voice_cancel";
        }
        sprState.gameObject.SetActive(true);
        sendBg.SetActive(true);
        showVolume = true;
        isStartRecordData = true;
    }

    public void OnNoSpeak()
    {        
        // Tips show the menu if it was hidden and drop any older countdown before scheduling their
        // own.
        if(isHiding)
        {
            CancelDelayHide();
        }
        if (!openstate)
            ShowSelf();  //显示菜单
        Utils.SetActive(voiceGroup, false);
        showVolume = false;
        lbTipInfo.text = DI18n.T("dialog.voice.no_sound");
        tipBg.SetActive(true);
        sendBg.SetActive(false);
        lbSendInfo.text = string.Empty;
        DelayHide(2);//延迟关闭
    }

    public void EndRecordVoice()
    {
        isRecordStart = false;
        isStartRecordData = false;
        showVolume = false;
        HideSelf();
    }

    #endregion

    #region Unity Event

    void Update()
    {
        if (!openstate) return;
        // The countdown pauses while isRecordStart is true, so a tip shown during recording stays
        // until that flag is cleared.
        if(hidingTime > 0 && !isRecordStart)
        {
            hidingTime -= Time.deltaTime;
            if (hidingTime <= 0 && openstate)
            {
                HideSelf();
                hidingTime = 0;
            }
        }
        if (!isRecordStart || !showVolume) return;
        delta += Time.deltaTime;
        if (delta >= checkFrequency)
        {
            // Subtracting the period keeps the leftover time, so sampling stays near five times a
            // second despite uneven frame times.
            delta -= checkFrequency;
            SetVolume(App.SoundRecordMgr.Volume);
        }
    }    
    #endregion

    #region 拖动处理

    bool isDragOut = false;
    
    public void OnChatUIStateRecv(ChatProxy.ChatUIStateEvent ev)
    {
        switch (ev) 
        {
            case ChatProxy.ChatUIStateEvent.DragOut:
                OnDragOut();
                break;
            case ChatProxy.ChatUIStateEvent.DrgBack:
                OnDragBack();
                break;
            case ChatProxy.ChatUIStateEvent.OnlyClick:
                OnOnlyClick();
                break;
            case ChatProxy.ChatUIStateEvent.ClickFrequent:
                OnClickFrequent();
                break;
            case ChatProxy.ChatUIStateEvent.Cancel:  //上滑取消
                Canceled();
                break;
        }
    }

    //停止录音
    private void OnDragOut()
    {
        sprState.gameObject.SetActive(true);
        sprState.spriteName = "voice_cancel";
        lbTipInfo.text = string.Empty;
        tipBg.SetActive(false);
        lbSendInfo.text = DI18n.T("dialog.voice.move_to_cancel");
        sendBg.SetActive(true);
        isDragOut = true;
    }

    private void OnDragBack()
    {
        sprState.gameObject.SetActive(true);
        // Returning from a drag restores the active phase: the send icon and hint once data
        // recording has begun, otherwise the record icon and speak prompt.
        if (!isStartRecordData)
        {
            sprState.spriteName = "voice_record";
        }
        else
        {
            sprState.spriteName = "voice_send";            
        }
        lbTipInfo.text = string.Empty;
        tipBg.SetActive(false);
        if (isStartRecordData)
        {
            lbSendInfo.text = DI18n.T("dialog.voice.release_to_send");
        }
        else
        {
            lbSendInfo.text = DI18n.T("dialog.voice.please_speak");
        }
        sendBg.SetActive(true);
        isDragOut = false;
    }

    private void Canceled()
    {
        CancelDelayHide();
        if (!openstate)
            ShowSelf();
        sprState.gameObject.SetActive(false);
        Utils.SetActive(voiceGroup, false);
        showVolume = false;
        lbSendInfo.text = string.Empty;
        sendBg.SetActive(false);
        lbTipInfo.text = DI18n.T("dialog.voice.cancel_recording");
        tipBg.SetActive(true);
        DelayHide(2);//延迟关闭
    }

    private void OnOnlyClick()  //只是点击,无录音，只有时间
    {
        CancelDelayHide();
        if (!openstate)
            ShowSelf();
        sprState.gameObject.SetActive(false);
        showVolume = false;
        Utils.SetActive(voiceGroup, false);
        lbSendInfo.text = string.Empty;
        sendBg.SetActive(false);
        lbTipInfo.text = DI18n.T("dialog.voice.press_to_talk");
        tipBg.SetActive(true);
        // Clearing isRecordStart lets the 2-second countdown in Update run.
        isRecordStart = false;
        DelayHide(2);//延迟关闭
    }

    private void OnClickFrequent()//点击太快
    {
        CancelDelayHide();
        if (!openstate)
            ShowSelf();
        sprState.gameObject.SetActive(false);
        Utils.SetActive(voiceGroup, false);
        lbSendInfo.text = string.Empty;
        sendBg.SetActive(false);
        showVolume = false;
        lbTipInfo.text = DI18n.T("dialog.voice.press_fast");
        tipBg.SetActive(true);
        DelayHide(2);//延迟关闭
    }

    public void ShowTipsInfo(string param)
    {
        if (isHiding)
        {
            CancelDelayHide();
        }
        if (!openstate)
            ShowSelf();
        // While recording, the menu is shown but the tip is not, and no hide is scheduled.
        if (isRecordStart || isStartRecordData) return;
        Utils.SetActive(voiceGroup, false);
        sprState.gameObject.SetActive(false);
        lbSendInfo.text = string.Empty;
        sendBg.SetActive(false);
        lbTipInfo.text = param;
        tipBg.SetActive(true);
        DelayHide(2);
    }

    public void OnInputTimeOut()  // 录音超时,直接SDK结束录音
    {
        CancelDelayHide();
        if (!openstate)
            ShowSelf();
        sprState.gameObject.SetActive(false);
        Utils.SetActive(voiceGroup, false);
        // Clearing both recording flags lets the countdown run.
        isRecordStart = false;
        isStartRecordData = false;
        lbSendInfo.text = string.Empty;
        sendBg.SetActive(false);
        showVolume = false;
        lbTipInfo.text = DI18n.T("dialog.voice.no_sound");
        tipBg.SetActive(true);
        DelayHide(2);//延迟关闭 
    }

    public void OnInterrupt()
    {
        // Clears only the recording flag; the displayed state and any countdown are left as they
        // are.
        isRecordStart = false;
    }

    public void OnCloseMenu()
    {
        Reset();
        HideSelf();
    }

    #endregion
    
}
