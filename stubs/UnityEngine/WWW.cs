// Stand-in for the engine's WWW: a real HTTP GET through .NET (a file URL or a path reads the file);
// a coroutine that yields it waits until it is done.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        readonly Task fetch;
        byte[] data = new byte[0];
        string failure;

        public WWW(string url)
        {
            fetch = Task.Run(() => Fetch(url));
        }

        public bool isDone { get { return fetch.IsCompleted; } }

        /// <summary>
        /// Progress is only 0 until done and 1 after in this stub, unlike Unity, whose progress
        /// rises with the download.
        /// </summary>
        public float progress { get { return isDone ? 1f : 0f; } }

        public string error { get { return isDone ? failure : null; } }

        public string text
        {
            get
            {
                fetch.Wait();
                return Encoding.UTF8.GetString(data);
            }
        }

        // The engine's cached bundle download: fetched like any other URL, and counted as cached once done.
        public byte[] bytes
        {
            get
            {
                fetch.Wait();
                return data;
            }
        }

        /// <summary>
        /// This stub ignores crc, unlike Unity, which checks the downloaded bundle against a
        /// nonzero crc before loading it.
        /// </summary>
        public static WWW LoadFromCacheOrDownload(string url, int version, uint crc)
        {
            WWW www = new WWW(url);
            www.fetch.ContinueWith(t => { if (www.failure == null) Caching.MarkCached(url, version); });
            return www;
        }

        public static string EscapeURL(string s) { return Uri.EscapeDataString(s ?? ""); }

        void Fetch(string address)
        {
            try
            {
                if (string.IsNullOrEmpty(address)) throw new ArgumentException("empty URL");
                if (address.StartsWith("file://", StringComparison.OrdinalIgnoreCase)) data = File.ReadAllBytes(new Uri(address).LocalPath);
                else if (!address.Contains("://")) data = File.ReadAllBytes(address);
                else
                {
                    using (HttpResponseMessage response = client.GetAsync(address).GetAwaiter().GetResult())
                    {
                        data = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                        if (!response.IsSuccessStatusCode) failure = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
            }
            catch (Exception e)
            {
                failure = e.GetBaseException().Message;
            }
        }
    }
}
