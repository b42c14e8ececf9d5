using System.Collections.Generic;

namespace Network
{
    /// <summary>
    /// One download: the addresses to fetch, how many at once and how often each is tried again,
    /// and the callbacks, which run on the main thread. Success gives the bodies in the order of
    /// the addresses.
    /// </summary>
    public class DownloadConfig
    {
        public delegate void OnDownloadSucceed(DownloadConfig cfg, List<byte[]> results);
        public delegate void OnDownloadFailed(DownloadConfig cfg);
        public delegate void OnDownloadProgress(string taskUrl, ulong curSize);

        public List<string> taskUrls = new List<string>();
        public int maxConcurrent = 1;
        public int retryTimes = 0;
        public OnDownloadSucceed successCallback;
        public OnDownloadFailed failCallback;
        public OnDownloadProgress progressCallback;
    }
}
