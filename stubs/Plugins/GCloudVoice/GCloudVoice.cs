// Stand-in for the GCloud voice SDK (voice messages: record, upload, download, play). This host
// has no microphone, no speaker and no voice service: the engine records and plays nothing, and
// answers every request with the error code a caller handles. Upload and download results come,
// as from the SDK, through the completion events raised in Poll.
using System;
using System.Collections.Generic;

namespace gcloud_voice
{
    public class GCloudVoice
    {
        static IGCloudVoice _engine;

        public static IGCloudVoice GetEngine()
        {
            if (_engine == null)
            {
                _engine = new IGCloudVoice();
            }
            return _engine;
        }
    }

    public class IGCloudVoice
    {
        public enum GCloudVoiceCompleteCode
        {
            GV_ON_UPLOAD_RECORD_DONE,
            GV_ON_UPLOAD_RECORD_ERROR,
            GV_ON_DOWNLOAD_RECORD_DONE,
            GV_ON_DOWNLOAD_RECORD_ERROR
        }

        public enum GCloudVoiceErr
        {
            GCLOUD_VOICE_SUCC = 0,
            GCLOUD_VOICE_NEED_SETAPPINFO,
            GCLOUD_VOICE_NEED_INIT,
            GCLOUD_VOICE_RECORDING_ERR,
            GCLOUD_VOICE_PATH_ACCESS_ERR,
            GCLOUD_VOICE_PLAY_ERR
        }

        public delegate void UploadReccordFileCompleteHandler(GCloudVoiceCompleteCode code, string filepath, string fileid);
        public delegate void DownloadRecordFileCompleteHandler(GCloudVoiceCompleteCode code, string filepath, string fileid);
        public delegate void PlayRecordFilCompleteHandler(GCloudVoiceCompleteCode code, string filepath);

        public event UploadReccordFileCompleteHandler OnUploadReccordFileComplete;
        public event DownloadRecordFileCompleteHandler OnDownloadRecordFileComplete;
        /// <summary>
        /// Never raised: no file ever starts playing.
        /// </summary>
        public event PlayRecordFilCompleteHandler OnPlayRecordFilComplete;

        string _openID;
        bool _inited;
        readonly Queue<Action> _completions = new Queue<Action>();

        internal IGCloudVoice()
        {
        }

        public int SetAppInfo(string appID, string appKey, string openID)
        {
            _openID = openID;
            return (int)GCloudVoiceErr.GCLOUD_VOICE_SUCC;
        }

        public int Init()
        {
            if (string.IsNullOrEmpty(_openID))
            {
                return (int)GCloudVoiceErr.GCLOUD_VOICE_NEED_SETAPPINFO;
            }
            _inited = true;
            return (int)GCloudVoiceErr.GCLOUD_VOICE_SUCC;
        }

        /// <summary>
        /// Raises the completion events of the requests made since the last call.
        /// </summary>
        public int Poll()
        {
            while (_completions.Count > 0)
            {
                _completions.Dequeue()();
            }
            return (int)GCloudVoiceErr.GCLOUD_VOICE_SUCC;
        }

        /// <summary>
        /// There is no microphone: nothing is recorded and no file is written.
        /// </summary>
        public int StartRecording(string filePath)
        {
            return (int)(_inited ? GCloudVoiceErr.GCLOUD_VOICE_RECORDING_ERR : GCloudVoiceErr.GCLOUD_VOICE_NEED_INIT);
        }

        public int StopRecording()
        {
            return (int)(_inited ? GCloudVoiceErr.GCLOUD_VOICE_RECORDING_ERR : GCloudVoiceErr.GCLOUD_VOICE_NEED_INIT);
        }

        /// <summary>
        /// No recording exists to measure, so bytes and seconds are left as given.
        /// </summary>
        public int GetFileParam(string filepath, int[] bytes, float[] seconds)
        {
            return (int)(_inited ? GCloudVoiceErr.GCLOUD_VOICE_PATH_ACCESS_ERR : GCloudVoiceErr.GCLOUD_VOICE_NEED_INIT);
        }

        /// <summary>
        /// Accepted; the next Poll reports that the upload failed, as no voice service answers.
        /// </summary>
        public int UploadRecordedFile(string filePath, int msTimeout = 60000)
        {
            if (!_inited)
            {
                return (int)GCloudVoiceErr.GCLOUD_VOICE_NEED_INIT;
            }
            _completions.Enqueue(() =>
            {
                if (OnUploadReccordFileComplete != null)
                {
                    OnUploadReccordFileComplete(GCloudVoiceCompleteCode.GV_ON_UPLOAD_RECORD_ERROR, filePath, string.Empty);
                }
            });
            return (int)GCloudVoiceErr.GCLOUD_VOICE_SUCC;
        }

        /// <summary>
        /// Accepted; the next Poll reports that the download failed, as no voice service answers.
        /// </summary>
        public int DownloadRecordedFile(string fileID, string downloadFilePath, int msTimeout = 60000)
        {
            if (!_inited)
            {
                return (int)GCloudVoiceErr.GCLOUD_VOICE_NEED_INIT;
            }
            _completions.Enqueue(() =>
            {
                if (OnDownloadRecordFileComplete != null)
                {
                    OnDownloadRecordFileComplete(GCloudVoiceCompleteCode.GV_ON_DOWNLOAD_RECORD_ERROR, downloadFilePath, fileID);
                }
            });
            return (int)GCloudVoiceErr.GCLOUD_VOICE_SUCC;
        }

        /// <summary>
        /// There is no speaker: playing does not start.
        /// </summary>
        public int PlayRecordedFile(string downloadFilePath)
        {
            return (int)(_inited ? GCloudVoiceErr.GCLOUD_VOICE_PLAY_ERR : GCloudVoiceErr.GCLOUD_VOICE_NEED_INIT);
        }

        public int StopPlayFile()
        {
            return (int)(_inited ? GCloudVoiceErr.GCLOUD_VOICE_SUCC : GCloudVoiceErr.GCLOUD_VOICE_NEED_INIT);
        }
    }
}
