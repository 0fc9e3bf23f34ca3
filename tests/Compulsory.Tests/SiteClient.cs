/*
 * Acts as a minimal browser for the running site. Each instance has one HttpClient that keeps
 * cookies in Cookies and does not follow redirects, so a test can read the Location and the
 * cookies a reply sets. Get remembers the path. Post sends a form back to that same path, built
 * from the hidden inputs of the last HTML. Response and Html always hold the latest reply.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;

namespace Compulsory.Tests
{
    /// <summary>A browser's part against the site that the test command started (SITE_URL).</summary>
    public class SiteClient
    {
        /// <summary>
        /// Read once per process from SITE_URL, falling back to port 8080 on the local host.
        /// </summary>
        public static readonly Uri Url = new Uri(Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8080/");
        public readonly CookieContainer Cookies = new CookieContainer();
        private readonly HttpClient _http;
        private string _path;
        public HttpResponseMessage Response { get; private set; }
        public string Html { get; private set; }

        public SiteClient()
        {
            _http = new HttpClient(new HttpClientHandler { CookieContainer = Cookies, AllowAutoRedirect = false }) { BaseAddress = Url };
        }

        public string Location
        {
            // Unescaped, so "/Login.aspx?return_url=%2FDistribution.aspx" compares as
            // "/Login.aspx?return_url=/Distribution.aspx".
            get { return Response.Headers.Location == null ? null : Uri.UnescapeDataString(Response.Headers.Location.ToString()); }
        }

        /// <summary>The message that WebPageBase.AlertWhenPageLoaded set, if any.</summary>
        public string Alert
        {
            get
            {
                // RightToLeft takes the last assignment in the page. An empty message counts as no
                // alert.
                var m = Regex.Match(Html, "alertMsg = '(.*?)';", RegexOptions.RightToLeft);
                return m.Groups[1].Value == "" ? null : m.Groups[1].Value;
            }
        }

        public string Get(string path)
        {
            _path = path;
            return Read(_http.GetAsync(path).Result);
        }

        /// <summary>Posts the last page back: its hidden fields, the given name/value pairs, and eventTarget as a link button's click.</summary>
        public string Post(string eventTarget, params string[] fields)
        {
            // Only hidden inputs whose attributes come in the order type, name, id, value are
            // sent. Values are HTML-decoded because the page encodes them. Two inputs with the
            // same name make ToDictionary throw.
            var form = Regex.Matches(Html, "<input type=\"hidden\" name=\"([^\"]*)\" id=\"[^\"]*\" value=\"([^\"]*)\"")
                .Cast<Match>().ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
            form["__EVENTTARGET"] = eventTarget;
            // Fields come as name and value pairs and override hidden fields of the same name; an
            // odd count throws on the last name.
            for (var i = 0; i < fields.Length; i += 2)
                form[fields[i]] = fields[i + 1];
            // Blocks on the result, so each request completes before the next call.
            return Read(_http.PostAsync(_path, new FormUrlEncodedContent(form)).Result);
        }

        public string SignIn(string userName, string password = "secret", string path = "Login.aspx")
        {
            Get(path);
            // The btnLogin entry is the clicked submit button's name in the form, which makes its
            // click handler run.
            return Post("", "txtUserName", userName, "txtPassword", password, "btnLogin", "x");
        }

        private string Read(HttpResponseMessage response)
        {
            Response = response;
            return Html = response.Content.ReadAsStringAsync().Result;
        }
    }
}
