/*
 * Types for a file downloader built from states: state ids, error codes and the contract each
 * state implements.
 */
using UnityEngine;
using System;
using System.Security.Cryptography;

namespace NewFileSystem
{
    public enum FileDownloadStateId
    {
        Null,
        CheckPersistentInfo,
        CompareVersion,
        LoadStreamingFileList,
        GetServerFileList,
        CompareFileList,
        DownLoadFile,
        WritePersistentVersionFile,
    }

    public enum FileErrorCode
    {
        Null,
        /// <summary>
        /// Succeed shares the value 0 with Null, so a default FileErrorCode reads as success, and a
        /// switch cannot list both as separate cases.
        /// </summary>
        Succeed = Null,
        DownLoadFileListError,
        ParseFileListError,
        FileLengthError,
        FileMd5Error,
        DownloadFileError,
        WriteFileNoPermission,
        NoSpace,
        Unknown,
    }

    public interface IDownloadState
    {
        FileDownloadStateId StateId
        {
            get;
        }

        /// <summary>
        /// Init gives a state the shared download data and three callbacks: ask for the next state
        /// by id, report finishing, or report an error code with a message.
        /// </summary>
        void Init(FileDownloadData synchronizerData, Action<FileDownloadStateId> hdlNextState, Action hdlFinish, Action<FileErrorCode, string> hdlError);

        void Update();

        void Enter();

        void Exit();
    }
}
