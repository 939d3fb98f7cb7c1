// Stand-in of the Unity engine: WWW, a web or file request a coroutine can wait for.
// file:// URLs are read at once; http(s) URLs are fetched for real in the background (isDone once answered).
// The stand-in device's network holds this machine only: a URL to any other host (the log and report services
// the code names) fails at once with an error, as on a device without a route there.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient s_Http = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };

        readonly object m_Lock = new object();
        volatile bool m_Done;
        byte[] m_Bytes;
        string m_Error;

        public WWW(string url) : this(url, null, null) { }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            if (url != null && url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
            {
                string rest = url.Substring("file://".Length).TrimStart('/');
                string path = rest.Length > 1 && rest[1] == ':' ? rest : "/" + rest;
                try
                {
                    Finish(File.ReadAllBytes(path), null);
                }
                catch (Exception e)
                {
                    Finish(null, "Couldn't open file " + path + ": " + e.Message);
                }
            }
            else if (url != null && (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase)))
            {
                Uri uri;
                if (!Uri.TryCreate(url, UriKind.Absolute, out uri) || !(uri.IsLoopback || uri.Host == "127.0.0.1"))
                {
                    Finish(null, "No route to host: " + (uri != null ? uri.Host : url));
                    return;
                }
                Task.Run(() => Fetch(url, postData, headers));
            }
            else
            {
                Finish(null, "Unsupported URL: " + url);
            }
        }

        async Task Fetch(string url, byte[] postData, Dictionary<string, string> headers)
        {
            try
            {
                using (HttpRequestMessage req = new HttpRequestMessage(postData != null ? HttpMethod.Post : HttpMethod.Get, url))
                {
                    if (postData != null) req.Content = new ByteArrayContent(postData);
                    if (headers != null)
                    {
                        foreach (KeyValuePair<string, string> kv in headers)
                        {
                            if (kv.Key.Equals("Content-Length", StringComparison.OrdinalIgnoreCase)) continue;
                            if (!req.Headers.TryAddWithoutValidation(kv.Key, kv.Value) && req.Content != null)
                            {
                                req.Content.Headers.TryAddWithoutValidation(kv.Key, kv.Value);
                            }
                        }
                    }
                    using (HttpResponseMessage resp = await s_Http.SendAsync(req).ConfigureAwait(false))
                    {
                        byte[] body = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                        Finish(body, resp.IsSuccessStatusCode ? null : (int)resp.StatusCode + " " + resp.ReasonPhrase);
                    }
                }
            }
            catch (Exception e)
            {
                Finish(null, e.Message);
            }
        }

        void Finish(byte[] bytes, string error)
        {
            lock (m_Lock)
            {
                m_Bytes = bytes ?? new byte[0];
                m_Error = error;
            }
            m_Done = true;
        }

        public bool isDone { get { return m_Done; } }
        public override bool keepWaiting { get { return !m_Done; } }

        public string error { get { lock (m_Lock) return m_Error; } }

        public byte[] bytes { get { lock (m_Lock) return m_Bytes ?? new byte[0]; } }

        public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }

        // No image decoding here: the texture has Unity's 8x8 size for data it can't read.
        public Texture2D texture { get { return new Texture2D(8, 8, TextureFormat.RGBA32, false); } }

        public void Dispose() { }
    }

    public sealed class WWWForm
    {
    }
}
