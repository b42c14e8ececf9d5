using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Brings the mirrored design tables and locale files up to the descriptors the server named,
/// showing the progress, and posts DownLoadFinish when they are, or DownLoadError on the first
/// failure.
/// </summary>
public class LoadingGameTask : Task
{
    private List<RemoteDescriptorInfo> mRemoteInfos;

    public LoadingGameTask(List<RemoteDescriptorInfo> remoteInfos)
    {
        mRemoteInfos = remoteInfos;
    }

    public override IEnumerator Exec()
    {
        mState = TaskState.RUNNING;
        FileSynchronizeRequest request = new FileSynchronizeRequest(mRemoteInfos);
        foreach (FileMirrorDef.FileSyncErrorCode code in System.Enum.GetValues(typeof(FileMirrorDef.FileSyncErrorCode)))
        {
            FileMirrorDef.FileSyncErrorCode errorCode = code;
            request.errorHooks[errorCode] = param =>
            {
                DebugLogger.LogError("LoadingGameTask: " + errorCode + " " + param, DebuggerType.Download);
                mState = TaskState.FAIL;
            };
        }
        App.TaskMgr.Exec(ShowProgress(request));
        yield return App.FileMirror.PerformSyncRequest(request);
        if (request.isSuccess)
        {
            mState = TaskState.SUCCESS;
            App.EventMgr.Post(EventId.DownLoadFinish, null);
        }
        else
        {
            mState = TaskState.FAIL;
            App.EventMgr.Post(EventId.DownLoadError, null);
        }
    }

    /// <summary>
    /// The loading bar goes from 20 to 60 as the bytes come.
    /// </summary>
    private IEnumerator ShowProgress(FileSynchronizeRequest request)
    {
        while (mState == TaskState.RUNNING)
        {
            if (request.TotalBytes > 0)
            {
                App.EventMgr.Post(EventId.GameLoadingProgress, 20 + (int)(40 * request.CurrentBytes / request.TotalBytes));
            }
            yield return null;
        }
    }
}
