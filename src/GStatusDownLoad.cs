/*
 * Runs the download stage. On entry it requests resource indices from the login proxy, turns the
 * returned dictionary into GDS and locale descriptors plus an asset download request, and moves to
 * the next top-level state as events report progress. A private sub-state in mCurStatus gates the
 * async callbacks, so a reply that arrives after the stage has moved on is logged instead of acted
 * on. A download-finish event switches to Load, a new-download-finish event runs a loading task
 * over the descriptor list, and a request error sends the manager to Restart.
 */
using System;
using System.Collections.Generic;
using EventKit;
using proto_structs;
using GDSKit;

public class ResourceResponseVO
{
    //索引
    public string index;

    public string md5;

    //可以访问这个path的文件夹里面和这个camp里面的文件
    public string path;
}

public class GStatusDownLoad : GStatus
{
	/// <summary>
	/// Sub-states of this stage; EnterStatus sets mCurStatus first and then runs the action for the
	/// new value.
	/// </summary>
	private enum DownLoadStatusId
	{
		GetResource,
		GetResourceError,
		BeginDownLoad,
		DownLoadError,
	}       

    public override GStatusId StatusId
    {
        get { return GStatusId.DownLoad; }
    }
    
    private DownLoadStatusId mCurStatus;

    /// <summary>
    /// Null until BeginDownLoad runs; OnNewDownloadFinish passes it to the loading task as it
    /// stands.
    /// </summary>
    private List<RemoteDescriptorInfo> mLoadList;

    public override void OnInit()
    {
        AddListener(EventId.DownLoadFinish, OnDownLoadFinish);
        AddListener(EventId.NewDownLoadFinish, OnNewDownloadFinish);
        AddListener(EventId.DownLoadError, OnDownLoadError);
	}

    public override void OnEnter(GStatusId lastStatusId, object param = null)
    {
        EnterStatus(DownLoadStatusId.GetResource); 
    }

	private void EnterStatus (DownLoadStatusId status, object param = null)
	{
		mCurStatus = status;

		switch (mCurStatus) {
		case DownLoadStatusId.GetResource:
			GetResourceIndices ();
			break;
		case DownLoadStatusId.GetResourceError:
			// The error code from the failed request arrives as param and is logged as a string
			// before the manager goes to the Restart status.
			App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.GetResourceSendError,true,param as string);
			mStatusMgr.EnterStatus (GStatusId.Restart, null); 
			break;
		case DownLoadStatusId.BeginDownLoad:
			BeginDownLoad (param);
			break;
		case DownLoadStatusId.DownLoadError:
			// Only posts a log step; this stage makes no transition here.
			App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.DownLoadError,true,null);
			break;
		}
	}
	
	/// <summary>
	/// Runs validCB only when the stage is still in the expected sub-state; otherwise it logs the
	/// current and expected sub-states.
	/// </summary>
	private void AssertStatus (DownLoadStatusId status, Action validCB, Action<string> errorKey = null) 
	{ 
		if (mCurStatus == status)
		{
			validCB.Invoke ();
		}
		else
		{
            string faildKey = string.Empty;
            if (errorKey != null)
            {
                errorKey(faildKey);
            }
            DebugLogger.LogError("When " + mCurStatus.ToString() + "  " + status.ToString() + "  " + faildKey, DebuggerType.Common); 
		}
	}
	
	public void GetResourceIndices ()
	{
        App.ProxyMgr.LoginProxy.GetResourceInfo(resourceRespDic =>
        {
			AssertStatus (DownLoadStatusId.GetResource,
                () =>
                {
                    App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.GetResourceAddMain,true,null);
					EnterStatus(DownLoadStatusId.BeginDownLoad, resourceRespDic);
                },
                obj => obj = "  receive get resource success"); 
        },
        errorCode => { 
			AssertStatus (DownLoadStatusId.GetResource,
				() => {
						EnterStatus (DownLoadStatusId.GetResourceError, errorCode);
				},
				obj => obj = "  receive get resource error");});
	}

	private void BeginDownLoad (object param)
	{
		// Entries are keyed by decimal strings: "0" feeds the GDS descriptor, "1" the locale
		// descriptor and "3" the asset download. A missing key throws KeyNotFoundException.
		var resourceRespDic = param as Dictionary<string, ResourceResponseVO>;
	
// GDS
		RemoteDescriptorInfo gdsLoadInfo = CreateSyncGDSInfo(resourceRespDic[0.ToString()]);
	
// Locale
		RemoteDescriptorInfo localInfo = CreateSyncLocaleInfo(resourceRespDic[1.ToString()]);

        mLoadList = new List<RemoteDescriptorInfo>();
		mLoadList.Add(gdsLoadInfo);
        mLoadList.Add(localInfo);
        

        ResourceResponseVO downLoadAssetListVo = resourceRespDic[3.ToString()];
	    App.NewFileMgr.BeginDownload(downLoadAssetListVo);
	}
    
// GDS等播放内容
    private RemoteDescriptorInfo CreateSyncGDSInfo(ResourceResponseVO vo)
    {
        var gdsIndex = vo.path + "/" + vo.index;
        var md5 = vo.md5;
        return new RemoteDescriptorInfo(FileMirrorDef.FileCategory.GDS, gdsIndex, md5, "1")
        {
            descriptorUrlPatcher = url =>
            {
                return "http://" + App.ProxyMgr.ApplicationProxy.ResourceServerIp + url +"?t="+ md5;
            },

            storageUrlPatcher = (name, url) =>
            {
                // Stored files are fetched under path, then the file's name as a folder, then its
                // URL, on the same resource server.
                return "http://" + App.ProxyMgr.ApplicationProxy.ResourceServerIp + vo.path + "/" + name + "/" + url;
            }
        };

    }
	private RemoteDescriptorInfo CreateSyncLocaleInfo(ResourceResponseVO vo)
	{
	    var localeIndex = vo.path + "/" + vo.index;
	    var md5 = vo.md5;
	    return new RemoteDescriptorInfo(FileMirrorDef.FileCategory.LOCALE, localeIndex, md5, "1")
	    {
	        descriptorUrlPatcher = url =>
	        {
	            return "http://" + App.ProxyMgr.ApplicationProxy.md5ServerAddress + url + "?t=" + md5;
	        },
            
	        storageUrlPatcher = (name, url) =>
	        {
	            // Unlike the GDS descriptor, locale files use md5ServerAddress and have no name
	            // segment.
	            return "http://" + App.ProxyMgr.ApplicationProxy.md5ServerAddress + vo.path + "/" + url;
	        }
	    };
	}

	#region events

	private void OnDownLoadFinish(object param)
	{
		App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.DownLoadSuccess,true,null);
		mStatusMgr.EnterStatus(GStatusId.Load, null); 
	}

	private void OnNewDownloadFinish(object param)
	{
		// Starts the loading task over the GDS and locale descriptors built in BeginDownLoad.
		App.TaskMgr.Exec(new LoadingGameTask(mLoadList));
	}

	private void OnDownLoadError(object param)
	{
		EnterStatus(DownLoadStatusId.DownLoadError, null);
	}

	#endregion
}
