using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading;

namespace Network
{
    /// <summary>
    /// Fetches the addresses of a DownloadConfig over HTTP on worker threads, at most maxConcurrent
    /// at a time, trying each failed address again up to retryTimes. The callbacks are handed to
    /// the main thread: progress as bytes arrive, then success with every body, or failure once
    /// one address has failed all its tries.
    /// </summary>
    public class HttpDownloader
    {
        private static readonly HttpClient sClient = new HttpClient() { Timeout = TimeSpan.FromSeconds(30) };

        public void Download(DownloadConfig cfg)
        {
            int count = cfg.taskUrls.Count;
            byte[][] results = new byte[count][];
            int next = -1;
            int remaining = count;
            int failed = 0;
            int workers = Math.Max(1, Math.Min(cfg.maxConcurrent, count));
            if (count == 0)
            {
                Finish(cfg, results, false);
                return;
            }
            for (int w = 0; w < workers; ++w)
            {
                ThreadPool.QueueUserWorkItem(_ =>
                {
                    int i;
                    while (Volatile.Read(ref failed) == 0 && (i = Interlocked.Increment(ref next)) < count)
                    {
                        results[i] = Fetch(cfg, cfg.taskUrls[i]);
                        if (results[i] == null)
                        {
                            if (Interlocked.Exchange(ref failed, 1) == 0)
                            {
                                Finish(cfg, results, true);
                            }
                            return;
                        }
                        if (Interlocked.Decrement(ref remaining) == 0)
                        {
                            Finish(cfg, results, false);
                        }
                    }
                });
            }
        }

        private byte[] Fetch(DownloadConfig cfg, string url)
        {
            for (int attempt = 0; attempt <= cfg.retryTimes; ++attempt)
            {
                try
                {
                    using (HttpResponseMessage response = sClient.GetAsync(url, HttpCompletionOption.ResponseHeadersRead).GetAwaiter().GetResult())
                    {
                        if (!response.IsSuccessStatusCode)
                        {
                            continue;
                        }
                        using (Stream stream = response.Content.ReadAsStreamAsync().GetAwaiter().GetResult())
                        using (MemoryStream body = new MemoryStream())
                        {
                            byte[] buffer = new byte[16384];
                            int read;
                            while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                            {
                                body.Write(buffer, 0, read);
                                ulong size = (ulong)body.Length;
                                if (cfg.progressCallback != null)
                                {
                                    App.TaskMgr.AddMainThreadTasks(() => cfg.progressCallback(url, size));
                                }
                            }
                            return body.ToArray();
                        }
                    }
                }
                catch (Exception e)
                {
                    DebugLogger.LogError("HttpDownloader: " + url + " " + e.Message, DebuggerType.Download);
                }
            }
            return null;
        }

        private void Finish(DownloadConfig cfg, byte[][] results, bool failed)
        {
            App.TaskMgr.AddMainThreadTasks(() =>
            {
                if (failed)
                {
                    if (cfg.failCallback != null)
                    {
                        cfg.failCallback(cfg);
                    }
                }
                else if (cfg.successCallback != null)
                {
                    cfg.successCallback(cfg, new List<byte[]>(results));
                }
            });
        }
    }
}
