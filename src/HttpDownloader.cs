/*
 * Download calls Fetch once per address in order and stops at the first null it gets back. Fetch
 * blocks the calling thread until each request ends and copies the body into memory in 16 KB
 * reads. Every downloader shares one static client.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;


namespace Network
{
    /// <summary>
    /// Fetches the addresses of a DownloadConfig over HTTP in turn, trying each failed address again
    /// up to retryTimes. The callbacks run before Download returns: progress as bytes arrive, then
    /// success with every body, or failure once one address has failed all its tries.
    /// </summary>
    public class HttpDownloader
    {
        private static readonly HttpClient sClient = new HttpClient() { Timeout = TimeSpan.FromSeconds(30) };

        public void Download(DownloadConfig cfg)
        {
            // Bodies line up with taskUrls by index. An empty list goes straight to
            // successCallback with no bodies.
            List<byte[]> results = new List<byte[]>();
            foreach (string url in cfg.taskUrls)
            {
                byte[] body = Fetch(cfg, url);
                if (body == null)
                {
                    if (cfg.failCallback != null)
                    {
                        cfg.failCallback(cfg);
                    }
                    // Bodies already fetched are dropped, and later addresses are never requested.
                    return;
                }
                results.Add(body);
            }
            if (cfg.successCallback != null)
            {
                cfg.successCallback(cfg, results);
            }
        }

        private byte[] Fetch(DownloadConfig cfg, string url)
        {
            // retryTimes counts extra tries. With 2, an address gets up to three requests; with a
            // negative value it gets none, so Fetch returns null.
            for (int attempt = 0; attempt <= cfg.retryTimes; ++attempt)
            {
                try
                {
                    using (HttpResponseMessage response = sClient.GetAsync(url, HttpCompletionOption.ResponseHeadersRead).GetAwaiter().GetResult())
                    {
                        if (!response.IsSuccessStatusCode)
                        {
                            // The response is disposed before the next attempt. A bad status uses
                            // up a try without being logged.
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
                                // The running total for this address, not the size of the read.
                                // For example, reads of 16384 and 5000 bytes report 16384, then
                                // 21384. A retry counts again from zero.
                                ulong size = (ulong)body.Length;
                                if (cfg.progressCallback != null)
                                {
                                    cfg.progressCallback(url, size);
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
            // Every try failed.
            return null;
        }
    }
}
