// Stand-in for the Unity engine: WWW, WWWForm and UnityWebRequest over HttpClient, loopback addresses only.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using UnityEngine.Networking;

namespace UnityEngine
{
    public class WWWForm
    {
        readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value ?? string.Empty)); }
        public byte[] data
        {
            get { return Encoding.UTF8.GetBytes(string.Join("&", fields.Select(f => WebUtility.UrlEncode(f.Key) + "=" + WebUtility.UrlEncode(f.Value)))); }
        }
    }

    public class WWW : CustomYieldInstruction, IDisposable
    {
        readonly WebRequests.Call call;
        public WWW(string url) { call = WebRequests.Start("GET", url, null, null); }
        public WWW(string url, WWWForm form) { call = WebRequests.Start("POST", url, form.data, "application/x-www-form-urlencoded"); }
        public string url { get { return call.url; } }
        public override bool keepWaiting { get { return !call.done; } }
        public string error { get { return call.error; } }
        public string text { get { return call.text ?? string.Empty; } }
        /// <summary>
        /// Gives a new blank 8 by 8 texture named after the address and ignores the downloaded
        /// bytes, where Unity's WWW decodes them into the image.
        /// </summary>
        public Texture2D texture { get { return new Texture2D(8, 8) { name = url }; } }
        public void Dispose() { }
    }
}

namespace UnityEngine.Networking
{
    /// <summary>The calls in flight; each frame waits for them, so a request ends inside the frame loop.</summary>
    public static class WebRequests
    {
        /// <summary>
        /// Every request gives up after ten seconds and ends with the error "Request timeout";
        /// Unity's UnityWebRequest has no timeout unless one is set.
        /// </summary>
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        static readonly List<Call> pending = new List<Call>();

        public class Call
        {
            public string url, error, text;
            public byte[] bytes;
            public long code;
            public bool done;
            internal Task<HttpResponseMessage> task;
        }

        /// <summary>True for the addresses of this machine, the only ones a run may reach.</summary>
        public static bool IsLoopback(Uri uri)
        {
            return uri.IsLoopback || (IPAddress.TryParse(uri.Host, out IPAddress ip) && IPAddress.IsLoopback(ip));
        }

        internal static Call Start(string method, string url, byte[] body, string contentType, Dictionary<string, string> headers = null)
        {
            var call = new Call { url = url };
            // Only addresses of this machine are sent; any other host ends at once with an error
            // and no request leaves, while Unity sends to any host it can reach.
            if (!Uri.TryCreate(url, UriKind.Absolute, out Uri uri) || !IsLoopback(uri))
            {
                call.error = "Cannot resolve destination host";
                call.done = true;
                return call;
            }
            var request = new HttpRequestMessage(new HttpMethod(method), uri);
            if (body != null)
            {
                request.Content = new ByteArrayContent(body);
                request.Content.Headers.TryAddWithoutValidation("Content-Type", contentType ?? "application/octet-stream");
            }
            if (headers != null)
                foreach (var h in headers)
                    if (h.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase))
                    {
                        if (request.Content != null) { request.Content.Headers.Remove("Content-Type"); request.Content.Headers.TryAddWithoutValidation(h.Key, h.Value); }
                    }
                    else request.Headers.TryAddWithoutValidation(h.Key, h.Value);
            call.task = client.SendAsync(request);
            pending.Add(call);
            return call;
        }

        /// <summary>Waits for the calls in flight and hands their answers to the game (frame loop only).</summary>
        internal static void WaitPending()
        {
            if (pending.Count == 0) return;
            Call[] calls = pending.ToArray();
            pending.Clear();
            foreach (Call call in calls)
            {
                try
                {
                    // Blocks the frame until the answer is in, so a request ends in the first
                    // frame after it starts; Unity keeps frames running and finishes requests over
                    // later frames.
                    HttpResponseMessage response = call.task.GetAwaiter().GetResult();
                    call.bytes = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                    call.text = Encoding.UTF8.GetString(call.bytes);
                    call.code = (long)response.StatusCode;
                    if (!response.IsSuccessStatusCode) call.error = call.code + " " + response.ReasonPhrase;
                }
                catch (Exception e)
                {
                    call.error = e is TaskCanceledException ? "Request timeout" : "Cannot connect to destination host";
                }
                call.done = true;
            }
        }
    }

    public class DownloadHandler
    {
        internal WebRequests.Call call;
        public string text { get { return call?.text ?? string.Empty; } }
        public byte[] data { get { return call?.bytes; } }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
    }

    public class UnityWebRequest : IDisposable
    {
        public string url { get; set; }
        public string method { get; set; }
        byte[] body;
        readonly Dictionary<string, string> headers = new Dictionary<string, string>();
        WebRequests.Call call;
        public DownloadHandler downloadHandler { get; set; } = new DownloadHandler();

        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }

        public static UnityWebRequest Get(string uri) { return new UnityWebRequest(uri, "GET"); }
        public static UnityWebRequest Put(string uri, byte[] bodyData) { return new UnityWebRequest(uri, "PUT") { body = bodyData }; }
        public static UnityWebRequest Post(string uri, WWWForm formData)
        {
            var r = new UnityWebRequest(uri, "POST") { body = formData.data };
            r.headers["Content-Type"] = "application/x-www-form-urlencoded";
            return r;
        }

        public void SetRequestHeader(string name, string value) { headers[name] = value; }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var op = new UnityWebRequestAsyncOperation();
            string contentType = headers.TryGetValue("Content-Type", out string ct) ? ct : null;
            call = WebRequests.Start(method, url, body, contentType, headers);
            downloadHandler.call = call;
            PlayerLoop.OnFrame += Check;
            void Check(float dt, float udt)
            {
                if (!call.done) return;
                PlayerLoop.OnFrame -= Check;
                op.Complete();
            }
            if (call.done) { PlayerLoop.OnFrame -= Check; op.Complete(); }
            return op;
        }

        public bool isNetworkError { get { return call != null && call.done && call.code == 0 && call.error != null; } }
        public bool isHttpError { get { return call != null && call.code >= 400; } }
        public string error { get { return call?.error; } }
        public void Dispose() { }
    }
}
