// Stand-in for the game's gift-code service: answers GET {base}/rest/giftcode/{code} and POST {base}/rest/giftcode/{code}/by/{id} on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace GiftCodeService
{
    /// <summary>One gift code as the service keeps it.</summary>
    public class GiftCode
    {
        public string code;
        public bool published = true;
        /// <summary>Who used the code; null while unused.</summary>
        public string usedBy;
        public List<Gift> gifts = new List<Gift>();
    }

    public class Gift
    {
        public string giftName;
        public int giftNumber;
    }

    /// <summary>
    /// Listens on 127.0.0.1 at the port given. Answers {code, message, data}: 1 with the gifts, 100
    /// for an unknown code, 101 for an unpublished one, 102 for a used one. A POST marks the code used.
    /// </summary>
    public class GiftCodeServer
    {
        readonly HttpListener listener = new HttpListener();
        readonly Dictionary<string, GiftCode> codes = new Dictionary<string, GiftCode>();

        public GiftCodeServer(int port, IEnumerable<GiftCode> giftCodes)
        {
            foreach (GiftCode c in giftCodes) codes[c.code] = c;
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            listener.BeginGetContext(OnRequest, null);
        }

        /// <summary>Codes from a JSON file: a list of GiftCode.</summary>
        public static GiftCodeServer FromFile(int port, string path)
        {
            return new GiftCodeServer(port, JsonConvert.DeserializeObject<List<GiftCode>>(File.ReadAllText(path)));
        }

        /// <summary>Adds or replaces a code.</summary>
        public void Put(GiftCode giftCode)
        {
            lock (codes) codes[giftCode.code] = giftCode;
        }

        void OnRequest(IAsyncResult result)
        {
            HttpListenerContext context;
            try
            {
                context = listener.EndGetContext(result);
                listener.BeginGetContext(OnRequest, null);
            }
            catch (Exception)
            {
                return;
            }
            string[] parts = context.Request.Url.AbsolutePath.Split('/');
            int at = Array.LastIndexOf(parts, "giftcode");
            object answer;
            int status = 200;
            if (at < 0 || at + 1 >= parts.Length)
            {
                status = 404;
                answer = new { code = 404, message = "not found" };
            }
            else if (context.Request.HttpMethod == "POST" && at + 2 < parts.Length && parts[at + 2] == "by")
            {
                answer = Use(WebUtility.UrlDecode(parts[at + 1]), at + 3 < parts.Length ? WebUtility.UrlDecode(parts[at + 3]) : string.Empty);
            }
            else
            {
                answer = Look(WebUtility.UrlDecode(parts[at + 1]));
            }
            byte[] body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(answer));
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        object Look(string code)
        {
            lock (codes)
            {
                if (!codes.TryGetValue(code, out GiftCode c)) return new { code = 100, message = "giftcode not found" };
                if (!c.published) return new { code = 101, message = "giftcode unpublished" };
                if (c.usedBy != null) return new { code = 102, message = "giftcode used" };
                return new { code = 1, message = "ok", data = c.gifts.ToArray() };
            }
        }

        object Use(string code, string by)
        {
            lock (codes)
            {
                if (!codes.TryGetValue(code, out GiftCode c)) return new { code = 100, message = "giftcode not found" };
                if (c.usedBy != null) return new { code = 102, message = "giftcode used" };
                c.usedBy = by;
                return new { code = 1, message = "ok" };
            }
        }
    }
}
