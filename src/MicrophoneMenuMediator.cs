/*
 * Connects global recording events to MicrophoneMenu: each listener registered in OnRegister
 * forwards to one view method. Opening the menu runs the view's DoInit to refresh its anchor
 * layout and mark it hidden.
 */
using UnityEngine;
using proto_structs;

public class MicrophoneMenuMediator : Mediator<MicrophoneMenu> {

    #region override . implements

    public override void OnRegister()
    {
        base.OnRegister();        
        AddListener(EventId.StartRecording, StartRecording);
        AddListener(EventId.StartRecordVoiceData, StartRecordingData);
        AddListener(EventId.EndRecord, EndRecording);
        AddListener(EventId.ChatUIStateEvent, OnRecvUIState);
        AddListener(EventId.VoiceInputTimeOut, OnVoiceInputTimeOut);
        AddListener(EventId.RecordVoiceInterrupt, OnInterrupt);
        AddListener(EventId.CloseRecordMenu, OnRecvCloseRecordMenu);
        AddListener(EventId.ShowRecordingMessge, OnRecvShowMessage);
        AddListener(EventId.EventMenuOpened, OnEventMenuOpened);
    }

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        View.DoInit();
    }
    
    #endregion

    private void StartRecording(object param)
    {
        View.StartRecord();
    }

    private void StartRecordingData(object param)
    {
        View.StartRecordData();
    }

    private void EndRecording(object param)
    {
        View.EndRecordVoice();
    }

    private void OnRecvUIState(object param)
    {
        // param must hold a boxed integer state code; any other type makes the unboxing cast
        // throw.
        ChatProxy.ChatUIStateEvent state = (ChatProxy.ChatUIStateEvent)(int)param;
        View.OnChatUIStateRecv(state);
    }

    private void OnVoiceInputTimeOut(object param)
    {
        View.OnInputTimeOut();
    }

    private void OnInterrupt(object param)
    {
        View.OnInterrupt();
    }

    private void OnRecvCloseRecordMenu(object param)
    {
        View.OnCloseMenu();
    }

    private void OnRecvShowMessage(object param)
    {
        string msg = (string)param;
        View.ShowTipsInfo(msg);
    }

    private void OnEventMenuOpened(object param)
    {
        // When the event menu opens the recording popup hides, which also ends recording through
        // HideSelf.
        View.HideSelf();
    }   
}
