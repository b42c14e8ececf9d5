using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;

/// <summary>
/// Base of the HTTP upload tasks: the address, the outcome and the error text of one request.
/// </summary>
public class HttpUploadTask : Task
{
    /// <summary>
    /// Names for the task states as an upload reads them.
    /// </summary>
    public static class UploadStatus
    {
        public const TaskState Idle = TaskState.NONE;
        public const TaskState Uploading = TaskState.RUNNING;
        public const TaskState Done = TaskState.SUCCESS;
        public const TaskState Failed = TaskState.FAIL;
    }

    protected string mUrl;
    protected string mError = string.Empty;

    public string Url
    {
        get { return mUrl; }
    }

    public string Error
    {
        get { return mError; }
    }

    public HttpUploadTask(string url)
    {
        mUrl = url;
    }
}

/// <summary>
/// Posts a form to a URL off the main thread. The response callback runs on the worker thread with
/// the body of a successful reply, so callers hand their work to TaskMgr.AddMainThreadTasks. Exec
/// ends once the request has ended; State then says whether it failed.
/// </summary>
public class HttpWebUploadFormTask : HttpUploadTask
{
    private static readonly HttpClient sClient = new HttpClient() { Timeout = TimeSpan.FromSeconds(15) };

    private Dictionary<string, string> mForm;
    private Action<byte[]> mOnResponse;
    private volatile bool mFinished;

    public HttpWebUploadFormTask(string url, Dictionary<string, string> form, Action<byte[]> onResponse = null)
        : base(url)
    {
        mForm = form;
        mOnResponse = onResponse;
    }

    public override IEnumerator Exec()
    {
        mState = TaskState.RUNNING;
        mFinished = false;
        ThreadPool.QueueUserWorkItem(_ => Upload());
        while (!mFinished)
        {
            yield return null;
        }
    }

    private void Upload()
    {
        try
        {
            using (var content = new FormUrlEncodedContent(mForm ?? new Dictionary<string, string>()))
            using (HttpResponseMessage response = sClient.PostAsync(mUrl, content).GetAwaiter().GetResult())
            {
                byte[] body = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                if (!response.IsSuccessStatusCode)
                {
                    mError = "HTTP " + (int)response.StatusCode;
                    mState = TaskState.FAIL;
                }
                else
                {
                    mState = TaskState.SUCCESS;
                    if (mOnResponse != null)
                    {
                        mOnResponse(body);
                    }
                }
            }
        }
        catch (Exception e)
        {
            mError = e.Message;
            mState = TaskState.FAIL;
        }
        mFinished = true;
    }
}
