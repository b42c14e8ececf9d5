/*
 * Downloads one named file at runtime through a chain of asynchronous callbacks. It first asks the
 * server for resource info and compares that md5 with the cached server version md5. It refetches
 * and validates the server file list only when the two differ, then fetches the file unless the
 * persistent copy's md5 already matches. A downloaded file is checked for length and md5, then the
 * persistent file list, the file itself and the version file are written in that order. Callers
 * poll IsFinish and IsError, and list and version data live on the shared FileDownloadData
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Newtonsoft.Json;
using System.IO;

namespace NewFileSystem
{
    public class RunTimeDownloadTask
    {
        /// <summary>
        /// Steps of the download chain; Freed is both the initial and the cleared state, and every
        /// success callback returns early when it sees it.
        /// </summary>
        private enum DownloadState
        {
            CheckIsServerResUpdated,
            GetServerFileList,
            DownloadFile,
            Finish,
            Freed,
        }

        private string mDownloadFileName;
        /// <summary>
        /// Starting as Freed means a new task counts as idle until BeginDownload is called.
        /// </summary>
        private DownloadState mState = DownloadState.Freed;
        private byte[] mData;
        /// <summary>
        /// md5 reported by the server version info, kept so the file list fetched next can be
        /// checked against it.
        /// </summary>
        private string mServerListMd5;

        public RunTimeDownloadTask()
        {

        }

        /// <summary>
        /// Resets data, error flag and state before starting; the rest of the chain runs in
        /// callbacks, so this returns before anything is downloaded.
        /// </summary>
        public void BeginDownload(string fileName)
        {
            ClearTaskInfo();
            mDownloadFileName = fileName;
            CheckIsServerResUpdated();
        }

        /// <summary>
        /// True after a successful download and write, or when the persistent copy already matched;
        /// a failure leaves it false, so callers must also check IsError.
        /// </summary>
        public bool IsFinish
        {
            get {
                return mState == DownloadState.Finish; }
        }

        public string DownLoadFileName
        {
            get { return mDownloadFileName; }
        }

        /// <summary>
        /// Set by any failing step; the chain stops there without changing the state, so IsFinish
        /// stays false.
        /// </summary>
        public bool IsError
        {
            get; private set;
        }

        /// <summary>
        /// Null until a download succeeds, and stays null when the task finishes through
        /// NotNeedDownload because the local file is already current.
        /// </summary>
        public byte[] Data
        {
            get { return mData; }
        }

        private bool IsFreedTask
        {
            get { return mState == DownloadState.Freed; }
        }

        /// <summary>
        /// Setting Freed makes pending success callbacks return without acting; mDownloadFileName
        /// and mServerListMd5 are not cleared here.
        /// </summary>
        public void ClearTaskInfo()
        {
            mData = null;
            mState = DownloadState.Freed;
            IsError = false;
        }

        private void CheckIsServerResUpdated()
        {
            mState = DownloadState.CheckIsServerResUpdated;
            RequestServerVersionInfo();
        }

        private void RequestServerVersionInfo()
        {
            // Takes the response entry stored under the string key "3" and compares its md5 with
            // the cached serverVersionInfo md5.
            App.ProxyMgr.LoginProxy.GetResourceInfo((Dictionary<string, ResourceResponseVO> respDic) =>
            {
                if (IsFreedTask)
                {
                    return;
                }
                ResourceResponseVO serverVersionInfo = respDic[3.ToString()];
                // A different md5 means the cached file list is stale and must be refetched; an
                // equal md5 reuses serverFileListDic already held by FileDownloadData.
                if (FileDownloadData.Instance.serverVersionInfo.md5 != serverVersionInfo.md5)
                {
                    mServerListMd5 = serverVersionInfo.md5;
                    RequstServerFileList();
                }
                else
                {
                    DownloadFile();
                }
            }, (string errorCode) =>
            {
                // On failure the state stays CheckIsServerResUpdated and the chain ends with
                // IsError set.
                DebugLogger.LogError("运行时下载，获取版本信息失败: " + errorCode, DebuggerType.Common);
                IsError = true;
            });
        }

        /// <summary>
        /// 使用自定义的资源服务器
        /// </summary>
        private void RequestLocalResServerInfo()
        {
            // Points FileDownloadData at the custom server before ServerVersionFilePath is read on
            // the next line.
            FileDownloadData.Instance.UseLocalResourceServer();

            Network.DownloadConfig downloadInfo = new Network.DownloadConfig();
            downloadInfo.taskUrls.Add(FileDownloadData.Instance.ServerVersionFilePath);
            downloadInfo.successCallback = (Network.DownloadConfig cfg, List<byte[]> results) =>
            {
                if (IsFreedTask)
                {
                    return;
                }
                // The whole UTF-8 body of the version file is used as the md5 string and compared
                // directly with the cached value.
                string versionStr = Encoding.UTF8.GetString(results[0]);
                if (FileDownloadData.Instance.serverVersionInfo.md5 != versionStr)
                {
                    mServerListMd5 = versionStr;
                    RequstServerFileList();
                }
                else
                {
                    DownloadFile();
                }
            };
            downloadInfo.failCallback = (Network.DownloadConfig cfg) =>
            {
                // On failure the user sees a confirmation naming the URL, and confirming repeats
                // the whole request; IsError is not set on this path.
                App.ShowConfirm(() =>
                {
                    RequestLocalResServerInfo();
                }, "访问自定义资源服务器失败，Url：" + FileDownloadData.Instance.ServerVersionFilePath);
            };
            downloadInfo.progressCallback = (url, curSize) =>
            {

            };
            App.DownloadMgr.HttpDownloader.Download(downloadInfo);
        }

        private void RequstServerFileList()
        {
            // Entering this state means the cached list is treated as stale until a validated list
            // replaces it.
            mState = DownloadState.GetServerFileList;
            Network.DownloadConfig downloadInfo = new Network.DownloadConfig();
            downloadInfo.taskUrls.Add(FileDownloadData.Instance.ServerFileListPath);
            downloadInfo.successCallback = (Network.DownloadConfig cfg, List<byte[]> results) =>
            {
                if (IsFreedTask) {
                    return;
                }
                string contents = Encoding.UTF8.GetString(results[0]);
                // The md5 is computed over the decoded UTF-8 text, not the raw bytes, and must
                // equal the value the version info reported.
                string md5Str = Utils.MD5(contents);
                if (md5Str != mServerListMd5)
                {
                    DebugLogger.LogError("运行时下载，文件列表md5值不一致，服务器通知值:"
                        + mServerListMd5 + " 实际下载:" + md5Str, DebuggerType.Common);
                    IsError = true;
                    return;
                }
                FileListUtils.FileListParseError error;
                Dictionary<string, FileDetailInfo> dic = FileListUtils.StringToFileList(contents, out error);
                if (error != FileListUtils.FileListParseError.Null)
                {
                    DebugLogger.LogError("运行时下载，解析下载的文件列表失败: " + error.ToString(), DebuggerType.Common);
                    IsError = true;
                    return;
                }
                // An empty list is rejected even when parsing reported no error.
                if (dic.Count == 0)
                {
                    DebugLogger.LogError("运行时下载，解析下载的文件列表为空: ", DebuggerType.Common);
                    IsError = true;
                    return;
                }
                // The cached list and md5 are replaced only after all checks pass, so a failed
                // fetch leaves the old md5 and a later task will request the list again.
                FileDownloadData.Instance.serverFileListDic = dic;
                FileDownloadData.Instance.serverVersionInfo.md5 = md5Str;
                DownloadFile();
            };
            downloadInfo.failCallback = (cfg) =>
            {
                DebugLogger.LogError("运行时下载，获取文件列表失败:", DebuggerType.Common);
                IsError = true;
            };
            downloadInfo.progressCallback = (url, curSize) =>
            {

            };
            App.DownloadMgr.HttpDownloader.Download(downloadInfo);
        }

        private void DownloadFile()
        {
            mState = DownloadState.DownloadFile;
            string localMd5Value = null;
            FileDetailInfo localFileInfo;
            // localMd5Value stays null when the file has no entry in the persistent list.
            if (FileDownloadData.Instance.persistentFileListDic.TryGetValue(mDownloadFileName, out localFileInfo))
            {
                localMd5Value = localFileInfo.fileMd5;
            }
            FileDetailInfo serverFileInfo;
            // A name missing from the server list ends the task with an error before any local
            // file is touched.
            if (!FileDownloadData.Instance.serverFileListDic.TryGetValue(mDownloadFileName, out serverFileInfo))
            {
                DebugLogger.LogError("运行时下载, 尝试下载不存在的文件:" + mDownloadFileName, DebuggerType.Common);
                IsError = true;
                return;
            }
            // Matching md5 means the persistent copy is current, so the task finishes without
            // downloading and Data stays null; otherwise the old copy is removed before the new
            // download.
            if (localMd5Value == serverFileInfo.fileMd5)
            {
                NotNeedDownload();
                return;
            }
            else if (localFileInfo != null)
            {
                //删除已经存在的文件
                string localRelaFilePath = FileSystemUtils.GetFileRelativePath(localFileInfo.fileName, localFileInfo.filePath, true);
                App.FileOperateMgr.DeleteIfExist(localRelaFilePath);
                // Only the in-memory entry is removed here; FileList.txt on disk is rewritten
                // after a successful download.
                FileDownloadData.Instance.persistentFileListDic.Remove(localFileInfo.fileName);
            }
            // The URL is built from the server path and md5 of the entry.
            string url = FileDownloadData.Instance.GetFileUrl(serverFileInfo.filePath, serverFileInfo.fileMd5);
            Network.DownloadConfig downLoadCfg = new Network.DownloadConfig();
            downLoadCfg.taskUrls.Add(url);
            downLoadCfg.successCallback = (cfg, results) =>
            {
                if (IsFreedTask)
                {
                    return;
                }
                DebugLogger.LogError("downLoadCfg.successCallback", DebuggerType.Common);
                byte[] fileBytes = results[0];
                // Length is compared before the md5, so a body of the wrong size is rejected
                // without hashing it.
                if (serverFileInfo.fileLength != fileBytes.Length)
                {
                    IsError = true;
                    DebugLogger.LogError("运行时下载, 服务器记录文件长度:" + serverFileInfo.fileLength + "   实际下载的文件长度:" + fileBytes.Length, DebuggerType.Common);
                    return;
                }
                string md5Str = Utils.MD5(fileBytes);
                if (md5Str != serverFileInfo.fileMd5)
                {
                    IsError = true;
                    DebugLogger.LogError("运行时下载, 服务器记录的md5:" + serverFileInfo.fileMd5 + "   实际下载的文件md5:" + md5Str, DebuggerType.Common);
                    return;
                }
                //写下载的文件
                FileDownloadData.Instance.persistentFileListDic[serverFileInfo.fileName] = serverFileInfo;
                // Captured by the first write lambda so the exact text written to FileList.txt can
                // be hashed for the version file later.
                string persistentFileListContent = null;
                string operateErrMessage;
                //首先写FileList, 因为查询到的文件都存储在持久化目录，如果FileList更新失败，则认为文件下载失败
                FileErrorCode code = FileOperateUtils.TryFileWrite(()=> {
                    //更新本地持久化文件列表
                    persistentFileListContent = FileListUtils.FileListToString(FileDownloadData.Instance.persistentFileListDic);
                    // The list is serialized inside the write, so it already contains the entry
                    // for the new file added just above.
                    string persistentFileListPath = FileSystemUtils.GetFileRelativePath(
                                    "FileList.txt", string.Empty, false);
                    App.FileOperateMgr.WriteTextFile(persistentFileListPath, persistentFileListContent, false, new UTF8Encoding());
                }, out operateErrMessage);
                if (code != FileErrorCode.Succeed)
                {
                    IsError = true;
                    DebugLogger.LogError("运行时下载, 更新本地文件列表失败:" + code.ToString(), DebuggerType.Common);
                    return;
                }
                code = FileOperateUtils.TryFileWrite(()=> {
                    //写入下载的文件到本地
                    string localRelaFilePath = FileSystemUtils.GetFileRelativePath(serverFileInfo.fileName, serverFileInfo.filePath, true);
                    // Parent folders are created first because the relative path can include
                    // subfolders taken from serverFileInfo.filePath.
                    App.FileOperateMgr.CreateDirIfNotExist(Path.GetDirectoryName(localRelaFilePath));
                    App.FileOperateMgr.WriteBinaryFile(localRelaFilePath, fileBytes);
                }, out operateErrMessage);
                if (code != FileErrorCode.Succeed)
                {
                    IsError = true;
                    DebugLogger.LogError("运行时下载, 文件写入本地失败:" + code.ToString(), DebuggerType.Common);
                    return;
                }
                //写本地版本文件
                FileDownloadData.Instance.localVersionInfo.persistentMd5 = Utils.MD5(persistentFileListContent);
                // persistentMd5 was set just above from the written list text, so Version.txt
                // records which FileList.txt it matches.
                code = FileOperateUtils.TryFileWrite(()=> {
                    //更新版本文件
                    string localVersionFilePath = FileSystemUtils.GetFileRelativePath(
                                    "Version.txt", string.Empty, false);
                    // The whole localVersionInfo object is serialized to JSON and replaces the
                    // content of Version.txt.
                    string versionStr = JsonConvert.SerializeObject(FileDownloadData.Instance.localVersionInfo);
                    App.FileOperateMgr.WriteTextFile(localVersionFilePath, versionStr, false, new UTF8Encoding());
                }, out operateErrMessage);
                if (code != FileErrorCode.Succeed)
                {
                    IsError = true;
                    DebugLogger.LogError("运行时下载, 更新本地版本文件失败:" + code.ToString(), DebuggerType.Common);
                    return;
                }
                // Data is set only after all three writes succeed; any earlier return leaves it
                // null with IsError set.
                mData = fileBytes;
                OnDownloadFinish();
            };
            downLoadCfg.failCallback = (cfg) =>
            {
                // A failed download sets IsError and leaves the state at DownloadFile.
                DebugLogger.LogError("运行时下载，获取文件列表失败:", DebuggerType.Common);
                IsError = true;
            };
            downLoadCfg.progressCallback = (url, curSize) =>
            {

            };
            App.DownloadMgr.HttpDownloader.Download(downLoadCfg);
        }

        /// <summary>
        /// Reached only after the file was verified and all three writes succeeded.
        /// </summary>
        private void OnDownloadFinish()
        {
            mState = DownloadState.Finish;
        }

        /// <summary>
        /// Ends in the same Finish state as a download, but without setting Data.
        /// </summary>
        private void NotNeedDownload()
        {
            mState = DownloadState.Finish;
        }

    }
}
