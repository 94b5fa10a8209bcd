/*
 * Acts as a scripted browser for the tests. Get loads a page and remembers its address, and Post
 * rebuilds that page's form from the last HTML and posts it back there. Click and Change are
 * shorthands for Post that mark which button or control caused the postback. Redirects are not
 * followed, so each answer leaves the body in Html and any redirect target in Location. One cookie
 * container keeps the session across every call, PostJson included.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;

namespace Leave_request.Tests
{
    // Drives the running site as a browser does: keeps the session cookie, and posts a page's form back
    // with every field the page rendered, changed where the user typed, chose or clicked.
    public class Browser
    {
        public const string Site = "http://localhost:8080/";
        /// <summary>
        /// Redirects are left unfollowed so that a login or logout answer can be checked through
        /// its Location header.
        /// </summary>
        readonly HttpClient client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = new CookieContainer() });
        string url;
        public string Html { get; private set; }
        public string Location { get; private set; }

        public Browser Get(string page)
        {
            // Post sends to this address, so a Get must come before any Post, Click or Change.
            url = Site + page;
            return Answer(client.GetAsync(url).Result);
        }

        public Browser Post(Dictionary<string, string> changed)
        {
            var fields = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(Html, "<input [^>]*>"))
            {
                string type = Attr(m.Value, "type"), name = Attr(m.Value, "name");
                if (name != null && (type == "text" || type == "password" || type == "hidden"))
                    fields[name] = Attr(m.Value, "value") ?? "";
            }
            // A select sends its selected option, or its first option when none is marked, as a
            // browser does.
            foreach (Match m in Regex.Matches(Html, "<select ([^>]*)>(.*?)</select>", RegexOptions.Singleline))
            {
                var option = Regex.Match(m.Groups[2].Value, "<option selected=\"selected\"[^>]*>");
                if (!option.Success)
                    option = Regex.Match(m.Groups[2].Value, "<option[^>]*>");
                fields[Attr(m.Groups[1].Value, "name")] = Attr(option.Value, "value") ?? "";
            }
            // The first line break after the opening tag is dropped, as HTML parsing drops it, so
            // an unchanged textarea posts back what was shown.
            foreach (Match m in Regex.Matches(Html, "<textarea ([^>]*)>(.*?)</textarea>", RegexOptions.Singleline))
                fields[Attr(m.Groups[1].Value, "name")] = WebUtility.HtmlDecode(m.Groups[2].Value).TrimStart('\r', '\n');
            foreach (var pair in changed)
                fields[pair.Key] = pair.Value;
            return Answer(client.PostAsync(url, new FormUrlEncodedContent(fields)).Result);
        }

        public Browser Click(string button, params string[] typed)
        {
            // Only the clicked button is sent by name, and that is how WebForms tells the buttons
            // apart. typed alternates names and values, so it needs an even count.
            var changed = new Dictionary<string, string> { [button] = "x" };
            for (int i = 0; i < typed.Length; i += 2)
                changed[typed[i]] = typed[i + 1];
            return Post(changed);
        }

        public Browser Change(string control, string value)
        {
            // __EVENTTARGET names the control whose change raised the postback, as an
            // auto-postback control would.
            return Post(new Dictionary<string, string> { ["__EVENTTARGET"] = control, [control] = value });
        }

        public string PostJson(string path, string json)
        {
            return client.PostAsync(Site + path, new StringContent(json, System.Text.Encoding.UTF8, "application/json")).Result.Content.ReadAsStringAsync().Result;
        }

        public string Text(string id)
        {
            // Takes the first element with that id, up to the next closing tag of the same name,
            // and returns null when there is none.
            var m = Regex.Match(Html, "<(\\w+) [^>]*id=\"" + id + "\"[^>]*>(.*?)</\\1>", RegexOptions.Singleline);
            return m.Success ? WebUtility.HtmlDecode(m.Groups[2].Value) : null;
        }

        Browser Answer(HttpResponseMessage response)
        {
            Html = response.Content.ReadAsStringAsync().Result;
            Location = response.Headers.Location?.ToString();
            return this;
        }

        static string Attr(string tag, string name)
        {
            var m = Regex.Match(tag, "\\b" + name + "=\"([^\"]*)\"");
            return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
        }
    }
}
