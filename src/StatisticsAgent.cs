/*
 * Collects request and operation timing samples into per-category components and posts them as
 * JSON to a log server. CheckPost stamps each main component with the time since the last
 * successful post. It then serializes only the non-empty components together with the device model
 * and resolution, and starts an HTTP form upload. Samples that arrive during an upload go to both
 * the main and the temp components. On an "ok" reply, the temp data replaces the main data on the
 * main thread. Otherwise the temp data is dropped and the main data is kept, so it is posted again
 * next time.
 */
using System;
using System.Collections.Generic;
using System.Text;

public class StatisticsAgent
{
    /// <summary>
    /// JSON shape: an agent object with m and r, and a com array of components.
    /// </summary>
    class AgentJsonData
    {
        public class Agent
        {
            public string m { get; set; }
            public string r { get; set; }   //<resolution, ex:1136,640>
        }

        public AgentJsonData()
        {
            agent = new Agent();
            com = new List<StatisticsComponent>();
        }

        public Agent agent { get; set; }
        public List<StatisticsComponent> com { get; set; }
    }

    /// <summary>
    /// The upload in flight. It is null until the first post.
    /// </summary>
    private HttpWebUploadFormTask uploadTask = null;

    public string host = string.Empty;
    public string version = string.Empty;

    //device info
    public string deviceModel = string.Empty;
    public int screenWidth;
    public int screenHeight;

    /// <summary>
    /// Environment.TickCount milliseconds. It is reset when a post succeeds.
    /// </summary>
    private int startTime = Environment.TickCount;      //miliseconds

    public StatisticsComponent componentRequest = new StatisticsComponent("Req");
    public StatisticsComponent componentHttp = new StatisticsComponent("Http");
    public StatisticsComponent componentOperation = new StatisticsComponent("Op");

    /// <summary>
    /// Temp copies hold only samples taken during an upload, which the posted payload does not
    /// include.
    /// </summary>
    public StatisticsComponent componentRequestTemp = new StatisticsComponent("RequestsTemp");
    public StatisticsComponent componentHttpTemp = new StatisticsComponent("HttpTemp");
    public StatisticsComponent componentOperationTemp = new StatisticsComponent("OperationTemp");
    			
    public void AddRequestSample( string[] tags, ulong elapstime )
    {
        componentRequest.AddSample(tags, elapstime);

        if (uploadTask != null && uploadTask.State == HttpUploadTask.UploadStatus.Uploading)
        {
            componentRequestTemp.AddSample(tags, elapstime);
        }
    }

    public void AddOperationSample(string[] tags)
    {
        // Operations record zero elapsed time, so only their counts carry information.
        componentOperation.AddSample(tags, 0);

        if (uploadTask != null && uploadTask.State == HttpUploadTask.UploadStatus.Uploading)
        {
            componentOperationTemp.AddSample(tags, 0);
        }
    }

    public void CheckPost()
    {
        // Only one upload runs at a time. A call made during an upload does nothing, not even a
        // duration update.
        if (uploadTask != null && uploadTask.State == HttpUploadTask.UploadStatus.Uploading)
        {
            return;
        }

        int nowTime = Environment.TickCount;
        //update the duration
        componentRequest.duration = nowTime - startTime;
        componentHttp.duration = nowTime - startTime;
        componentOperation.duration = nowTime - startTime;

        AgentJsonData json = new AgentJsonData();

        // fill agent info
        json.agent.m = deviceModel;
        json.agent.r = string.Format("{0},{1}", screenWidth, screenHeight);

        // Empty components are left out. If all of them are empty, nothing is sent.
        if (componentRequest.metrics.Count > 0)
            json.com.Add(componentRequest);

        if (componentHttp.metrics.Count > 0)
            json.com.Add(componentHttp);

        if (componentOperation.metrics.Count > 0)
            json.com.Add(componentOperation);

        if (json.com.Count > 0)
        {
            var jsonStr = Newtonsoft.Json.JsonConvert.SerializeObject(json);

            var serverUrl = "http://" + App.ProxyMgr.ApplicationProxy.LogServerIp + "/post_relics";
            var param = new Dictionary<string, string>();
            param.Add("relic", jsonStr);

            // network transaction to send metrics    
            uploadTask = new HttpWebUploadFormTask(serverUrl, param, OnGetServerResponse);
            // The upload runs as a task coroutine, and its reply arrives in OnGetServerResponse.
            App.TaskMgr.Exec(uploadTask.Exec());
        }
    }

    public void OnGetServerResponse(byte[] rawBytes)
    {
        var req = string.Empty;
        foreach (var b in rawBytes)
        {
            req += (char)b;
        }

        // The reply is decoded as UTF-8, and only the exact text "ok" counts as success.
        var dataText = System.Text.Encoding.UTF8.GetString(rawBytes);

        if (dataText.Equals("ok"))
        {  
            App.TaskMgr.AddMainThreadTasks(() => 
            {
                int time = Environment.TickCount;
                // Main takes over the temp dictionaries, which drops the posted samples and keeps
                // those taken during the upload. New temp components are created instead of
                // clearing, because clearing would also empty the dictionaries main now shares.
                componentRequest.metrics = componentRequestTemp.metrics;
                componentHttp.metrics = componentHttpTemp.metrics;
                componentOperation.metrics = componentOperationTemp.metrics;
                componentRequestTemp = new StatisticsComponent("RequestsTemp");
                componentHttpTemp = new StatisticsComponent("HttpTemp");
                componentOperationTemp = new StatisticsComponent("OperationTemp");
                // The next duration is measured from when this swap runs.
                startTime = time;
            });
        }
        else
        {
            // reset temp
            componentRequestTemp.Clear();
            componentHttpTemp.Clear();
            componentOperationTemp.Clear();
        }
    }
}
