/*
 * OnPipeFilled drains the whole shared queue as soon as Dump adds to it. Each entry containing LOG
 * ERROR or LOG EXCEPTION is posted as a form to the log server through App.TaskMgr, and other
 * entries are discarded.
 */
using System.Collections.Generic;
using System;

/// <summary>
/// 将错误和异常日志以表单 POST 提交到远程日志服务器
/// </summary>
public class RemoteHttpPipe : IStoragePipe
{
    protected bool isClosed;
    protected Queue<String> contents = null;

    const int E_LOG_ERROR = 1;                                      // 错误日志类型
    const int E_EXCEPTION = 2;                                      // 异常日志类型

    public RemoteHttpPipe(Queue<String> contentQueue)
    {
        contents = contentQueue;
    }

    public void Connect()
    {
        isClosed = false;
    }
    
    public void Close()
    {
        isClosed = true;
    }

    public bool IsClosed
    {
        get
        {
            return isClosed;
        }
    }

    public void OnPipeFilled()
    {
        // While the pipe is closed nothing is dequeued, so entries keep piling up in the queue.
        if (isClosed) return;

        while (contents.Count > 0)
        {
            string newer = contents.Dequeue();
            if(newer.Contains("LOG ERROR"))
            {
                SendRemoteLog(E_LOG_ERROR, newer);
            }
            else if(newer.Contains("LOG EXCEPTION"))
            {
                SendRemoteLog(E_EXCEPTION, newer);
            }
        }
    }

    protected void SendRemoteLog(int level, string content)
    {
        if(null == App.ProxyMgr
            || App.ProxyMgr.ApplicationProxy == null
            || null == App.TaskMgr)
        {
            // Returns when the app's proxies or task manager are missing; the entry has already
            // been dequeued, so it is lost.
            return;
        }
        string url = "http://" + App.ProxyMgr.ApplicationProxy.LogServerIp + "/post_errors";

        Dictionary<string, string> dictParams = new Dictionary<string, string>();
        // 注入玩家 ID
        if (App.ProxyMgr.PlayerProxy != null && App.ProxyMgr.PlayerProxy.player != null) {
            dictParams.Add("user_id", App.ProxyMgr.PlayerProxy.player.userId);
        }
        // 日志内容
        dictParams.Add("message", content);
        // 日志类型
        dictParams.Add("type", Convert.ToString(level));

        HttpWebUploadFormTask task = new HttpWebUploadFormTask(url, dictParams);
        App.TaskMgr.Exec(task.Exec());
    }
}
