/*
 * Maps logical resource file names to storage files named by MD5 and size, reads them back, and
 * keeps them in step with descriptor files fetched from a server. Startup runs InitCo first, which
 * loads the StreamingAssets list and drops entries already on disk with a matching MD5.
 * CopyImplementCo then copies the remaining entries and calls StartUpFromLocal to load local
 * descriptors into descriptorDict. A sync request walks SyncStage: PrepareContext fills ctx from
 * local descriptors, and ContinueCurrentRequest re-enters itself to download descriptors, download
 * missing storage files, optionally delete unreferenced storage, and finally rebuild
 * descriptorDict from the new descriptor contents. Any error sets gotError, which freezes the
 * stage until the next PrepareContext and makes the next step abolish the request.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using Network;

public class FileMirror
{
    /// <summary>
    /// Stages of one sync request in the order ContinueCurrentRequest walks them;
    /// HasDescriptorGathered treats everything from DESCRIPTOR_GATHERED onward as gathered, and
    /// NONE falls to the throwing default of ContinueCurrentRequest's switch.
    /// </summary>
    public enum SyncStage
    {
        NONE,
        PREPARED,
        DESCRIPTOR_GATHERING,
        DESCRIPTOR_GATHERED,
        STORAGE_SYNCING,
        STORAGE_SYNCED,
        DELETING_REDUNDANT,
        DONE,
    }

    // 下行s文件扩展名
    public const string COMMON_EXTENSION = ".dat";
    // 文件名分隔符
    public const char FILE_NAME_SEPERATOR = '_';
    // 安卓平台下 列举StreamingAssets的文件名列表
    public const string ANDROID_LIST = "android_streaming_assets_list.cfg";

    /// <summary>
    /// All disk access goes through fileMgr, while pathResolver turns bare storage and descriptor
    /// file names into the paths fileMgr is given.
    /// </summary>
    protected FileOperateMgr fileMgr;
    protected PathResolver pathResolver;

    /// <summary>
    /// One loaded descriptor: logical names mapped to storage file names that already end in
    /// ".dat", as built by ParseRawDescriptorContent.
    /// </summary>
    private class Descriptor
    {
        public FileMirrorDef.FileCategory category;
        // descriptor对象映射表，映射形如 xx -> yy.dat
        public Dictionary<string, string> storageMapping = new Dictionary<string, string>();
        public string realmId;
    }

    /// <summary>
    /// Loaded descriptors keyed by category only, so a realm id is not part of the key; filled by
    /// StartUpFromLocal, replaced by FinishCurrentRequest, and searched by Transfer2Storage.
    /// </summary>
    private Dictionary<FileMirrorDef.FileCategory, Descriptor> descriptorDict = new Dictionary<FileMirrorDef.FileCategory, Descriptor>();

    /// <summary>
    /// Working data for one remote descriptor during a sync; remoteContent is preset from the local
    /// descriptor when the MD5s match and overwritten when the download succeeds, and
    /// needUpdateThumbs holds only entries whose storage file is missing.
    /// </summary>
    private class BlackboardData
    {
        // 远程描述文件信息
        public RemoteDescriptorInfo remoteInfo;
        // 远程内容
        public string remoteContent;
        // 本地描述文件MD5
        public string localMD5;
        // 远程文件的列表
        public List<RemoteFileThumb> remoteThumbs = new List<RemoteFileThumb>();
        // 需要下载的文件列表
        public List<RemoteFileThumb> needUpdateThumbs = new List<RemoteFileThumb>();
    }
    /// <summary>
    /// One entry per remote descriptor of the current request, cleared and refilled by
    /// PrepareContext and read by every later stage and by IsNeedDownLoad.
    /// </summary>
    private List<BlackboardData> ctx = new List<BlackboardData>();

    /// <summary>
    /// Pairs of relative path and MD5 from the StreamingAssets list; after TransferStreamingAssets
    /// it holds only entries that still need copying, and SearchDescriptor_Android searches it when
    /// forced.
    /// </summary>
    private List<Tupple<string, string>> androidStreamingFilePaths = new List<Tupple<string, string>>();

    /// <summary>
    /// Categories whose descriptor prefix carries no realm id; StartUpFromLocal loads only these at
    /// startup.
    /// </summary>
    private static List<FileMirrorDef.FileCategory> realmIrrelevant;

    static FileMirror()
    {
        realmIrrelevant = new List<FileMirrorDef.FileCategory>()
        {
            FileMirrorDef.FileCategory.OTHER,
        };
    }

    /// <summary>
    /// One entry of a downloaded descriptor, with the expected MD5 and byte size parsed out of its
    /// URL so SyncStorage can verify the download.
    /// </summary>
    private class RemoteFileThumb
    {
        // 原始文件名，eg. dungeon/a.lua
        public string rawName;
        // 物理储存层文件名，eg. A2E23B6A31C016A21AF56B312E_3947.dat
        public string storageName;
        // 文件下载URL
        public string url;
        // md5
        public string md5;
        // size
        public int size;

        /// <summary>
        /// The last path segment of the URL must be exactly md5_size: a URL ending in "/abcd_295"
        /// gives storageName "abcd_295.dat", md5 "abcd" and size 295. A segment without a
        /// separator, or with anything after the size, makes the indexing or int.Parse throw, which
        /// ParseDescriptorContent reports as ILLEGAL_DESCRIPTOR_FORMAT.
        /// </summary>
        public RemoteFileThumb(string rawName, string url)
        {
            this.rawName = rawName;
            this.url = url;
            // AbsolutePath leaves out the query string, so only the path decides the storage name.
            var uri = new Uri(url);
            this.storageName = Path.GetFileName(uri.AbsolutePath);
            var parts = storageName.Split(FILE_NAME_SEPERATOR);
            this.md5 = parts[0];
            this.size = int.Parse(parts[1]);
            // The extension is added only after splitting, so the size part parses as a bare
            // number.
            this.storageName += COMMON_EXTENSION;
        }
    }

    // 正在进行同步的请求
    private FileSynchronizeRequest curRequest = null;

    // 同步状态
    private SyncStage stage = SyncStage.NONE;

    // 是否出现错误
    private bool gotError = false;

    /// <summary>
    /// Real time at which PerformSyncRequest started; PostDownLoadTime reports the total seconds
    /// elapsed since then.
    /// </summary>
    private float mDownLoadBeginTiem = 0;

    /// <summary>
    /// Per-file timing keyed by file name: DownloadFromUrl stores the start time while a download
    /// runs and replaces it with the elapsed seconds on success, and removes it on failure.
    /// </summary>
    private Dictionary<string, float> mFileDownLoadTime = new Dictionary<string, float>();

    public FileMirror(FileOperateMgr fileMgr, PathResolver pathResolver)
    {
        this.fileMgr = fileMgr;
        this.pathResolver = pathResolver;
    }

    /// <summary>
    /// The MD5 is the part of the storage name before the first separator, e.g. "abcd_295.dat"
    /// gives "abcd"; an unmapped name trips the assertion in Transfer2Storage.
    /// </summary>
    public string GetMD5(string name)
    {
        var storageName = this.Transfer2Storage(name);
        Utils.AssertNotNull(!string.IsNullOrEmpty(storageName));
        var parts = storageName.Split(FILE_NAME_SEPERATOR);
        return parts[0];
    }

    /// <summary>
    /// Names that no loaded descriptor maps return false without the assertion Transfer2Storage
    /// would otherwise raise; mapped names are then checked on disk.
    /// </summary>
    public bool IsMirrorFileExist(string name)
    {
        var mappedName = this.Transfer2Storage(name, false);
        if (string.IsNullOrEmpty(mappedName))
        {
            return false;
        }
        return this.IsMirrorFileExist_Internal(this.Transfer2Storage(name));
    }

    /// <summary>
    /// A storage file counts as present if the storage directory has it or
    /// FileExist_StreamingAssets reports it; CheckDescripterIntegrity and ParseDescriptorContent
    /// use the same two checks.
    /// </summary>
    private bool IsMirrorFileExist_Internal(string storageName)
    {
        if (fileMgr.IsFileExist(pathResolver.StorageFilePath(storageName)) || this.FileExist_StreamingAssets(storageName))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// The storage directory is tried first and the StreamingAssets reader second; if neither finds
    /// the file the assertion fires and the result stays null.
    /// </summary>
    public string ReadMirrorFileAsText(string name, Encoding ec = null)
    {
        var storageName = this.Transfer2Storage(name);
        string text = null;
        if (!this.ReadAsText_Storage(storageName, out text) &&
            !this.ReadAsText_StreamingAssets(storageName, out text))
        {
            // 物理层一定要能找到相应的文件
            Utils.Assert(false);
        }
        return text;
    }

    /// <summary>
    /// Same lookup order as the text reader, returning the whole file as bytes or null after the
    /// assertion.
    /// </summary>
    public byte[] ReadMirrorFileAsBinary(string name)
    {
        var storageName = this.Transfer2Storage(name);
        byte[] buffer = null;
        if (!this.ReadAsBinary_Storage(storageName, out buffer) &&
            !this.ReadAsBinary_StreamingAssets(storageName, out buffer))
        {
            Utils.Assert(false);
        }
        return buffer;
    }

    /// <summary>
    /// Same lookup order again; the returned FileStream belongs to the caller, who must close it.
    /// </summary>
    public FileStream ReadMirrorFileStream(string name)
    {
        var storageName = this.Transfer2Storage(name);
        FileStream fs = null;
        if (!this.ReadAsFileStream_Storage(storageName, out fs) &&
            !this.ReadAsFileStream_StreamingAssets(storageName, out fs))
        {
            Utils.Assert(false);
        }
        return fs;
    }

    //--------------------------------------------------------
    private bool ReadAsText_Storage(string storage, out string text)
    {
        // Each storage reader checks existence first, so a missing file yields false and a null
        // out value instead of an exception, letting the public reader fall back.
        var path = pathResolver.StorageFilePath(storage);
        bool ret = fileMgr.IsFileExist(path);
        if (ret)
        {
            text = fileMgr.ReadAsText(path, null, false);
        }
        else
        {
            text = null;
        }
        return ret;
    }

    private bool ReadAsBinary_Storage(string storage, out byte[] buffer)
    {
        var path = pathResolver.StorageFilePath(storage);
        bool ret = fileMgr.IsFileExist(path);
        if (ret)
        {
            buffer = fileMgr.ReadAsBinary(path, false);
        }
        else
        {
            buffer = null;
        }
        return ret;
    }


    private bool ReadAsFileStream_Storage(string storage, out FileStream fs)
    {
        var path = pathResolver.StorageFilePath(storage);
        bool ret = fileMgr.IsFileExist(path);
        if (ret)
        {
            fs = fileMgr.ReadStream(path, false);
        }
        else
        {
            fs = null;
        }
        return ret;
    }

    //-------------------------------------------------------
    // helpers
    //-------------------------------------------------------
    private string Transfer2Storage(string name, bool assertExist = true)
    {
        // Scans every loaded descriptor in dictionary order and returns the first mapping found,
        // so a name present in two categories resolves to whichever is enumerated first. On a miss
        // TryGetValue leaves ret null, so callers get null after the optional assertion.
        string ret = null;
        foreach (var p in descriptorDict)
        {
            if (p.Value.storageMapping.TryGetValue(name, out ret))
            {
                return ret;
            }
        }
        if (assertExist)
        {
            Utils.Assert(false, "file not found : " + name);
        }
        return ret;
    }

    //--------------------------------------------------------
    public void Init()
    {
        // Starts InitCo as a task; it has to finish before CopyImplement runs, because
        // CopyAssetsImplement iterates the list that TransferStreamingAssets fills and would copy
        // nothing from an empty list.
        App.TaskMgr.Exec(InitCo());
    }

    public System.Collections.IEnumerator InitCo()
    {
        // The root, descriptor and storage directories are created before anything reads them,
        // since later GetDirectoryInfo(...).GetFiles calls list the descriptor and storage
        // directories directly.
        EnsureFilePaths();
        App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.FileSysCheck);
        // The list must be loaded and filtered before the end event is posted, because the copy
        // step and the forced descriptor search both read androidStreamingFilePaths.
        yield return TransferStreamingAssets();
        App.EventMgr.Post(EventId.GdsAndLocaleFileListInitEnd, null);
    }

    public void CopyImplement()
    {
        App.TaskMgr.Exec(CopyImplementCo());
    }

    public System.Collections.IEnumerator CopyImplementCo()
    {
        // Copying completes before StartUpFromLocal, so the descriptor search and integrity check
        // see the files that were just written.
        var task = CopyAssetsImplement();
        yield return task;
        
        App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.FileSysDecompress);
        StartUpFromLocal();
        App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.FileSysArrange);
        App.EventMgr.Post(EventId.FileMirrorInitFinish, null);
    }

    public PathResolver PathResolver
    {
        get { return pathResolver; }
    }

    public string RawPath(FileMirrorDef.FileCategory category)
    {
        // The category's raw path from pathResolver, made absolute by fileMgr.
        return fileMgr.AbsolutePath(this.pathResolver.RawPath(category));
    }

    //------------------------------------------
    private void EnsureFilePaths()
    {
        fileMgr.CreateDirIfNotExist(pathResolver.RootPath);
        fileMgr.CreateDirIfNotExist(pathResolver.DescriptorPath);
        fileMgr.CreateDirIfNotExist(pathResolver.StoragePath);
    }

    public void StartUpFromLocal()
    {
        // a0 only logs each category's descriptor prefix, passing "1" as realm id so realm-bound
        // categories pass the non-empty assertion in DescriptorPrefix.
        System.Action<FileMirrorDef.FileCategory> a0 = (FileMirrorDef.FileCategory cat) =>
        {
            UnityEngine.Debug.LogWarning(cat + " : " + DescriptorPrefix(cat, "1"));
        };
        a0.Invoke(FileMirrorDef.FileCategory.GDS);
        a0.Invoke(FileMirrorDef.FileCategory.LOCALE);
        a0.Invoke(FileMirrorDef.FileCategory.OTHER);

        // Only realm-irrelevant categories are loaded here, always with an empty realm id;
        // realm-bound descriptors reach descriptorDict only through FinishCurrentRequest after a
        // sync.
        foreach (var category in realmIrrelevant)
        {
            Descriptor descriptor = null;
            string content = string.Empty;

            string md5 = string.Empty;
            string realmID = string.Empty;

            // The descriptor directory is searched first; a category with no local descriptor is
            // skipped and stays out of descriptorDict.
            bool foundInRAW = this.SearchDescriptor(false, category, realmID, out md5, out content);
            if (!foundInRAW)
            {
                continue;
            }
            descriptor = this.CreateDescriptor(category, realmID, content);
            // 如果RAW中的不完整，需要强制从SteamingAssets导入
            if (!this.CheckDescripterIntegrity(descriptor))
            {
                // The forced search matches names from the remaining StreamingAssets list, but
                // SearchDescriptor still reads the content from the descriptor directory; if no
                // list entry matches, the category is skipped and left unloaded.
                if (!this.SearchDescriptor(true, category, realmID, out md5, out content))
                {
                    continue;
                }
                descriptor = this.CreateDescriptor(category, realmID, content);
                // The second descriptor is re-checked only in debug builds; in other builds it is
                // registered even if some storage files are still absent.
                if (AppEnv.IsDebug)
                    Utils.Assert(this.CheckDescripterIntegrity(descriptor));
            }
            this.UpdateDescriptorDict(descriptor);
        }

    }

    /// <summary>
    /// Inserts or replaces, so each category has at most one descriptor and the latest one wins.
    /// </summary>
    private void UpdateDescriptorDict(Descriptor d)
    {
        if (!descriptorDict.ContainsKey(d.category))
        {
            descriptorDict.Add(d.category, d);
        }
        else
        {
            descriptorDict[d.category] = d;
        }
    }

    /// <summary>
    /// Passes only if every mapped storage file is found by either check; an empty mapping passes.
    /// </summary>
    private bool CheckDescripterIntegrity(Descriptor d)
    {
        foreach (var p in d.storageMapping)
        {
            if (!fileMgr.IsFileExist(pathResolver.StorageFilePath(p.Value)) &&
                !this.FileExist_StreamingAssets(p.Value))
            {
                return false;
            }
        }
        return true;
    }

    // 描述文件名称前缀：
    // 领域(Category)的HASH值前8位，例如 E297772B
    // 与Realm相关的领域再追加 _RealmID，例如 E297772B_999
    public static string DescriptorPrefix(FileMirrorDef.FileCategory category, string realmId)
    {
        // Only the first 8 characters of the MD5 of the enum member's name are used, so renaming a
        // category member changes its prefix and its existing descriptor files no longer match.
        var hashStr = Utils.MD5(category.ToString()).Substring(0, 8);
        if (realmIrrelevant.Contains(category))
        {
            return hashStr;
        }
        else
        {
            // Realm-bound categories need a non-empty realm id; once an MD5 is appended their file
            // names split into three parts, which is the case SearchDescriptor_Android's
            // three-part branch handles.
            Utils.Assert(!string.IsNullOrEmpty(realmId));
            return hashStr + FILE_NAME_SEPERATOR + realmId;
        }
    }
    //----------------------------------

    private Descriptor CreateDescriptor(FileMirrorDef.FileCategory category, string realmId, string content)
    {
        Descriptor d = new Descriptor();
        d.category = category;
        d.realmId = realmId;
        // 解析下描述文件
        var kk = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, string>>(content);
        // The mapping comes from ParseRawDescriptorContent, so every value gains ".dat"; content
        // that is not a JSON string map throws out to the caller.
        d.storageMapping = ParseRawDescriptorContent(content);
        return d;
    }

    // 描述文件内有如下格式
    // "common_vars.lua": "24395633639f612fb58f619eafe1d062_4400"
    private Dictionary<string, string> ParseRawDescriptorContent(string content)
    {
        var rawDict = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, string>>(content);
        var processedDict = new Dictionary<string, string>();
        foreach (var p in rawDict)
        {
            // 24395633639f612fb58f619eafe1d062_4400 ->24395633639f612fb58f619eafe1d062_4400.dat
            processedDict.Add(p.Key, p.Value + FileMirror.COMMON_EXTENSION);
        }
        return processedDict;
    }

    //---------------------
    private System.Collections.IEnumerator LoadFromStreamingAssets(string relativePath, System.Action<byte[]> sc, System.Action fc)
    {
        // Reads the file through WWW from streamingAssetsPath; an empty error string calls sc with
        // the whole file, any error calls fc, and the reader is disposed only after either
        // callback returns.
        var reader = new UnityEngine.WWW(System.IO.Path.Combine(UnityEngine.Application.streamingAssetsPath, relativePath));
        yield return reader;
        if (string.IsNullOrEmpty(reader.error))
        {
            sc(reader.bytes);
        }
        else
        {
            fc();
        }
        reader.Dispose();
    }

    private System.Collections.IEnumerator TransferStreamingAssets()
    {
        bool listFileValid = true;
        // The list is JSON for a list of path and MD5 pairs; if it cannot be loaded, the assertion
        // right after the load fires.
        yield return LoadFromStreamingAssets(ANDROID_LIST, (byte[] content) =>
        {
            var listContent = Encoding.UTF8.GetString(content);
            this.androidStreamingFilePaths = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Tupple<string, string>>>(listContent);
        }, delegate()
        {
            listFileValid = false;
        });
        Utils.Assert(listFileValid);
        // 去掉可以直接使用的StreamingAssets
        androidStreamingFilePaths.RemoveAll((Tupple<string, string> obj) =>
        {
            var path = obj.Item1;
            var md5 = obj.Item2;
            return fileMgr.IsFileExist(path) && md5.Equals(Utils.MD5(fileMgr.ReadAsBinary(path, false)));
        });

        // The count is added to the UI total rather than assigned, so the UI total also includes
        // any count that was already there.
        FileCopyUIManager.Instance.TotalCopyFileCount += androidStreamingFilePaths.Count;
    }

    private System.Collections.IEnumerator CopyAssetsImplement()
    {
        FileCopyUIManager.Instance.RefreshUI();
        // Each remaining entry is loaded from StreamingAssets and written to the same relative
        // path through fileMgr; a failed load writes nothing, yet still advances the copy count.
        foreach (var tupple in this.androidStreamingFilePaths)
        {
            var relativePath = tupple.Item1;
            var md5 = tupple.Item2;
            yield return LoadFromStreamingAssets(relativePath, (byte[] content) =>
            {
                // The parent directory is created first so nested relative paths have somewhere to
                // be written.
                fileMgr.CreateDirIfNotExist(Path.GetDirectoryName(relativePath));
                fileMgr.WriteBinaryFile(relativePath, content);
            }, delegate ()
            {
            });
            FileCopyUIManager.Instance.AddCurrentCopyFileCount();
        }

        // Posted after every entry has been tried, whether or not each copy succeeded.
        App.EventMgr.Post(EventId.CopyStremingAssetEnd, null);
    }

    string InitingStr
    {
        get
        {
            string initingStr = string.Empty;
            initingStr = ConfigReader.Instant.GetContent("Initing", ((int)ApplicationProxy.GetLocale()).ToString());
            return initingStr;
        }
    }

    string DecompressingStr
    {
        get
        {
            string decompressingStr = string.Empty;
            decompressingStr = ConfigReader.Instant.GetContent("Decompressing", ((int)ApplicationProxy.GetLocale()).ToString());
            return decompressingStr;
        }
    }
    
    /// <summary>
    /// Takes the local descriptor's MD5 from its file name and then reads its text; on a miss both
    /// outputs are empty strings, so PrepareContext sees a local MD5 that differs from any
    /// non-empty remote MD5.
    /// </summary>
    private bool SearchDescriptor(bool forceStreamingAssets, FileMirrorDef.FileCategory category, string realmId, out string md5, out string content)
    {
        var prefix = DescriptorPrefix(category, realmId);
        bool ret = this.SearchDescriptor_Android(forceStreamingAssets, out md5, prefix);
        if (ret)
        {
            content = fileMgr.ReadAsText(pathResolver.DescriptorFilePath(this.FileSystemDescriptorName(prefix, md5)), null, false);
        }
        else
        {
            content = string.Empty;
            md5 = string.Empty;
        }
        return ret;
    }

    /// <summary>
    /// File names without extension are split on the separator: two parts mean hash_md5 and three
    /// mean hash_realm_md5. For "XXXXXXXX_999_abcd.dat" the parts are "XXXXXXXX", "999", "abcd", so
    /// prefix "XXXXXXXX_999" matches and md5 is "abcd". The first match wins, and names with any
    /// other part count are ignored.
    /// </summary>
    private bool SearchDescriptor_Android(bool forceStreamingAssets, out string md5, string prefix)
    {
        md5 = string.Empty;
        if (forceStreamingAssets)
        {
            // In forced mode only the StreamingAssets list is searched, by the file name portion
            // of each listed path.
            foreach (var path in androidStreamingFilePaths)
            {
                var fileName = Path.GetFileNameWithoutExtension(path.Item1);
                if(fileName.Contains(FileMirror.FILE_NAME_SEPERATOR.ToString()))
                {
                    var parts = fileName.Split(FileMirror.FILE_NAME_SEPERATOR);
                    if(parts.Length == 2)
                    {
                        if(prefix.Equals(parts[0]))
                        {
                            md5 = parts[1];
                            return true;
                        }
                    }
                    else if(parts.Length == 3)
                    {
                        if (prefix.Equals(parts[0] + FILE_NAME_SEPERATOR + parts[1]))
                        {
                            md5 = parts[2];
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        // 搜索所有以prefix开头的文件
        var dirInfo = fileMgr.GetDirectoryInfo(pathResolver.DescriptorPath);
        // Files are visited in GetFiles order; DeleteObsoleteDescriptor leaves one descriptor per
        // prefix after each download, so normally at most one file matches.
        foreach(var info in dirInfo.GetFiles())
        {
            var fileName = Path.GetFileNameWithoutExtension(info.Name);
            if (!fileName.Contains(FILE_NAME_SEPERATOR.ToString()))
            {
                continue;
            }
            var parts = fileName.Split(FILE_NAME_SEPERATOR);
            if (parts.Length == 2)
            {
                if (prefix.Equals(parts[0]))
                {
                    md5 = parts[1];
                    return true;
                }
            }
            else if (parts.Length == 3)
            {
                if (prefix.Equals(parts[0] + FILE_NAME_SEPERATOR + parts[1]))
                {
                    md5 = parts[2];
                    return true;
                }
            }
        }
        
        return false;
    }

    //------------------------------------------
    // StreamingAssets
    //------------------------------------------
    private bool FileExist_StreamingAssets(string name)
    {
        return false;
    }

    private bool ReadAsText_StreamingAssets(string name, out string text)
    {
        text = null;
        return false;
    }

    private bool ReadAsBinary_StreamingAssets(string name, out byte[] buffer)
    {
        buffer = null;
        return false;
    }


    private bool ReadAsFileStream_StreamingAssets(string name, out FileStream fs)
    {
        fs = null;
        return false;
    }

    //------------------------------------------
    // download mode
    //------------------------------------------
    // 状态不能被切断，要么走到DONE，要么走到ERROR，二者必居其一
    private void SafeSwitchStage(SyncStage stage)
    {
        // Once gotError is set, the stage stays where it failed, which makes the next
        // ContinueCurrentRequest call abolish the request; PrepareContext clears the flag so a new
        // request can reach PREPARED again.
        if (gotError)
        {
            // 已经失败了，不能再SWITCH了
            return;
        }
        this.stage = stage;
    }


    /// <summary>
    /// Only one request may run at a time, which the assertion checks. PrepareContext must run
    /// before ContinueCurrentRequest, because the NONE stage hits the throwing default of its
    /// switch.
    /// </summary>
    public IEnumerator PerformSyncRequest(FileSynchronizeRequest request)
    {
        Utils.Assert(null == this.curRequest);
        mDownLoadBeginTiem = Time.realtimeSinceStartup;
        curRequest = request;
        yield return PrepareContext();
        App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.DownLoadPrepare);
        yield return ContinueCurrentRequest();
        // Reports per-file timing; if an abort or error path already posted, the map is empty and
        // this posts nothing.
        PostDownLoadTime();

    }

    private void PostDownLoadTime()
    { 
        if(mFileDownLoadTime.Count == 0)
        {
            return;
        }

        // Builds "name,seconds|name,seconds" from mFileDownLoadTime, clears the map, then posts it
        // with the total seconds since mDownLoadBeginTiem; an empty map posts nothing, so repeated
        // calls post at most once per batch.
        StringBuilder builder = new StringBuilder();
        bool first = true;
        foreach (var kvp in mFileDownLoadTime)
        {
            if(!first)
                builder.Append("|");
            builder.Append(kvp.Key);
            builder.Append(",");
            builder.Append(kvp.Value.ToString());
            first = false;
        }

        mFileDownLoadTime.Clear();

        App.ProxyMgr.LoadingLogProxy.PostDownLoadLog(builder.ToString(), (Time.realtimeSinceStartup - mDownLoadBeginTiem).ToString());
    }

    /// <summary>
    /// Each call runs one stage and then calls itself, so the whole chain runs inside the single
    /// coroutine PerformSyncRequest yields. Before each stage it checks gotError and the stage
    /// hook, and either one ends the chain by abolishing the request. Trace with data to fetch and
    /// clearRedundant off: PREPARED, SyncDescriptor, DESCRIPTOR_GATHERED, SyncStorage, then DONE,
    /// and finally FinishCurrentRequest.
    /// </summary>
    public IEnumerator ContinueCurrentRequest()
    {
        if (gotError || !ShouldForward2NextStage())
        {
            curRequest.Abolish();
            PostDownLoadTime();
            curRequest = null;
            yield break;
        }
        switch (stage)
        {
            case SyncStage.PREPARED:
            case SyncStage.DESCRIPTOR_GATHERING:
                {
                    yield return SyncDescriptor();
                    // With zero bytes to fetch, the storage stage is skipped by jumping to
                    // STORAGE_SYNCED, whose branch runs DeleteRedundantStorage next.
                    if (0 == this.curRequest.TotalBytes)
                    {
                        SafeSwitchStage(SyncStage.STORAGE_SYNCED);
                    }
                    yield return ContinueCurrentRequest();
                }
                break;
            case SyncStage.DESCRIPTOR_GATHERED:
            case SyncStage.STORAGE_SYNCING:
                {
                    yield return SyncStorage();
                    // Without clearRedundant the stage moves straight to DONE and the deletion
                    // stage is skipped.
                    if (!curRequest.clearRedundant)
                    {
                        SafeSwitchStage(SyncStage.DONE);
                    }
                    yield return ContinueCurrentRequest();
                }
                break;
            case SyncStage.STORAGE_SYNCED:
            case SyncStage.DELETING_REDUNDANT:
                {
                    yield return DeleteRedundantStorage();
                    yield return ContinueCurrentRequest();
                }
                break;
            case SyncStage.DONE:
                {
                    yield return FinishCurrentRequest();
                    yield break;
                }
            default:
                // Reached for NONE, for example after AbortCurrentRequest has reset the stage.
                throw new System.NotSupportedException();
        }
    }

    /// <summary>
    /// False until descriptors are gathered and true from DESCRIPTOR_GATHERED onward; after
    /// AbortCurrentRequest the stage is NONE, so it reads false again.
    /// </summary>
    public bool HasDescriptorGathered
    {
        get 
        {
            bool gathered = false;
            switch (stage)
            {
                case SyncStage.NONE:
                case SyncStage.PREPARED:
                case SyncStage.DESCRIPTOR_GATHERING:
                    gathered = false;
                    break;
                case FileMirror.SyncStage.DESCRIPTOR_GATHERED:
                case FileMirror.SyncStage.STORAGE_SYNCING:
                case FileMirror.SyncStage.STORAGE_SYNCED:
                case FileMirror.SyncStage.DELETING_REDUNDANT:
                case FileMirror.SyncStage.DONE:
                    gathered = true;
                    break;
                default:
                    throw new System.NotSupportedException();
            }
            return gathered;
        }
    }

    /// <summary>
    /// True once any context has a missing storage file; the lists are filled by
    /// ParseDescriptorContent, so before SyncDescriptor finishes this reads false.
    /// </summary>
    public bool IsNeedDownLoad
    {
        get
        {
            bool bNeed = false;
            for (int i = 0; i < this.ctx.Count; ++i)
            {
                if (this.ctx[i].needUpdateThumbs.Count > 0)
                {
                    bNeed = true;
                    break;
                }
            }
            return bNeed;
        }
    }

    // 完成当前的请求
    private IEnumerator FinishCurrentRequest()
    {
        // curRequest is cleared before the rebuild, which frees PerformSyncRequest for a new
        // request. Each context's content then replaces its category in descriptorDict, so later
        // reads resolve names through the new descriptors, and the last context wins when two
        // share a category.
        Utils.Assert(null != curRequest);
        curRequest.isSuccess = true;
        curRequest = null;
        // 更新描述文件
        foreach (var bd in this.ctx)
        {
            UpdateDescriptorDict(this.CreateDescriptor(bd.remoteInfo.category, bd.remoteInfo.realmId, bd.remoteContent));
        }
        App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.DownLoadUpdateDescriptor);
        yield break;
    }

    // 取消当前的请求
    public void AbortCurrentRequest()
    {
        // Can be called with no request running; it sets the stage to NONE directly rather than
        // through SafeSwitchStage, so the reset also works after an error.
        if (null != curRequest)
        {
            curRequest.Abolish();
            curRequest = null;
        }
        PostDownLoadTime();
        this.stage = SyncStage.NONE;
    }

    private bool ShouldForward2NextStage()
    {
        // A hook registered for the current stage decides whether to go on, and returning false
        // ends the request in ContinueCurrentRequest; stages without a hook always go on.
        Utils.AssertNotNull(this.curRequest);
        FileSynchronizeRequest.WorkflowHook wh = null;
        if (curRequest.workflowHooks.TryGetValue(stage, out wh))
        {
            return wh();
        }
        // 默认返回true
        return true;
    }

    private void OnError(FileMirrorDef.FileSyncErrorCode errorCode, object param)
    {
        // gotError is set first so callbacks still in flight stop advancing the stage and
        // progress; the hook for this code must be registered, otherwise the assertion fires
        // before eh is invoked.
        gotError = true;
        FileSynchronizeRequest.SyncErrorHook eh = null;

        PostDownLoadTime();
        App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.ShowDownLoadError, true, errorCode.ToString());
        curRequest.errorHooks.TryGetValue(errorCode, out eh);
        Utils.AssertNotNull(eh);
        eh(param);
    }

    //--------------------------------
    // SyncDescriptor
    //--------------------------------
    // 准备同步用到的数据
    private IEnumerator PrepareContext()
    {
        // Resets the error flag and the context list so a new request starts from a clean state.
        gotError = false;
        ctx.Clear();

        // 所有来自服务器的描述文件
        foreach (var di in curRequest.remoteInfos)
        {
            // 上下文数据
            var bd = new BlackboardData();
            bd.remoteInfo = di;
            // 获取本地的描述文件
            var localContent = string.Empty;
            // Only the descriptor directory is searched; a missing local descriptor leaves
            // localMD5 empty and remoteContent unset until the download.
            this.SearchDescriptor(false, bd.remoteInfo.category, bd.remoteInfo.realmId, out bd.localMD5, out localContent);
            // 如果MD5相同，则无需做任何事情了，可以直接继续后续工作了
            // 如果MD5不同，或者不存在本地描述文件，则需要下载远端的描述文件
            if(bd.localMD5 == bd.remoteInfo.md5)
            {
                bd.remoteContent = localContent;
            }
            // Every remote descriptor gets a context whether or not it matched, and SyncDescriptor
            // downloads all of them.
            ctx.Add(bd);
        }

        SafeSwitchStage(SyncStage.PREPARED);

        yield break;
    }

    private IEnumerator SyncDescriptor()
    {
        SafeSwitchStage(SyncStage.DESCRIPTOR_GATHERING);
        // downloading counts outstanding requests; each callback decrements it, and the loop below
        // polls once per frame until all have reported. One failure does not stop the others.
        int downloading = 0;
        foreach (var bd in this.ctx)
        {
            ++downloading;
            App.DownloadMgr.HttpDownloader.Download(new Network.DownloadConfig()
            {
                maxConcurrent = 1,
                retryTimes = 5,
                taskUrls = new List<string>() { bd.remoteInfo.url },
                successCallback = delegate (DownloadConfig cfg, List<byte[]> results)
                {
                    --downloading;
                    var downloadedContent = Encoding.UTF8.GetString(results[0]);
                    var prefix = DescriptorPrefix(bd.remoteInfo.category, bd.remoteInfo.realmId);
                    // The MD5 of the decoded text is compared case-sensitively; on a mismatch
                    // nothing is written or parsed for this descriptor.
                    var md5 = Utils.MD5(downloadedContent);
                    if(md5 != bd.remoteInfo.md5)
                    {
                        DebugLogger.LogError("MD5 mismatch : " + bd.remoteInfo.category + " " + bd.remoteInfo.realmId);
                        this.OnError(FileMirrorDef.FileSyncErrorCode.DOWNLOAD_DESCRIPTOR_FAILED, bd.remoteInfo.url);
                        return;
                    }
                    bd.remoteContent = downloadedContent;
                    var hashName = this.FileSystemDescriptorName(prefix, md5);
                    // The file name carries the MD5, so an existing file with that name already
                    // holds this content and is not rewritten.
                    if (!fileMgr.IsFileExist(pathResolver.DescriptorFilePath(hashName)))
                    {
                        FileOperationWrapper(delegate ()
                        {
                            fileMgr.WriteTextFile(pathResolver.DescriptorFilePath(hashName), bd.remoteContent);
                        }, bd.remoteInfo);
                    }
                    // Other descriptor files with the same prefix are removed, keeping only the
                    // one just confirmed.
                    App.TaskMgr.Exec(this.DeleteObsoleteDescriptor(prefix, hashName));
                    this.ParseDescriptorContent(bd);
                },
                failCallback = delegate(DownloadConfig cfg)
                {
                    --downloading;
                    this.OnError(FileMirrorDef.FileSyncErrorCode.DOWNLOAD_DESCRIPTOR_FAILED, bd.remoteInfo.url);
                },
            });
        }
        while (downloading > 0)
        {
            yield return null;
        }

        // Moves to DESCRIPTOR_GATHERED once every callback has reported, unless an error has
        // frozen the stage.
        SafeSwitchStage(SyncStage.DESCRIPTOR_GATHERED);
        yield break;
    }

    // 解析下载下来的描述文件
    private void ParseDescriptorContent(BlackboardData bd)
    {
        // Fills remoteThumbs and adds the size of each missing file to TotalBytes: two entries of
        // 295 and 4400 bytes with only the second missing add 4400. Empty content is thrown as an
        // exception so it reaches the same cleanup as bad JSON, which clears both lists and
        // reports ILLEGAL_DESCRIPTOR_FORMAT.
        Dictionary<string, string> da = null;
        try
        {
            if (string.IsNullOrEmpty(bd.remoteContent))
            {
                throw new System.Exception();
            }
            da = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, string>>(bd.remoteContent);
            foreach (var kv in da)
            {
                // kv的形式大体如下 
                // "ann_history/136172_0.lua"=> "http:\/\/cdn.example\/updater\/ee913ad0a60b6237361603676daebf33_295.zip"
                RemoteFileThumb rft = new RemoteFileThumb(kv.Key, bd.remoteInfo.storageUrlPatcher(kv.Key, kv.Value));
                bd.remoteThumbs.Add(rft);
                // The presence check uses the storage name with ".dat", matching the names written
                // by SyncStorage.
                if (!IsMirrorFileExist_Internal(rft.storageName))
                {
                    bd.needUpdateThumbs.Add(rft);
                    curRequest.TotalBytes += (ulong)rft.size;
                }
            }
        }
        catch (Exception e)
        {
            DebugLogger.LogException(e);
            // 清空相关设置
            bd.remoteContent = string.Empty;
            bd.remoteThumbs.Clear();
            bd.needUpdateThumbs.Clear();
            OnError(FileMirrorDef.FileSyncErrorCode.ILLEGAL_DESCRIPTOR_FORMAT, bd.remoteInfo.url);
        }
    }

    // 下载需要更新的存储文件
    private IEnumerator SyncStorage()
    {
        // All missing files across all contexts are requested at once, each with its own config,
        // and the coroutine polls the same way as SyncDescriptor.
        SafeSwitchStage(SyncStage.STORAGE_SYNCING);
        int downloading = 0;
        foreach (var bd in this.ctx)
        {
            foreach (var updateEntry in bd.needUpdateThumbs)
            {
                FileMirror.RemoteFileThumb e = updateEntry;
                ++downloading;
                App.DownloadMgr.HttpDownloader.Download(new Network.DownloadConfig()
                {
                    maxConcurrent = 1,
                    retryTimes = 5,
                    taskUrls = new System.Collections.Generic.List<string>() { updateEntry.url },
                    successCallback = delegate (DownloadConfig cfg, List<byte[]> results)
                    {
                        --downloading;
                        byte[] buffer = results[0];
                        // The length is checked before the MD5, and the MD5 comparison ignores
                        // case; either mismatch reports an error and writes nothing.
                        if (e.size != buffer.Length)
                        {
                            OnError(FileMirrorDef.FileSyncErrorCode.INCONSISTENT_STORAGE_SIZE, e.storageName);
                            return;
                        }
                        if (!string.Equals(Utils.MD5(buffer), e.md5, StringComparison.OrdinalIgnoreCase))
                        {
                            DebugLogger.LogError("MD5 mismatch : " + e.storageName);
                            OnError(FileMirrorDef.FileSyncErrorCode.DOWNLOAD_STORAGE_FAILED, e.storageName);
                            return;
                        }
                        // The write is wrapped so disk exceptions become sync error codes instead
                        // of escaping from the download callback.
                        this.FileOperationWrapper(delegate ()
                        {
                            fileMgr.WriteBinaryFile(pathResolver.StorageFilePath(e.storageName), buffer);
                        }, e);
                        // Progress is counted only while no error has occurred anywhere in the
                        // request, so a failed write is never counted.
                        if (!gotError)
                        {
                            curRequest.CurrentFinishBytes += (ulong)buffer.Length;
                        }
                    },
                    failCallback = delegate (DownloadConfig cfg)
                    {
                        --downloading;
                        OnError(FileMirrorDef.FileSyncErrorCode.DOWNLOAD_STORAGE_FAILED, updateEntry.storageName);
                    },
                });
            }
        }
        while (downloading > 0)
        {
            yield return null;
        }

        SafeSwitchStage(SyncStage.STORAGE_SYNCED);
        yield break;
    }

    // 返回描述文件的完整格式文件名
    // prefix : 	E297772B_999
    // md5 : 	e5ff995adbd714d18b8468ff56233f24 
    // 返回:	E297772B_999_e5ff995adbd714d18b8468ff56233f24.dat
    private string FileSystemDescriptorName(string prefix, string md5)
    {
        return prefix + FileMirror.FILE_NAME_SEPERATOR + md5 + FileMirror.COMMON_EXTENSION;
    }

    /// <summary>
    /// Runs proc and maps its exceptions to sync errors: security and access exceptions to
    /// FILESYSTEM_NO_PERMISSION, disk-full IO errors to FILESYSTEM_NO_SPACE, and anything else to
    /// FILESYSTEM_UNKNOWN_ERROR. The specific catch clauses must stay ahead of the general
    /// Exception clause.
    /// </summary>
    private void FileOperationWrapper(System.Action proc, object errorParam)
    {
        // http://msdn.microsoft.com/en-us/library/windows/desktop/ms681382(v=vs.85).aspx
        int ERROR_HANDLE_DISK_FULL = 0x27;
        int ERROR_DISK_FULL = 0x70;
        try
        {
            proc();
        }
        catch (System.Security.SecurityException e)
        {
            OnError(FileMirrorDef.FileSyncErrorCode.FILESYSTEM_NO_PERMISSION, errorParam);
        }
        catch (System.UnauthorizedAccessException e)
        {
            OnError(FileMirrorDef.FileSyncErrorCode.FILESYSTEM_NO_PERMISSION, errorParam);
        }
        catch (System.IO.IOException e)
        {
            // The low 16 bits of the HRESULT hold the Win32 code, so 0x80070070 masked with 0xFFFF
            // gives 0x70.
            int er = System.Runtime.InteropServices.Marshal.GetHRForException(e);
            // 0x70 : 系统中的磁盘空间已满。
            // 0x27 : 硬盘已满。
            er = er & 0xFFFF;
            if (er == ERROR_DISK_FULL || er == ERROR_HANDLE_DISK_FULL)
            {
                OnError(FileMirrorDef.FileSyncErrorCode.FILESYSTEM_NO_SPACE, errorParam);
            }
            else
            {
                OnError(FileMirrorDef.FileSyncErrorCode.FILESYSTEM_UNKNOWN_ERROR, errorParam);
            }
        }
        catch (System.Exception e)
        {
            OnError(FileMirrorDef.FileSyncErrorCode.FILESYSTEM_UNKNOWN_ERROR, errorParam);
        }
    }

    // 删除当前领域目录下过时的描述文件
    private IEnumerator DeleteObsoleteDescriptor(string prefix, string uniqueName)
    {
        // Names are collected first and deleted after the listing, so the directory is not changed
        // while it is being enumerated.
        List<string> toRemove = new List<string>();

        foreach (var fi in fileMgr.GetDirectoryInfo(pathResolver.DescriptorPath).GetFiles())
        {
            var name = System.IO.Path.GetFileName(fi.Name);
            // Strips the trailing "_md5.dat": "XXXXXXXX_999_abcd.dat" gives "XXXXXXXX_999". Every
            // file here must contain a separator, since LastIndexOf returns -1 otherwise and
            // Substring throws.
            var cur = name.Substring(0, name.LastIndexOf(FILE_NAME_SEPERATOR));
            if (cur != prefix)
            {
                // 不同的领域直接忽略（最常见的是RealmID不同）
                continue;
            }
            // Within the same prefix, every file except the one just written is removed.
            if (name != uniqueName)
            {
                toRemove.Add(name);
            }
        }
        foreach (var n in toRemove)
        {
            fileMgr.DeleteIfExist(pathResolver.DescriptorFilePath(n));
        }

        yield break;
    }

    // 删除不在集合中的缓存
    private IEnumerator DeleteRedundantStorage()
    {
        // DONE is set only after the deletion finishes, unless an earlier error has frozen the
        // stage.
        SafeSwitchStage(SyncStage.DELETING_REDUNDANT);
        yield return DoDelete();
        SafeSwitchStage(SyncStage.DONE);
        App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.DownLoadDelete);
        yield break;
    }

    // 删除不在集合中的缓存
    private IEnumerator DoDelete()
    {
        // storage层文件去重集合
        var validStorages = new HashSet<string>();
        // 遍历所有的外部描述文件
        FileInfo[] descriptorFiles = fileMgr.GetDirectoryInfo(pathResolver.DescriptorPath).GetFiles();
        // Every descriptor file in the directory counts, not just those of the current request, so
        // storage referenced by any realm's descriptor survives. A descriptor that fails to parse
        // is deleted and protects no storage files.
        foreach (var fi in descriptorFiles)
        {
            // 内部fi.Name为文件的短名
            var content = fileMgr.ReadAsText(pathResolver.DescriptorFilePath(fi.Name));
            try
            {
                // 解析 key-value的json格式文件
                var dict = this.ParseRawDescriptorContent(content);
                // 把当前描述文件涵盖的值全部加入 去重集合
                validStorages.UnionWith(dict.Values);
            }
            catch (System.Exception ex)
            {
                DebugLogger.LogException(ex);
                // 理论上不会有这种情况的描述文件存在
                fileMgr.DeleteIfExist(pathResolver.DescriptorFilePath(fi.Name));
            }
        }
        // 列表不存在于去重集合中的直接删除
        var toDelete = new List<string>();
        // Storage file names are compared with mapping values that already end in ".dat", and any
        // file no surviving descriptor names is deleted.
        FileInfo[] storageFiles = fileMgr.GetDirectoryInfo(pathResolver.StoragePath).GetFiles();
        foreach (var fi in storageFiles)
        {
            if (!validStorages.Contains(fi.Name))
            {
                toDelete.Add(fi.Name);
            }
        }
        foreach (var d in toDelete)
        {
            fileMgr.DeleteIfExist(pathResolver.StorageFilePath(d));
        }

        yield break;
    }

    private IEnumerator DownloadFromUrl(string fileName, string url, int retry, DownloadConfig.OnDownloadSucceed sc, DownloadConfig.OnDownloadFailed fc)
    {
        bool isDownloading = true;
        Network.DownloadConfig dc = new Network.DownloadConfig();
        dc.maxConcurrent = 1;
        dc.retryTimes = retry;
        dc.taskUrls = new List<string>() { url };
        dc.successCallback = new DownloadConfig.OnDownloadSucceed((Network.DownloadConfig cfg, System.Collections.Generic.List<byte[]> results) =>
        {
            isDownloading = false;
            // 记录下载时间
            mFileDownLoadTime[fileName] = Time.realtimeSinceStartup - mFileDownLoadTime[fileName];
            curRequest.RemoveLoading(url);
            sc(cfg, results);
        });
        dc.failCallback = new DownloadConfig.OnDownloadFailed((Network.DownloadConfig cfg) =>
        {
            isDownloading = false;
            // 下载失败该文件的下载时间
            mFileDownLoadTime.Remove(fileName);
            curRequest.RemoveLoading(url);
            fc(cfg);
        });
        dc.progressCallback = new DownloadConfig.OnDownloadProgress((string taskUrl, ulong curSize)=>
        {
            curRequest.UpdateLoadingProgress(taskUrl, curSize);
        });
        // 记录开始下载的时间
        if(!mFileDownLoadTime.ContainsKey(fileName))
            mFileDownLoadTime[fileName] = Time.realtimeSinceStartup;
        App.DownloadMgr.HttpDownloader.Download(dc);
        while (isDownloading)
        {
            yield return null;
        }
    }
}
