// Stand-in for the Unity engine: WWW, a download a coroutine can wait on. An http(s) address is
// fetched with HttpClient on a worker thread; a file:// address or a plain path (what
// streamingAssetsPath gives on this host) is read from disk. error is null on success.
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient s_Http = new HttpClient();
        volatile bool m_Done;
        byte[] m_Bytes = new byte[0];
        string m_Error;

        public WWW(string url)
        {
            if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                Task.Run(() => Fetch(url));
            else
            {
                try { m_Bytes = File.ReadAllBytes(url.StartsWith("file://") ? new Uri(url).LocalPath : url); }
                catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is UriFormatException) { m_Error = e.Message; }
                m_Done = true;
            }
        }

        async Task Fetch(string address)
        {
            try
            {
                using (HttpResponseMessage r = await s_Http.GetAsync(address))
                {
                    m_Bytes = await r.Content.ReadAsByteArrayAsync();
                    if (!r.IsSuccessStatusCode) m_Error = (int)r.StatusCode + " " + r.ReasonPhrase;
                }
            }
            catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException) { m_Error = e.Message; }
            m_Done = true;
        }

        public string error { get { return m_Done ? m_Error : null; } }
        public byte[] bytes { get { return m_Done ? m_Bytes : new byte[0]; } }
        // Pictures are not decoded here: the downloaded image is a blank placeholder texture.
        public Texture2D texture { get { return m_Done ? new Texture2D() : null; } }
        // Sound is not decoded either: the downloaded sound is a blank placeholder clip.
        public AudioClip GetAudioClip(bool threeD) { return m_Done ? new AudioClip() : null; }
        public override bool keepWaiting { get { return !m_Done; } }

        public void Dispose() { }
    }
}
