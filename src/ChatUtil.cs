/*
 * Formats chat messages into colored label markup and drives playback of voice chat messages.
 * ChatUtil's static helpers decide whether a message is a system message or the local player's
 * own. They then build a string of channel color tag, localized channel name, alliance tag, sender
 * name and text. VoiceTalkPlayMgr plays a voice message by file id or chat index. A file already
 * cached in memory or on disk is played at once; otherwise it is downloaded and played from the
 * download callback if it is still the current request. Init must run first so the download and
 * play-complete handlers are registered, and paths in the stop list make those callbacks drop
 * their results.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using gcloud_voice;
using proto_structs;

public class ChatUtil {
    
    /// <summary>
    /// Shared label that SimpleMsgVO uses to wrap text and count lines, so it must be assigned
    /// before any SimpleMsgVO is built.
    /// </summary>
    public static UILabel simpleMsgLable;
    public static UILabel chatLable;
    public static UILabel systemLable;
    
    static Dictionary<string, int> ckg;
    
    /// <summary>
    /// Either the message's own flag or its channel marks it as system; one of them is enough.
    /// </summary>
    public static bool IsSystem(RpChatMessage proto)
    {
        return proto.isSystem || proto.chatChannelType == ChatChannelType.CH_SYSTEM ;
    }

    /// <summary>
    /// IsSystem is checked first with short-circuit &amp;&amp;, so senderPlayerInfo is never read
    /// for system messages.
    /// </summary>
    public static bool IsMine(RpChatMessage proto)
    {
        return !IsSystem(proto) && proto.senderPlayerInfo.playerId == App.ProxyMgr.PlayerProxy.playerId;
    }
    
    /// <summary>
    /// Builds one line of label markup. For another player's alliance message with tag ABC and name
    /// Bob, the result is the CH_ALLIANCE color, the localized chat.channel.ch_alliance text,
    /// [ABC], Bob:, the [FFF8CA] text color, then the message text.
    /// </summary>
    public static string GetSimpleMsg(ChatMessageTrans msg) {
        StringBuilder builder = new StringBuilder();

        if (IsMine(msg.proto))
        {
            builder.Append(GetColor("SELF"));
        }
        else {
            builder.Append(GetColor(msg.proto.chatChannelType.ToString()));
        }
        builder.Append(DI18n.T("chat.channel." + msg.proto.chatChannelType.ToString().ToLower()));
        
        if (!IsSystem(msg.proto) && !string.IsNullOrEmpty(msg.proto.senderPlayerInfo.allianceTag))
        {
            builder.Append("[");
            builder.Append(msg.proto.senderPlayerInfo.allianceTag);
            builder.Append("]");
        }

        if (!IsSystem(msg.proto))
        {
            builder.Append(msg.proto.senderPlayerInfo.playerName).Append(":");
        }

        // Text of other players' messages outside the system channel gets its own color; own
        // messages keep the SELF color from the prefix.
        if (msg.proto.chatChannelType != ChatChannelType.CH_SYSTEM && !IsMine(msg.proto))
        {
            builder.Append("[FFF8CA]");
        }

        // Voice messages show a localized label instead of text; the stored message is split on
        // '|' and its first part is appended only when there are exactly two parts.
        if (msg.proto.msgType == ChatMsgType.VOICE)
        {
            string[] info = msg.proto.messageInfo.chatMessage.Split('|');
            builder.Append("[");
            builder.Append(DI18n.T("dialog.voice.chat_text") + " ");
            if (info.Length == 2)
            {
                builder.Append(info[0]);
                builder.Append("\"");
            }
            builder.Append("]");
        }
        else
        {
            builder.Append(msg.Text);
        }

        return builder.ToString();
    }
    
    /// <summary>
    /// Uses the same color choice as GetSimpleMsg but adds no channel name or text. It reads
    /// senderPlayerInfo without a system check, so it expects a message that has a sender.
    /// </summary>
    public static string GetColoredName(ChatMessageTrans msg) {
        StringBuilder builder = new StringBuilder();

        if (IsMine(msg.proto))
        {
            builder.Append(GetColor("SELF"));
        }
        else
        {
            builder.Append(GetColor(msg.proto.chatChannelType.ToString()));
        }
        if (!string.IsNullOrEmpty(msg.proto.senderPlayerInfo.allianceTag))
        {
            builder.Append("[");
            builder.Append(msg.proto.senderPlayerInfo.allianceTag);
            builder.Append("]");
        }
        builder.Append(msg.proto.senderPlayerInfo.playerName);
        return builder.ToString();
    }
    
    /// <summary>
    /// Keys are channel enum names from ToString plus SELF and FULL_WORDS; any other key yields an
    /// empty string, so no color tag is prepended.
    /// </summary>
    public static string GetColor(string key) {
    switch(key)
    {
	case "CH_SYSTEM":
		return "[F91700]";
	case "CH_REALM":
		return "[2C7FC5]";
	case "CH_CAMP":
		return "[C65B2E]";
	case "CH_ALLIANCE":
		return "[29B844]";
	case "SELF":
		return "[C6B036]";
    case "FULL_WORDS":
		return "[F91700]";
	default:
		return "";
    }
    }
}

/// <summary>
/// Single-request playback state: isPlayState is set as soon as a request is accepted, even while
/// it is still downloading. isStartPlayVoice is set only once the SDK has started playing, and
/// OnPlayEnd clears both.
/// </summary>
public class VoiceTalkPlayMgr : MonoBehaviour
{
    bool isPlayState; //是否开始语音播放
    bool isStartPlayVoice; //是否开始
    string currMsgId = string.Empty; //当前播放语音的文件消息Id
    Dictionary<string, string> voiceDic = new Dictionary<string, string>(); //存储下载过的语音文件，key：文件Id value：文件下载的文件全路径()
    int currChatIdx = -1;
    string currPlayFilePath = string.Empty;
    /// <summary>
    /// Paths of playbacks that were stopped. A later download or play-complete callback for such a
    /// path removes one entry and is otherwise ignored, so a stopped voice neither starts nor ends
    /// the current one.
    /// </summary>
    List<string> stopPlayList = new List<string>();
    /// <summary>
    /// Optional start callbacks keyed by file id; each is invoked at most once, when playback of
    /// that id starts, and is removed on start or on failure.
    /// </summary>
    Dictionary<string, Action> callBackDic = new Dictionary<string, Action>(); 

    #region public Api

    private static VoiceTalkPlayMgr _instance = null;

    public void Init()
    {
        AddCallBack();
    }

    /// <summary>
    /// A non-zero SDK result counts as failure: the pending start callback is dropped, and
    /// OnPlayEnd resets state and lifts the SoundMgr pause applied just before.
    /// </summary>
    public void PlayVoice(string path)
    {
        currPlayFilePath = path;
        if (isStartPlayVoice)  //正在播放，结束之前的播放
            App.VoiceMgr.StopPlaySound();
        App.SoundMgr.Pause();
        int rs = App.VoiceMgr.PlaySound(path);
        if (rs != 0)  //开始播放失败
        {          
            if (callBackDic.ContainsKey(currMsgId))
            {
                callBackDic.Remove(currMsgId);
            }
            OnPlayEnd();
            return;
        }
        isStartPlayVoice = true;
        // The callback is looked up by currMsgId, not by path, so the id must already be set when
        // PlayVoice runs.
        if (callBackDic.ContainsKey(currMsgId))
        {
            if (callBackDic[currMsgId] != null)
                callBackDic[currMsgId]();
            callBackDic.Remove(currMsgId);
        }
        App.EventMgr.Post(EventId.StartPlayVoiceTalk,null);
    }

    // 播放语音消息
    public void PlayVoiceTalk(string fileId, Action sucessStartPlayCb = null)
    {        
        // Stopping an earlier request adds its path to the stop list, so its late callbacks are
        // ignored.
        if (isPlayState)
        {
            StopPlayVoice();
        }
        isPlayState = true;
        currMsgId = fileId;
        callBackDic[fileId] = sucessStartPlayCb;
        if (CheckHasDownloadFile(fileId))  //播放的语音已经下载过
        {            
            string filePath = voiceDic[fileId];
            PlayVoice(filePath);
        }
        else
        {            
            // Playback continues in DownLoadVoiceFinish once the SDK reports the download.
            App.VoiceMgr.DownLoadFile(fileId, GetFileStroePath(fileId));  //开始下载语音文件
        }
    }

    //播放语音消息
    public void PlayVoiceTalk(int msgIdx, Action sucessStartPlayCb = null)
    {
        // As in the overload above, an earlier request is stopped first.
        SimpleVoiceData data = App.ProxyMgr.ChatProxy.GetVoiceData(msgIdx);
        // An index with no voice data does nothing and leaves any current playback running.
        if (data !=null)
        {
            if (isPlayState)
            {
                StopPlayVoice();
            }
            currChatIdx = msgIdx;
            currMsgId = data.serverId;
            callBackDic[currMsgId] = sucessStartPlayCb;
            isPlayState = true;

            if (CheckHasDownloadFile(currMsgId))  //播放的语音已经下载过
            {
                string filePath = voiceDic[currMsgId];
                PlayVoice(filePath);
            }
            else
            {                
                App.VoiceMgr.DownLoadFile(currMsgId, GetFileStroePath(currMsgId));  //开始下载语音文件
            }
        }            
    }

    /// <summary>
    /// 停止所有正在播放和正在下载
    /// </summary>
    public void StopAllPlay()
    {
        // Unlike StopPlayVoice, this lifts the sound pause and posts FinishPlayVoiceTalk through
        // OnPlayEnd, but only when a request was active.
        if (isStartPlayVoice)
            App.VoiceMgr.StopPlaySound();
        if(!string.IsNullOrEmpty(currPlayFilePath))
        {
            stopPlayList.Add(currPlayFilePath);
        }
        if (isPlayState)
        {
            OnPlayEnd();
        }
    }

    /// <summary>
    /// 停止停止语音播放
    /// </summary>
    public void StopPlayVoice()
    {
        // Clears the request state without posting FinishPlayVoiceTalk or lifting the sound pause.
        // currPlayFilePath is kept, so the stopped file's later completion is matched in the stop
        // list.
        if (!string.IsNullOrEmpty(currPlayFilePath))
        {
            stopPlayList.Add(currPlayFilePath);
        }
        App.VoiceMgr.StopPlaySound();
        currMsgId = string.Empty;
        currChatIdx = -1;
        isPlayState = false;
        isStartPlayVoice = false;
    }

    #endregion

    #region privateMehod 
    private void AddCallBack()  //添加下载和播放的回调
    {        
        App.VoiceMgr.SetDownLoadHandler(DownLoadVoiceFinish);
        App.VoiceMgr.SetPlayCompleteHandler(PlayFileComplete);
    }

    /// <summary>
    /// Checks the in-memory map first, then the expected download path on disk; a file found on
    /// disk is added to the map so later lookups skip the file check.
    /// </summary>
    private bool CheckHasDownloadFile(string fileId)
    {
        if (voiceDic.ContainsKey(fileId))
        {
            return true;
        }
        string filePath = GetFileStroePath(fileId);
        if (File.Exists(filePath))
        {
            voiceDic[fileId] = filePath;
            return true;
        }
        return false;
    }

    private string GetFileStroePath(string fileId)
    {
        // Example: file id abc gives the download folder plus /abc.rdat, the same path passed to
        // DownLoadFile and checked on disk.
        return App.VoiceMgr.GetDownLoadFloder() + "/" + fileId + ".rdat";
    }

    #endregion
    
    #region get and set

    public bool IsPlayVoiceData(string voiceMsgId)
    {
        if(isPlayState && currMsgId.Equals(voiceMsgId))
        {
            return true;
        }
        return false;
    }

    public bool IsPlayingVoice
    {
        get
        {
            return isStartPlayVoice;
        }
    }

    public bool IsPlaying
    {
        get { return isPlayState; }
    }

    #endregion

    #region CallBack Methord

    /// <summary>
    /// 下载语音文件完成回调
    /// </summary>
    /// <param name="code"></param>
    /// <param name="filepath"></param>
    /// <param name="fileid"></param>
    private void DownLoadVoiceFinish(IGCloudVoice.GCloudVoiceCompleteCode code,string filepath, string fileid)
    {
        // Any code other than download-done ends the current request through OnPlayEnd. The failed
        // id's callback is removed only when that id is the current one.
        if(code != IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_DOWNLOAD_RECORD_DONE)
        {
            if (currMsgId.Equals(fileid) && callBackDic.ContainsKey(fileid))
            {
                callBackDic.Remove(currMsgId);
            }
            OnPlayEnd();
            return;
        }
        // The path is cached even when the result is then discarded, so replaying this id later
        // skips the download.
        voiceDic[fileid] = filepath;  //存储已经下载过的语音消息的文件位置
        int stopIdx = -1;
        bool isStop = CheckInStopList(filepath, ref stopIdx);
        // A stopped path consumes one stop-list entry; OnPlayEnd runs here only when nothing is
        // playing or requested.
        if (isStop)
        {
            stopPlayList.RemoveAt(stopIdx);
            if(string.IsNullOrEmpty(currPlayFilePath) && !isPlayState)
            {
                OnPlayEnd();
            }
            return;
        }
        // A download for an id that is no longer current stays in the cache but is not played.
        if (!string.IsNullOrEmpty(currMsgId) && currMsgId.Equals(fileid))
            PlayVoice(filepath);
    }
    
    /// <summary>
    /// 回放语音文件完成回调
    /// </summary>
    /// <param name="code"></param>
    /// <param name="path"></param>
    private void PlayFileComplete(IGCloudVoice.GCloudVoiceCompleteCode code,string path)
    {
        int stopIdx =-1;
        bool isStop = CheckInStopList(path, ref stopIdx);
        // As in DownLoadVoiceFinish, a completion for a stopped path is swallowed, so the old
        // voice's completion does not end a newly started one.
        if (isStop)
        {
            stopPlayList.RemoveAt(stopIdx);
            if (string.IsNullOrEmpty(currPlayFilePath) && !isPlayState)
            {
                OnPlayEnd();
            }
            return;
        }
        // Only the completion of the current file, while a request is active, ends playback.
        if (path.Equals(currPlayFilePath) && isPlayState)
        {
            OnPlayEnd();
        }
    }

    public void DoClear()
    {        
    }

    /// <summary>
    /// Clears all request state, lifts the SoundMgr pause set in PlayVoice and posts
    /// FinishPlayVoiceTalk, even if playback never started.
    /// </summary>
    private void OnPlayEnd()
    {
        currChatIdx = -1;
        currMsgId = string.Empty;
        isStartPlayVoice = false;
        isPlayState = false;
        currPlayFilePath = string.Empty;
        App.SoundMgr.CancelPause();
        App.EventMgr.Post(EventId.FinishPlayVoiceTalk, null);
    }

    /// <summary>
    /// Finds the first equal path. index is written only on a match, so callers start it at -1 and
    /// use it only when true is returned.
    /// </summary>
    private bool CheckInStopList(string path,ref int index)
    {
        bool isInStop = false;
        for (int i= 0; i< stopPlayList.Count; i++)
        {
            if(stopPlayList[i].Equals(path))
            {
                isInStop = true;
                index = i;
                break;
            }
        }
        return isInStop;
    }
    #endregion
}
