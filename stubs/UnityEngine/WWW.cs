// Stand-in for Unity's engine: WWW, a real HTTP GET (or a file:// read) that runs in the background; a coroutine
// that yields it resumes once it is done.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Web;

namespace UnityEngine
{
    /// <summary>
    /// Only a URL constructor exists: each request is a GET or file read on a background task.
    /// </summary>
    public class WWW : IDisposable
    {
        static readonly HttpClient http = new HttpClient();

        volatile bool done;
        byte[] data = new byte[0];
        string err;

        public WWW(string url)
        {
            Task.Run(async () =>
            {
                try
                {
                    var uri = new Uri(url);
                    if (uri.IsFile) data = File.ReadAllBytes(uri.LocalPath);
                    else
                    {
                        using (HttpResponseMessage r = await http.GetAsync(uri))
                        {
                            if (r.IsSuccessStatusCode) data = await r.Content.ReadAsByteArrayAsync();
                            else err = (int)r.StatusCode + " " + r.ReasonPhrase;
                        }
                    }
                }
                catch (Exception e) { err = e.Message; }
                done = true;
            });
        }

        public bool isDone { get { return done; } }
        public byte[] bytes { get { return data; } }
        public string text { get { return new StreamReader(new MemoryStream(data), Encoding.UTF8, true).ReadToEnd(); } }
        /// <summary>Null when the request succeeded.</summary>
        public string error { get { return err; } }

        /// <summary>
        /// Empty here, unlike Unity, where it aborts a running request.
        /// </summary>
        public void Dispose() { }

        public static string EscapeURL(string s, Encoding e) { return HttpUtility.UrlEncode(s, e); }
        public static string UnEscapeURL(string s) { return HttpUtility.UrlDecode(s, Encoding.UTF8); }
    }
}
