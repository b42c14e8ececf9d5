/*
 * Keeps the writable folder's file list in step with the packaged files and with the server's list
 * by comparing md5 values per file name. Both jobs are enumerators stored in mWork, so only one
 * runs at a time, and starting a new job drops the old one. Each file written is entered in
 * persistentFileListDic at once, and WriteRecords saves that dictionary with its md5, so a run
 * stopped by an error still records the files already done. Init must run before a copy or
 * download so that the local list is loaded.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using NewFileSystem;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// The game's downloaded files (the asset list of the resource server), kept under the writable
/// folder with their list and version record. At first start the files packaged with the game are
/// copied out (BeginStreamingCopy finds them and posts BundleFileListInitEnd, CopyImplement copies
/// them and posts StreamingCopyFinish); BeginDownload fetches the server's list and every file that
/// differs, then posts NewDownLoadFinish, or DownLoadError when a file cannot be had. The work runs
/// a step each frame, from Update.
/// </summary>
public class NewFileManager
{
    /// <summary>
    /// Holds the running job, or null when idle; assigning a new job replaces one in progress,
    /// which is then never advanced again.
    /// </summary>
    private IEnumerator mWork;
    /// <summary>
    /// BeginStreamingCopy fills this list and CopyCo empties it; if the list is empty,
    /// CopyImplement writes no records but still posts the finish event.
    /// </summary>
    private List<FileDetailInfo> mToCopy = new List<FileDetailInfo>();

    private FileDownloadData Data
    {
        get { return FileDownloadData.Instance; }
    }

    /// <summary>
    /// Reads the file list and version record of the writable folder.
    /// </summary>
    public void Init()
    {
        string root = Path.Combine(Application.persistentDataPath, FileSystemUtils.ROOT);
        // CreateDirectory does nothing when the folder already exists.
        Directory.CreateDirectory(root);
        Data.persistentFileListDic = ReadFileList(Path.Combine(Application.persistentDataPath, Data.PersistentFileListPath));
        string versionPath = Path.Combine(Application.persistentDataPath, Data.PersistentVersionFilePath);
        if (File.Exists(versionPath))
        {
            // A version file that holds the JSON literal null deserialises to null, so a fresh
            // record is used; when the file is missing, Data keeps whatever record it already
            // held.
            Data.localVersionInfo = JsonConvert.DeserializeObject<FileDownloadData.LocalVersionInfo>(File.ReadAllText(versionPath))
                ?? new FileDownloadData.LocalVersionInfo();
        }
    }

    public void Update()
    {
        // MoveNext returns false when the job has finished; clearing mWork stops any further
        // calls.
        if (mWork != null && !mWork.MoveNext())
        {
            mWork = null;
        }
    }

    public void CleanUp()
    {
        mWork = null;
        mToCopy.Clear();
        Data.Clear();
    }

    /// <summary>
    /// Finds the packaged files (those the packaged file list names) the writable folder lacks or
    /// holds in another version.
    /// </summary>
    public void BeginStreamingCopy()
    {
        mToCopy.Clear();
        var packaged = ReadFileList(Path.Combine(Application.streamingAssetsPath, "FileList.txt"));
        foreach (FileDetailInfo info in packaged.Values)
        {
            FileDetailInfo local;
            // A file is copied when the writable list lacks its name or records a different md5.
            if (!Data.persistentFileListDic.TryGetValue(info.fileName, out local) || local.fileMd5 != info.fileMd5)
            {
                mToCopy.Add(info);
            }
        }
        // The count is added to rather than set, so it builds on whatever total the copy UI
        // already holds.
        FileCopyUIManager.Instance.TotalCopyFileCount += mToCopy.Count;
        App.EventMgr.Post(EventId.BundleFileListInitEnd, null);
    }

    public void CopyImplement()
    {
        mWork = Task.Recursion(CopyCo());
    }

    /// <summary>
    /// vo names the server's file list (its folder, index file and md5).
    /// </summary>
    public void BeginDownload(ResourceResponseVO vo)
    {
        Data.SetServer("http://" + App.ProxyMgr.ApplicationProxy.ResourceServerIp + vo.path + "/", vo.index);
        // The server list's md5 is stored so that DownloadCo can check the fetched list against
        // it.
        Data.serverVersionInfo.md5 = vo.md5;
        mWork = Task.Recursion(DownloadCo());
    }

    private IEnumerator CopyCo()
    {
        FileCopyUIManager.Instance.RefreshUI();
        foreach (FileDetailInfo info in mToCopy)
        {
            string target = FileSystemUtils.GetFileRelativePath(info.fileName, info.filePath, true);
            App.FileOperateMgr.CreateDirIfNotExist(Path.GetDirectoryName(target));
            App.FileOperateMgr.WriteBinaryFile(target, File.ReadAllBytes(Path.Combine(Application.streamingAssetsPath, info.filePath)));
            Data.persistentFileListDic[info.fileName] = info;
            FileCopyUIManager.Instance.AddCurrentCopyFileCount();
            // Yielding after each file spreads the copying over frames, one file per frame.
            yield return null;
        }
        // Records are written only when something was copied.
        if (mToCopy.Count > 0)
        {
            WriteRecords();
        }
        mToCopy.Clear();
        App.EventMgr.Post(EventId.StreamingCopyFinish, null);
    }

    private IEnumerator DownloadCo()
    {
        byte[] listBytes = null;
        bool failed = false;
        // The fetched bytes and the failure flag come back through the lambdas, which set these
        // captured locals.
        yield return Fetch(Data.ServerFileListPath, bytes => listBytes = bytes, () => failed = true);
        // failed is tested first, so a failed fetch never passes null bytes to MD5.
        if (failed || Utils.MD5(listBytes) != Data.serverVersionInfo.md5)
        {
            DebugLogger.LogError("NewFileManager: file list " + Data.ServerFileListPath + " failed", DebuggerType.Download);
            App.EventMgr.Post(EventId.DownLoadError, null);
            yield break;
        }
        FileListUtils.FileListParseError error;
        Data.serverFileListDic = FileListUtils.StringToFileList(Encoding.UTF8.GetString(listBytes), out error);
        if (error != FileListUtils.FileListParseError.Null)
        {
            DebugLogger.LogError("NewFileManager: file list unreadable: " + error, DebuggerType.Download);
            App.EventMgr.Post(EventId.DownLoadError, null);
            yield break;
        }

        foreach (FileDetailInfo info in Data.serverFileListDic.Values)
        {
            FileDetailInfo local;
            // Files whose name and md5 already match the local list are skipped, so a run after an
            // error fetches only the files still missing.
            if (Data.persistentFileListDic.TryGetValue(info.fileName, out local) && local.fileMd5 == info.fileMd5)
            {
                continue;
            }
            byte[] fileBytes = null;
            yield return Fetch(Data.GetFileUrl(info.filePath, info.fileMd5), bytes => fileBytes = bytes, () => failed = true);
            // A file is accepted only if the fetch succeeded and both its length and its md5 match
            // the list entry; e.g. a truncated file fails the length test before its md5 is
            // computed.
            if (failed || fileBytes.Length != info.fileLength || Utils.MD5(fileBytes) != info.fileMd5)
            {
                DebugLogger.LogError("NewFileManager: file " + info.filePath + " failed", DebuggerType.Download);
                // Records are saved before giving up, so the files already written are not fetched
                // again next time.
                WriteRecords();
                App.EventMgr.Post(EventId.DownLoadError, null);
                yield break;
            }
            string target = FileSystemUtils.GetFileRelativePath(info.fileName, info.filePath, true);
            string message;
            FileErrorCode code = FileOperateUtils.TryFileWrite(() =>
            {
                App.FileOperateMgr.CreateDirIfNotExist(Path.GetDirectoryName(target));
                App.FileOperateMgr.WriteBinaryFile(target, fileBytes);
            }, out message);
            if (code != FileErrorCode.Succeed)
            {
                DebugLogger.LogError("NewFileManager: writing " + target + ": " + code + " " + message, DebuggerType.Download);
                WriteRecords();
                App.EventMgr.Post(EventId.DownLoadError, null);
                yield break;
            }
            // The file is entered in the list only after it has been written successfully.
            Data.persistentFileListDic[info.fileName] = info;
        }
        WriteRecords();
        App.EventMgr.Post(EventId.NewDownLoadFinish, null);
    }

    private IEnumerator Fetch(string url, System.Action<byte[]> onBytes, System.Action onFail)
    {
        bool done = false;
        Network.DownloadConfig cfg = new Network.DownloadConfig();
        // The downloader gets a single URL and a retry count of 3, and only the first result is
        // passed on.
        cfg.retryTimes = 3;
        cfg.taskUrls.Add(url);
        cfg.successCallback = (c, results) =>
        {
            onBytes(results[0]);
            done = true;
        };
        cfg.failCallback = c =>
        {
            onFail();
            done = true;
        };
        App.DownloadMgr.HttpDownloader.Download(cfg);
        // Polls once per frame until one of the callbacks sets done.
        while (!done)
        {
            yield return null;
        }
    }

    /// <summary>
    /// Writes the file list of the writable folder and the version record with its md5.
    /// </summary>
    private void WriteRecords()
    {
        string list = FileListUtils.FileListToString(Data.persistentFileListDic);
        App.FileOperateMgr.WriteTextFile(Data.PersistentFileListPath, list);
        // The md5 is taken of the same text that is written, so the version record describes that
        // list.
        Data.localVersionInfo.persistentMd5 = Utils.MD5(list);
        App.FileOperateMgr.WriteTextFile(Data.PersistentVersionFilePath, JsonConvert.SerializeObject(Data.localVersionInfo));
    }

    private static Dictionary<string, FileDetailInfo> ReadFileList(string path)
    {
        // A missing or unreadable list gives an empty dictionary, so every file counts as absent
        // and is copied or downloaded.
        if (!File.Exists(path))
        {
            return new Dictionary<string, FileDetailInfo>();
        }
        FileListUtils.FileListParseError error;
        var list = FileListUtils.StringToFileList(File.ReadAllText(path), out error);
        if (error != FileListUtils.FileListParseError.Null)
        {
            // On a parse error the entries read so far are dropped, and an empty dictionary is
            // returned.
            DebugLogger.LogError("NewFileManager: file list " + path + " unreadable: " + error, DebuggerType.Download);
            return new Dictionary<string, FileDetailInfo>();
        }
        return list;
    }
}
