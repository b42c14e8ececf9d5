using System.IO;
using gcloud_voice;
using UnityEngine;

/// <summary>
/// The voice message engine: records to a temporary file, uploads and downloads recordings and
/// plays them, through the GCloud voice engine. Results come through the handlers set here, raised
/// while Update polls the engine.
/// </summary>
public class VoiceMgr : MonoBehaviour
{
    private IGCloudVoice mEngine;
    private bool mInited = false;
    private IGCloudVoice.UploadReccordFileCompleteHandler mUploadHandler;
    private IGCloudVoice.DownloadRecordFileCompleteHandler mDownloadHandler;
    private IGCloudVoice.PlayRecordFilCompleteHandler mPlayCompleteHandler;

    public bool HasInit()
    {
        return mInited;
    }

    /// <summary>
    /// Starts the engine for the player, and makes the folders recordings go to.
    /// </summary>
    public void InitGVoice(string playerId)
    {
        mEngine = GCloudVoice.GetEngine();
        mEngine.SetAppInfo(VoiceConfig.gVoice_GameID, VoiceConfig.gVoice_GameKey, playerId);
        if (mEngine.Init() != 0)
        {
            DebugLogger.LogError("VoiceMgr: voice engine did not start", DebuggerType.Voice);
            return;
        }
        mEngine.OnUploadReccordFileComplete += OnUploadComplete;
        mEngine.OnDownloadRecordFileComplete += OnDownloadComplete;
        mEngine.OnPlayRecordFilComplete += OnPlayComplete;
        Directory.CreateDirectory(Path.Combine(VoiceConfig.voieceFolderPrefix, VoiceConfig.voiceTempFloderName));
        Directory.CreateDirectory(GetDownLoadFloder());
        mInited = true;
    }

    public void SetUploadHandler(IGCloudVoice.UploadReccordFileCompleteHandler handler)
    {
        mUploadHandler = handler;
    }

    public void SetDownLoadHandler(IGCloudVoice.DownloadRecordFileCompleteHandler handler)
    {
        mDownloadHandler = handler;
    }

    public void SetPlayCompleteHandler(IGCloudVoice.PlayRecordFilCompleteHandler handler)
    {
        mPlayCompleteHandler = handler;
    }

    public string GetDownLoadFloder()
    {
        return Path.Combine(VoiceConfig.voieceFolderPrefix, VoiceConfig.voiceStoreFloderName);
    }

    public string GetTempRecordFilePath()
    {
        return Path.Combine(Path.Combine(VoiceConfig.voieceFolderPrefix, VoiceConfig.voiceTempFloderName), VoiceConfig.tempRecordFileName);
    }

    /// <summary>
    /// Each call returns the engine's code, 0 for started; before InitGVoice nothing starts and -1
    /// comes back.
    /// </summary>
    public int StartRecord(string path)
    {
        return mInited ? mEngine.StartRecording(path) : -1;
    }

    public int StopRecord()
    {
        return mInited ? mEngine.StopRecording() : -1;
    }

    /// <summary>
    /// Fills bytes[0] with the file's size and seconds[0] with its length.
    /// </summary>
    public int GetRecordFileInfo(string path, int[] bytes, float[] seconds)
    {
        return mInited ? mEngine.GetFileParam(path, bytes, seconds) : -1;
    }

    public int UploadFile(string path)
    {
        return mInited ? mEngine.UploadRecordedFile(path, VoiceConfig.timeOutMs) : -1;
    }

    public int DownLoadFile(string fileId, string path)
    {
        return mInited ? mEngine.DownloadRecordedFile(fileId, path, VoiceConfig.timeOutMs) : -1;
    }

    public int PlaySound(string path)
    {
        return mInited ? mEngine.PlayRecordedFile(path) : -1;
    }

    public int StopPlaySound()
    {
        return mInited ? mEngine.StopPlayFile() : -1;
    }

    /// <summary>
    /// The session ends: the handlers are dropped; the engine stays started.
    /// </summary>
    public void DoClear()
    {
        StopPlaySound();
        mUploadHandler = null;
        mDownloadHandler = null;
        mPlayCompleteHandler = null;
    }

    void Update()
    {
        if (mInited)
        {
            mEngine.Poll();
        }
    }

    private void OnUploadComplete(IGCloudVoice.GCloudVoiceCompleteCode code, string filepath, string fileid)
    {
        if (mUploadHandler != null)
        {
            mUploadHandler(code, filepath, fileid);
        }
    }

    private void OnDownloadComplete(IGCloudVoice.GCloudVoiceCompleteCode code, string filepath, string fileid)
    {
        if (mDownloadHandler != null)
        {
            mDownloadHandler(code, filepath, fileid);
        }
    }

    private void OnPlayComplete(IGCloudVoice.GCloudVoiceCompleteCode code, string filepath)
    {
        if (mPlayCompleteHandler != null)
        {
            mPlayCompleteHandler(code, filepath);
        }
    }
}
