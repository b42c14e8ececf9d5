/*
 * Singleton MonoBehaviour (the instance is set in Awake) that drives voice recording through
 * App.VoiceMgr. StartRecord pauses sound and calls BeginRecord, which sets the flags and a short
 * start delay. Update counts the delay down, starts the engine once, and then adds elapsed time
 * each frame until maxVoiceTime ends the recording. Every stop path goes through EndRecord, which
 * stops the engine, stores the file path and whole seconds in cacheFileInfo, and resets the state.
 * Init must run first so upload completions reach OnUploadFinish, which calls and removes the
 * callback UpLoadFile stored for that path.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 说明：语音录制管理
/// 使用方式：通过全局消息来通知开始或者结束录制，开始录制时调用方法来控制录制状态，无需感知录制时长（达到录制上限之后如果客户端录制还没有结束，会通知无数据上传），结束录制之后调用方法来获取录制结果，并获取数据地址，以在各个时机对此数据进行上传
/// </summary>
public class SoundRecordMgr : MonoBehaviour
{
    private static SoundRecordMgr instance = null;
    private string currRecordPath = string.Empty;
    /// <summary>
    /// Compared against whole seconds counted after the start delay has passed.
    /// </summary>
    private int maxVoiceTime = 10; //最大录制时长，单位秒
    private int currRecordPosition = 0;
    private bool isStartRecording = false;
    private bool canRecordData = false;
    /// <summary>
    /// Upload callbacks keyed by file path; uploading the same path again replaces the earlier
    /// callback.
    /// </summary>
    private Dictionary<string, Action<string,string>> upLoadCBDic = new Dictionary<string, Action<string, string>>();
    private Action noVoiceHandler;
    private Action voiceFullHandler;
    private string lastRecordFilePath;
    // 最小音量 
    private readonly int minVolume = 10;
    private bool isVoiceEngineStart = false;
    private RecordFileInfo cacheFileInfo;

    private float lenCheckDelta = 0;
    private float delayStartTime = 0;
    /// <summary>
    /// Seconds between BeginRecord and the engine start; at 60 frames per second that is about 30
    /// frames.
    /// </summary>
    private float recordDelay = 0.5f;

    void Awake()
    {
        instance = this;
    }

    public static SoundRecordMgr GetInstance()
    {
        return instance;
    }

    /// <summary>
    /// Nothing happens until BeginRecord sets isStartRecording, and the length check starts only
    /// once the delay has run out.
    /// </summary>
    void Update()
    {
        if (!isStartRecording)
        {
            return;
        }

        if (delayStartTime > 0)
        {
            delayStartTime -= Time.deltaTime;
        }
        else
        {
            if (!isVoiceEngineStart)
            {
                TryStartRecordModule();
            }
            CheckMaxVoiceLength();
        }
    }

    private void TryStartRecordModule()
    {
        // The flag ensures the engine and the recording UI start only once per recording.
        if (!isVoiceEngineStart)
        {
            currRecordPath = this.GetTempRecorFilePath();
            App.VoiceMgr.StartRecord(currRecordPath);
            isVoiceEngineStart = true;
            App.GUIMgr.MainChrome.StartRecordVoice();
        }
    }

	/// <summary>
	/// 初始化
	/// </summary>
	public void Init()
    {
        App.VoiceMgr.SetUploadHandler(OnUploadFinish);
    }

    /// <summary>
    /// 暂未实现
    /// </summary>
	public int RecordChaanels
    {
        get 
        {
            return 1;
        }
    }

    /// <summary>
    /// 是否正在录制
    /// </summary>
	public bool IsRecording
    {
        get
        {
            return this.isStartRecording;
        }
    }

    /// <summary>
    /// 重置状态
    /// </summary>
    private void ResetStatus()
    {
        // Leaves cacheFileInfo and lastRecordFilePath untouched, so the last result stays readable
        // after the reset.
        this.currRecordPosition = 0;
        this.isStartRecording = false;
        this.canRecordData = false;
        this.noVoiceHandler = null;
        this.voiceFullHandler = null;
        this.lenCheckDelta = 0;
        this.delayStartTime = 0;
        this.isVoiceEngineStart = false;
    }

    /// <summary>
    /// 检测录音文件长度
    /// </summary>
    private void CheckMaxVoiceLength()
    {
        if (!canRecordData)
        {
            return;
        }

        this.lenCheckDelta += Time.deltaTime;
        
		// The time is cut to whole seconds, so at 9.99 s the recording continues and it ends at
		// 10.0 s.
		int currTime = (int)lenCheckDelta;
		if (currTime >= maxVoiceTime)		{
			if (this.voiceFullHandler != null)
			{
				this.voiceFullHandler();
			}
			// The voice-full callback runs first, then the recording ends, then the end event, UI
			// update and max-time event follow.
			EndRecord();
			App.EventMgr.Post(EventId.EndRecord);
			App.GUIMgr.MainChrome.EndRecordVoice();
			App.EventMgr.Post(EventId.RecordMaxTime);
		}
    }

    /// <summary>
    /// 获取当前音量
    /// </summary>
    public int Volume
    {
        get
        {
            int volume = 0;

            System.Random ran = new System.Random();
            volume = ran.Next(55, 72);

            return volume;
        }
    }

    /// <summary>
    /// 开始录制
    /// </summary>
    private void BeginRecord()
    {
        var chatProxy = App.ProxyMgr.ChatProxy;
        // Without a microphone or permission, the call returns and recording never begins.
        if (!chatProxy.HasMicrophoneAuth || !chatProxy.HasMicrophone)
        {
            return;
        }

        // Starting again while recording first closes the earlier recording.
        if (this.isStartRecording)
        {
            this.EndRecord();
        }
        isStartRecording = true;
        this.canRecordData = true;
        this.isStartRecording = true;
        SetRecordDelay();

    }

    private void SetRecordDelay()
    {
        this.delayStartTime = recordDelay;
    }

    /// <summary>
    /// 结束录制
    /// </summary>
    private void EndRecord()
    {
        if (this.IsRecording)
        {
            if (isVoiceEngineStart)
            {
                App.VoiceMgr.StopRecord();
                cacheFileInfo = new RecordFileInfo();
                cacheFileInfo.path = this.currRecordPath;
                
                // One-element arrays that GetRecordFileInfo fills in as output values.
                int[] duration = new int[1];
                duration[0] = 0;
                float[] fileSec = new float[1];
                fileSec[0] = 0;
                App.VoiceMgr.GetRecordFileInfo(cacheFileInfo.path, duration, fileSec);
                int fileSeconds = 0;
                float fileSec1 = fileSec[0];
                // At 9.1 s or more the length counts as the full 10 s; below that it is cut down,
                // so 9.05 gives 9 and 3.7 gives 3.
                if(fileSec1 >= 9.1f)
				{
                    fileSeconds = 10;
                }
				else
				{
                		fileSeconds = (int)fileSec1;
				}
                
                if (fileSeconds < 0)
                    fileSeconds = 0;
                cacheFileInfo.seconds = fileSeconds;

                this.isStartRecording = false;
                this.lastRecordFilePath = this.currRecordPath;
                this.currRecordPath = string.Empty;
            }

            this.ResetStatus();
        }
    }

    /// <summary>
    /// 获取录制文件名（绝对路径）
    /// </summary>
    private string GetTempRecorFilePath()
    {
        return App.VoiceMgr.GetTempRecordFilePath();
    }

    public RecordFileInfo GetMyRecordFileInfo() {
        return this.cacheFileInfo;
    }

    /// <summary>
    /// 文件上传结束回调
    /// </summary>
    private void OnUploadFinish(gcloud_voice.IGCloudVoice.GCloudVoiceCompleteCode code, string filepath, string fileid)
    {
        if (code != gcloud_voice.IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_UPLOAD_RECORD_DONE)
        {
            Logger.Error("***GV_ON_UPLOAD_RECORD_*** errcode:{0}, filepath:{1}", code, filepath);
        }

        if (upLoadCBDic.ContainsKey(filepath))
        {
            if (upLoadCBDic[filepath] != null)
            {
                upLoadCBDic[filepath](filepath, fileid);
            }
            upLoadCBDic.Remove(filepath);
        }
    }

    public void StartRecord()
    {
         // Game sound is paused and voice playback stopped before recording, and every stop path
         // below calls CancelPause.
         App.SoundMgr.Pause();
        App.VoiceTalkPlayMgr.StopAllPlay();
        this.BeginRecord();
    }

    public void StopRecord()
    {
        if (!App.ProxyMgr.ChatProxy.HasMicrophone||!App.ProxyMgr.ChatProxy.HasMicrophoneAuth) {
            App.SoundMgr.CancelPause();
            return;
        }
        // Posts EndRecord and updates the UI only when a recording was running.
        if(isStartRecording){
            this.EndRecord();
            App.EventMgr.Post(EventId.EndRecord);
            App.GUIMgr.MainChrome.EndRecordVoice();
            App.SoundMgr.CancelPause();
        }else{
        	App.SoundMgr.CancelPause();
        }
    }

    public void InterruputRecord()
    {
        if (App.ProxyMgr.ChatProxy == null) {
            App.SoundMgr.CancelPause();
            return;
        }
        if (!App.ProxyMgr.ChatProxy.HasMicrophone||!App.ProxyMgr.ChatProxy.HasMicrophoneAuth) {
			App.SoundMgr.CancelPause();
            return;
        }
        // An interrupted recording posts RecordVoiceInterrupt instead of EndRecord and does not
        // update the main UI.
        if (this.IsRecording)
        {
            this.EndRecord();
            App.SoundMgr.CancelPause();
            App.EventMgr.Post(EventId.RecordVoiceInterrupt);
        }else{
			App.SoundMgr.CancelPause();
        }
    }

    public void DoClear()
    {
        if(isStartRecording){
            InterruputRecord();
        }
    }

    /// <summary>
    /// 主动上传文件
    /// </summary>
    /// <param name="path"></param>
    public void UpLoadFile(string path, Action<string, string> cb = null)
    {
        App.VoiceMgr.UploadFile(path);
        // A null callback is still stored; OnUploadFinish skips calling it but removes the entry.
        this.upLoadCBDic[path] = cb;
    }
}

public class RecordFileInfo
{
    public string path;
    public int seconds;
}
