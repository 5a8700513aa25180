// Stand-in for the engine's WWW: real HTTP through .NET (a file URL or a path reads the file); a
// coroutine that yields it waits until it is done. Art fetched this way (texture, asset bundle) is a
// blank placeholder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        readonly Task fetch;
        byte[] data = new byte[0];
        string failure;
        float fraction;
        AssetBundle bundle;

        public WWW(string url) : this(url, (byte[])null, null) { }

        public WWW(string url, byte[] postData) : this(url, postData, null) { }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            fetch = Task.Run(() => Fetch(url, postData, headers));
        }

        public string url { get; private set; }

        public bool isDone { get { return fetch.IsCompleted; } }

        public float progress { get { return isDone ? 1f : fraction; } }

        public string error { get { return isDone ? failure : null; } }

        public byte[] bytes { get { Wait(); return data; } }

        public string text { get { Wait(); return System.Text.Encoding.UTF8.GetString(data); } }

        public Texture2D texture { get { Wait(); return new Texture2D(); } }

        public AssetBundle assetBundle
        {
            get
            {
                Wait();
                if (failure != null) return null;
                return bundle ?? (bundle = new AssetBundle(url));
            }
        }

        // The engine's cached bundle download; the stand-in fetches it like any other URL.
        public static WWW LoadFromCacheOrDownload(string url, int version) { return LoadFromCacheOrDownload(url, version, 0u); }

        public static WWW LoadFromCacheOrDownload(string url, int version, uint crc)
        {
            WWW www = new WWW(url);
            www.fetch.ContinueWith(t => { if (www.failure == null) Caching.MarkCached(url, version); });
            return www;
        }

        public static string EscapeURL(string s) { return Uri.EscapeDataString(s ?? ""); }

        public static string UnEscapeURL(string s) { return Uri.UnescapeDataString(s ?? ""); }

        public void Dispose() { }

        void Wait()
        {
            try { fetch.Wait(); } catch (AggregateException) { }
        }

        void Fetch(string address, byte[] postData, Dictionary<string, string> headers)
        {
            try
            {
                if (string.IsNullOrEmpty(address)) throw new ArgumentException("empty URL");
                if (address.StartsWith("file://", StringComparison.OrdinalIgnoreCase) || !address.Contains("://"))
                {
                    string path = address.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? new Uri(address).LocalPath : address;
                    data = File.ReadAllBytes(path);
                    return;
                }
                HttpRequestMessage request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, address);
                if (postData != null)
                {
                    request.Content = new ByteArrayContent(postData);
                    request.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
                }
                if (headers != null)
                    foreach (KeyValuePair<string, string> h in headers)
                        if (!request.Headers.TryAddWithoutValidation(h.Key, h.Value) && request.Content != null)
                        {
                            request.Content.Headers.Remove(h.Key);
                            request.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                        }
                using (HttpResponseMessage response = client.SendAsync(request).GetAwaiter().GetResult())
                {
                    fraction = 0.5f;
                    data = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                    if (!response.IsSuccessStatusCode) failure = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                failure = e.GetBaseException().Message;
            }
        }
    }
}
