// Stand-in for SharePoint (Microsoft.SharePoint.Utilities).
using System.IO;
using System.Web;
using System.Web.Configuration;

namespace Microsoft.SharePoint.Utilities
{
    public enum SPRedirectFlags { Default }

    public static class SPUtility
    {
        /// <summary>The setup folder (appSetting "SetupPath", relative to the web root) joined with subPath.</summary>
        public static string GetGenericSetupPath(string subPath)
        {
            return Path.Combine(HttpRuntime.AppDomainAppPath, WebConfigurationManager.AppSettings["SetupPath"], subPath);
        }

        public static void Redirect(string url, SPRedirectFlags flags, HttpContext context)
        {
            context.Response.Redirect(url);
        }
    }
}

namespace Microsoft.SharePoint.ApplicationPages
{
    /// <summary>Theme list read from an SPThemes XML file; its schema is inferred from the file.</summary>
    public class SPThemes : System.Data.DataSet { }
}
