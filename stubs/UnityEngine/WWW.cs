// Stand-in for UnityEngine.WWW (Unity engine): a real HTTP GET through HttpClient, yieldable in coroutines.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(60) };
        volatile bool done;
        byte[] data;
        string err;
        Texture2D tex;
        public string url { get; }

        public WWW(string url)
        {
            this.url = url;
            Task.Run(async () =>
            {
                try
                {
                    if (url.StartsWith("file://")) data = File.ReadAllBytes(new Uri(url).LocalPath);
                    else
                    {
                        using (var resp = await client.GetAsync(url))
                        {
                            data = await resp.Content.ReadAsByteArrayAsync();
                            if (!resp.IsSuccessStatusCode) err = (int)resp.StatusCode + " " + resp.ReasonPhrase;
                        }
                    }
                }
                catch (Exception e) { err = e.InnerException?.Message ?? e.Message; data = data ?? new byte[0]; }
                done = true;
            });
        }

        public bool isDone => done;
        public override bool keepWaiting => !done;
        /// <summary>
        /// Only 0 or 1 here, where Unity reports the fraction downloaded so far.
        /// </summary>
        public float progress => done ? 1f : 0f;
        public int bytesDownloaded => done && data != null ? data.Length : 0;
        public string error => done ? err : null;
        public byte[] bytes => done ? data ?? new byte[0] : new byte[0];
        public string text => done && data != null ? Encoding.UTF8.GetString(data) : "";
        public Texture2D texture
        {
            get
            {
                if (tex == null) { tex = new Texture2D(2, 2) { name = Path.GetFileName(url) }; tex.LoadImage(bytes); }
                return tex;
            }
        }
        /// <summary>
        /// Empty here, whereas Unity's Dispose aborts a running request and frees it.
        /// </summary>
        public void Dispose() { }
    }
}
