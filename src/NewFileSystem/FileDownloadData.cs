using System.Collections.Generic;

namespace NewFileSystem
{
    /// <summary>
    /// What the file download knows: the server's file list and its md5, the list of files in the
    /// writable folder and the version record kept beside it, and where the server's files are.
    /// </summary>
    public class FileDownloadData
    {
        public class ServerVersionInfo
        {
            /// <summary>
            /// md5 of the server's file list.
            /// </summary>
            public string md5 = string.Empty;
        }

        public class LocalVersionInfo
        {
            /// <summary>
            /// md5 of the file list in the writable folder.
            /// </summary>
            public string persistentMd5 = string.Empty;
        }

        private const string VERSION_FILE = "Version.txt";
        private const string FILE_LIST_FILE = "FileList.txt";

        private static FileDownloadData sInstance;

        public ServerVersionInfo serverVersionInfo = new ServerVersionInfo();
        public LocalVersionInfo localVersionInfo = new LocalVersionInfo();
        public Dictionary<string, FileDetailInfo> serverFileListDic = new Dictionary<string, FileDetailInfo>();
        public Dictionary<string, FileDetailInfo> persistentFileListDic = new Dictionary<string, FileDetailInfo>();

        private string mServerRoot = string.Empty;
        private string mServerFileListName = FILE_LIST_FILE;

        public static FileDownloadData Instance
        {
            get
            {
                if (sInstance == null)
                {
                    sInstance = new FileDownloadData();
                }
                return sInstance;
            }
        }

        /// <summary>
        /// The server's files are under root (an address ending in "/"); its file list is the file
        /// of that name there.
        /// </summary>
        public void SetServer(string root, string fileListName)
        {
            mServerRoot = root;
            mServerFileListName = fileListName;
        }

        /// <summary>
        /// Takes the files from the resource server set in AppEnv.LocalResHttpServerUrl, with its
        /// version record and file list at its root.
        /// </summary>
        public void UseLocalResourceServer()
        {
            SetServer("http://" + AppEnv.LocalResHttpServerUrl + "/", FILE_LIST_FILE);
        }

        public string ServerVersionFilePath
        {
            get { return mServerRoot + VERSION_FILE; }
        }

        public string ServerFileListPath
        {
            get { return mServerRoot + mServerFileListName; }
        }

        /// <summary>
        /// The address of a server file; the md5 keeps caches from giving an older copy.
        /// </summary>
        public string GetFileUrl(string filePath, string md5)
        {
            return mServerRoot + filePath + "?t=" + md5;
        }

        public string PersistentVersionFilePath
        {
            get { return FileSystemUtils.GetFileRelativePath(VERSION_FILE, string.Empty, false); }
        }

        public string PersistentFileListPath
        {
            get { return FileSystemUtils.GetFileRelativePath(FILE_LIST_FILE, string.Empty, false); }
        }

        public void Clear()
        {
            serverVersionInfo = new ServerVersionInfo();
            serverFileListDic = new Dictionary<string, FileDetailInfo>();
        }
    }
}
