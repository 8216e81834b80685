// Stand-in for the device browser engine's form post (the web view stand-in fetches nothing): "submit
// WEBVIEW-ID" posts the first form of the page shown in that web view (what the page's onload script
// or a person's tap on its button does) to its action and shows the answer. An answer page that posts
// its own form on load (a payment gateway returning to the merchant's address) takes the web view on to
// that form's action, where the app's web view client sees it. Only the stand-ins are reachable.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Android.Webkit;

namespace DeviceHost
{
    public partial class Device
    {
        static readonly Regex FormTag = new Regex("<form\\b([^>]*)>(.*?)</form>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
        static readonly Regex InputTag = new Regex("<input\\b([^>]*)>", RegexOptions.IgnoreCase);

        static string Attr(string attrs, string name)
        {
            var m = Regex.Match(attrs, "\\b" + name + "\\s*=\\s*(\"([^\"]*)\"|'([^']*)')", RegexOptions.IgnoreCase);
            return m.Success ? WebUtility.HtmlDecode(m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value) : null;
        }

        /// <summary>The first form of the page: its action (absolute) and its named fields.</summary>
        static bool ParseForm(string html, string baseUrl, out string action, out List<KeyValuePair<string, string>> fields)
        {
            action = null;
            fields = new List<KeyValuePair<string, string>>();
            var m = html == null ? null : FormTag.Match(html);
            if (m == null || !m.Success) return false;
            action = Attr(m.Groups[1].Value, "action") ?? baseUrl;
            if (baseUrl != null && Uri.TryCreate(new Uri(baseUrl), action, out var abs)) action = abs.ToString();
            foreach (Match i in InputTag.Matches(m.Groups[2].Value))
            {
                var name = Attr(i.Groups[1].Value, "name");
                if (name != null) fields.Add(new KeyValuePair<string, string>(name, Attr(i.Groups[1].Value, "value") ?? ""));
            }
            return true;
        }

        /// <summary>"submit WEBVIEW-ID": the page posts its form; the web view shows the answer.</summary>
        public string Submit(string target)
        {
            if (!(FindAnywhere(target) is WebView web)) return "no visible web view '" + target + "'";
            if (!ParseForm(web.Data, web.DataBaseUrl ?? web.Url, out var action, out var fields)) return "the page in '" + target + "' has no form";
            if (!Uri.TryCreate(action, UriKind.Absolute, out var uri) || !(uri.Host == "127.0.0.1" || uri.Host == "localhost"))
                return "the form posts to " + action + ", which this device cannot reach";
            var body = new FormUrlEncodedContent(fields);
            var bytes = body.ReadAsByteArrayAsync().Result;
            string answer;
            using (var http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = true }))
            {
                var reply = Task.Run(() => http.PostAsync(uri, body)).Result;
                answer = reply.Content.ReadAsStringAsync().Result;
            }
            web.PostUrl(action, bytes);
            // a page that posts itself on load goes on at once (a gateway's return to the merchant)
            if (Regex.IsMatch(answer, "onload\\s*=\\s*\"[^\"]*\\.submit\\(", RegexOptions.IgnoreCase) && ParseForm(answer, action, out var next, out var nextFields))
                web.PostUrl(next, new FormUrlEncodedContent(nextFields).ReadAsByteArrayAsync().Result);
            else
                web.LoadDataWithBaseURL(action, answer, "text/html", "UTF-8", null);
            return null;
        }
    }
}
