// Stand-in for SharePoint (Microsoft.SharePoint): one site collection at "/" for each host address,
// whose webs are "/" plus the server-relative URLs of the "Webs" appSetting.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Configuration;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;

namespace Microsoft.SharePoint
{
    /// <summary>
    /// Builds site, web and folder objects from the "Webs" appSetting and keeps each web's
    /// alternate CSS and theme in its web application's in-memory maps; unlike SharePoint, a site
    /// opens for any URL and nothing outlives the server process.
    /// </summary>
    public class SPException : Exception
    {
        public SPException(string message) : base(message) { }
    }

    /// <summary>The site and web that the current request's URL points to.</summary>
    public class SPContext
    {
        public SPSite Site { get; private set; }
        public SPWeb Web { get; private set; }

        /// <summary>
        /// SharePoint gives null here when there is no HttpContext; this stub throws instead.
        /// </summary>
        public static SPContext Current
        {
            get
            {
                HttpContext http = HttpContext.Current;
                SPContext context = (SPContext)http.Items[typeof(SPContext)];
                if (context == null)
                {
                    // RawUrl still holds the /<web>/_layouts/ path that SPRequestModule rewrote.
                    string path = http.Request.RawUrl.Split('?')[0];
                    context = new SPContext { Site = new SPSite(http.Request.Url.GetLeftPart(UriPartial.Authority) + path) };
                    context.Web = context.Site.OpenWeb();
                    http.Items[typeof(SPContext)] = context;
                }
                return context;
            }
        }
    }

    /// <summary>
    /// Runs /&lt;web&gt;/_layouts/… as /_layouts/…, where SPContext finds the web in the raw URL, and
    /// serves /&lt;web&gt;/_themes/… from the setup folder's TEMPLATE/THEMES.
    /// </summary>
    public class SPRequestModule : IHttpModule
    {
        public void Init(HttpApplication application)
        {
            application.BeginRequest += delegate
            {
                HttpContext http = application.Context;
                int layouts = http.Request.Path.IndexOf("/_layouts/", StringComparison.OrdinalIgnoreCase);
                int themes = http.Request.Path.IndexOf("/_themes/", StringComparison.OrdinalIgnoreCase);
                if (layouts > 0)
                    http.RewritePath(http.Request.Path.Substring(layouts));
                else if (themes >= 0)
                    http.RewritePath("~/" + WebConfigurationManager.AppSettings["SetupPath"] + "/TEMPLATE/THEMES/" + http.Request.Path.Substring(themes + "/_themes/".Length));
            };
        }

        public void Dispose() { }
    }

    public class SPSite : IDisposable
    {
        readonly string path;

        public SPSite(string url)
        {
            Uri uri = new Uri(url);
            Url = uri.GetLeftPart(UriPartial.Authority);
            WebApplication = SPWebApplication.Lookup(uri);
            path = uri.AbsolutePath;
        }

        public string Url { get; private set; }
        public SPWebApplication WebApplication { get; private set; }

        internal static IEnumerable<string> WebUrls
        {
            get { return new[] { "/" }.Concat((WebConfigurationManager.AppSettings["Webs"] ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)); }
        }

        /// <summary>Opens the deepest web whose URL starts the site's URL.</summary>
        public SPWeb OpenWeb()
        {
            string web = WebUrls.Where(w => w == "/" || (path + "/").StartsWith(w + "/", StringComparison.OrdinalIgnoreCase)).OrderBy(w => w.Length).Last();
            return new SPWeb(this, web);
        }

        public void Dispose() { }
    }

    public class SPWeb : IDisposable
    {
        readonly SPSite site;
        readonly string serverRelativeUrl;

        internal SPWeb(SPSite site, string serverRelativeUrl)
        {
            this.site = site;
            this.serverRelativeUrl = serverRelativeUrl;
            string alternateCss;
            site.WebApplication.AlternateCss.TryGetValue(serverRelativeUrl, out alternateCss);
            AlternateCssUrl = alternateCss;
        }

        public string Url
        {
            get { return site.Url + serverRelativeUrl.TrimEnd('/'); }
        }

        public string AlternateCssUrl { get; set; }

        /// <summary>Direct children only.</summary>
        public SPWebCollection Webs
        {
            get
            {
                SPWebCollection webs = new SPWebCollection();
                foreach (string url in SPSite.WebUrls)
                    if (url != "/" && (url.Substring(0, url.LastIndexOf('/')) + "/").Equals(serverRelativeUrl.TrimEnd('/') + "/", StringComparison.OrdinalIgnoreCase))
                        webs.Add(new SPWeb(site, url));
                return webs;
            }
        }

        /// <summary>The web's folders: only _themes, which holds the applied theme's folder.</summary>
        public SPFolderCollection Folders
        {
            get
            {
                string theme;
                site.WebApplication.Theme.TryGetValue(serverRelativeUrl, out theme);
                return new SPFolderCollection(serverRelativeUrl, "", theme == null ? new string[0] : new[] { "_themes", "_themes/" + theme });
            }
        }

        /// <summary>Puts the theme's folder in the web's _themes folder, in place of the old one.</summary>
        public void ApplyTheme(string themeId)
        {
            // SharePoint copies the theme's files into the web's _themes folder and takes "none"
            // to remove a theme; this stub only records the theme id.
            if (!Directory.Exists(SPUtility.GetGenericSetupPath(Path.Combine("TEMPLATE", "THEMES", themeId))))
                throw new SPException("The theme " + themeId + " is not installed.");
            site.WebApplication.Theme[serverRelativeUrl] = themeId;
        }

        public void Update()
        {
            // SharePoint saves every changed web property here; this stub stores only
            // AlternateCssUrl.
            site.WebApplication.AlternateCss[serverRelativeUrl] = AlternateCssUrl;
        }

        public void Dispose() { }
    }

    public class SPWebCollection : List<SPWeb> { }

    /// <summary>Folders by name; a folder that is not there comes back with Exists false.</summary>
    public class SPFolderCollection
    {
        readonly string webUrl, parentUrl;
        readonly string[] existing;

        internal SPFolderCollection(string webUrl, string parentUrl, string[] existing)
        {
            this.webUrl = webUrl;
            this.parentUrl = parentUrl;
            this.existing = existing;
        }

        public SPFolder this[string name]
        {
            get { return new SPFolder(webUrl, parentUrl + name, existing); }
        }
    }

    public class SPFolder
    {
        readonly string webUrl;
        readonly string[] existing;

        internal SPFolder(string webUrl, string url, string[] existing)
        {
            this.webUrl = webUrl;
            Url = url;
            this.existing = existing;
        }

        /// <summary>Relative to the web.</summary>
        public string Url { get; private set; }

        public string ServerRelativeUrl
        {
            get { return webUrl.TrimEnd('/') + "/" + Url; }
        }

        public bool Exists
        {
            get { return existing.Contains(Url); }
        }

        public SPFolderCollection SubFolders
        {
            get { return new SPFolderCollection(webUrl, Url + "/", existing); }
        }
    }
}
