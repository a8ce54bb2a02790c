using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;

namespace melmeno.ClassicTheme.Tests
{
    /// <summary>
    /// Uses the pages as a browser does, on its own host address (so its own web application),
    /// sent to the started server as a proxy.
    /// </summary>
    public class Browser
    {
        readonly HttpClient client;
        readonly Server server;
        public readonly string Origin;
        public string Url, Page;

        public Browser(Server server, string host)
        {
            this.server = server;
            Origin = "http://" + host + ".test:" + server.Port;
            client = new HttpClient(new HttpClientHandler { Proxy = new WebProxy("http://127.0.0.1:" + server.Port), UseProxy = true });
        }

        public string Get(string path)
        {
            return Send(new HttpRequestMessage(HttpMethod.Get, Origin + path));
        }

        /// <summary>
        /// Posts the page's form back: its hidden fields and selected options, then the given
        /// name/value pairs; a name without '$' is a control in PlaceHolderMain.
        /// </summary>
        public string Post(params string[] fields)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            foreach (Match input in Regex.Matches(Page, "<input type=\"hidden\" name=\"([^\"]+)\"[^>]* value=\"([^\"]*)\""))
                form[input.Groups[1].Value] = WebUtility.HtmlDecode(input.Groups[2].Value);
            foreach (Match select in Regex.Matches(Page, "<select name=\"([^\"]+)\".*?</select>", RegexOptions.Singleline))
            {
                Match option = Regex.Match(select.Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
                form[select.Groups[1].Value] = (option.Success ? option : Regex.Match(select.Value, "<option value=\"([^\"]*)\"")).Groups[1].Value;
            }
            for (int i = 0; i < fields.Length; i += 2)
                form[fields[i].Contains("$") || fields[i].StartsWith("__") ? fields[i] : "ctl00$PlaceHolderMain$" + fields[i]] = fields[i + 1];
            string action = WebUtility.HtmlDecode(Regex.Match(Page, "<form [^>]*action=\"([^\"]*)\"").Groups[1].Value);
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, Origin + action) { Content = new FormUrlEncodedContent(form) };
            if (form.ContainsKey("__ASYNCPOST"))
                request.Headers.Add("X-MicrosoftAjax", "Delta=true");
            return Send(request);
        }

        string Send(HttpRequestMessage request)
        {
            HttpResponseMessage response = client.SendAsync(request).Result;
            Page = response.Content.ReadAsStringAsync().Result;
            Url = response.RequestMessage.RequestUri.ToString();
            if (!response.IsSuccessStatusCode)
                throw new HttpRequestException(response.StatusCode + " " + Url + "\n" + Page);
            return Page;
        }

        /// <summary>The dropdown's options as value:text.</summary>
        public string[] Options(string path)
        {
            return Regex.Matches(Get(path), "<option[^>]* value=\"([^\"]*)\">([^<]*)<").Cast<Match>().Select(m => m.Groups[1].Value + ":" + m.Groups[2].Value).ToArray();
        }

        /// <summary>The checkbox values of a grid's rows on the current page.</summary>
        public string[] Rows(string grid)
        {
            Match table = Regex.Match(Page, "id=\"ctl00_PlaceHolderMain_" + grid + "\".*?</table>", RegexOptions.Singleline);
            return Regex.Matches(table.Value, "class=\"rowSelection\" value=\"([^\"]*)\"").Cast<Match>().Select(m => WebUtility.HtmlDecode(m.Groups[1].Value)).ToArray();
        }

        /// <summary>The web's alternate CSS URL, as its site settings page shows it.</summary>
        public string AlternateCss(string web)
        {
            return Regex.Match(Get(web + "/_layouts/settings.aspx"), "<span id=\"AlternateCssUrl\">([^<]*)<").Groups[1].Value;
        }

        /// <summary>Registers a new SPThemes file holding one theme (no THEMES folder) and returns its path.</summary>
        public string RegisterThemeFile(string templateId)
        {
            string path = Path.Combine(server.ThemeFolder, templateId + "-" + Guid.NewGuid() + ".xml");
            File.WriteAllText(path, "<SPThemes xmlns=\"http://tempuri.org/SPThemes.xsd\"><Templates><TemplateID>" + templateId
                + "</TemplateID><DisplayName>" + templateId + "</DisplayName><Preview>images/" + templateId + ".png</Preview></Templates></SPThemes>");
            Get("/_layouts/ClassicTheme/CustomThemes.aspx");
            Post("uxTheme", path, "btnOk", "OK");
            return path;
        }
    }
}
