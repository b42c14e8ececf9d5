using System.Collections.Generic;

/// <summary>
/// One synchronisation FileMirror.PerformSyncRequest carries out: the descriptors to bring up to
/// date, hooks that may hold the workflow at a stage or handle an error, and the progress in
/// bytes (of whole files and of files still loading).
/// </summary>
public class FileSynchronizeRequest
{
    public delegate bool WorkflowHook();
    public delegate void SyncErrorHook(object param);

    public List<RemoteDescriptorInfo> remoteInfos = new List<RemoteDescriptorInfo>();
    public Dictionary<FileMirror.SyncStage, WorkflowHook> workflowHooks = new Dictionary<FileMirror.SyncStage, WorkflowHook>();
    public Dictionary<FileMirrorDef.FileSyncErrorCode, SyncErrorHook> errorHooks = new Dictionary<FileMirrorDef.FileSyncErrorCode, SyncErrorHook>();
    public bool clearRedundant = true;
    public bool isSuccess = false;
    public bool isAbolished = false;

    public ulong TotalBytes;
    public ulong CurrentFinishBytes;

    private Dictionary<string, ulong> mLoading = new Dictionary<string, ulong>();

    public FileSynchronizeRequest(List<RemoteDescriptorInfo> remoteInfos)
    {
        this.remoteInfos = remoteInfos;
    }

    /// <summary>
    /// Bytes of finished files plus bytes so far of the files loading.
    /// </summary>
    public ulong CurrentBytes
    {
        get
        {
            ulong bytes = CurrentFinishBytes;
            foreach (ulong loading in mLoading.Values)
            {
                bytes += loading;
            }
            return bytes;
        }
    }

    public void UpdateLoadingProgress(string url, ulong curSize)
    {
        mLoading[url] = curSize;
    }

    public void RemoveLoading(string url)
    {
        mLoading.Remove(url);
    }

    /// <summary>
    /// The request ended without finishing.
    /// </summary>
    public void Abolish()
    {
        isAbolished = true;
        mLoading.Clear();
    }
}
