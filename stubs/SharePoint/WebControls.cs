// Stand-in for SharePoint (Microsoft.SharePoint.WebControls).
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.SharePoint.Administration;

namespace Microsoft.SharePoint.WebControls
{
    public class LayoutsPageBase : Page
    {
        /// <summary>The current web's site settings page.</summary>
        protected virtual string PageToRedirectOnCancel
        {
            get { return SPContext.Current.Web.Url + "/_layouts/settings.aspx"; }
        }
    }

    /// <summary>A page for work that takes long; here the work runs in the request and End redirects.</summary>
    public class SPLongOperation
    {
        readonly Page page;

        public SPLongOperation(Page page)
        {
            this.page = page;
        }

        public string LeadingHTML { get; set; }

        public void Begin() { }

        public void End(string url)
        {
            page.Response.Redirect(url);
        }
    }

    /// <summary>Shows the request's web application, the only one for its host address.</summary>
    public class WebApplicationSelector : Control
    {
        public SPWebApplication CurrentItem
        {
            get { return SPContext.Current.Site.WebApplication; }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("Web application: " + HttpUtility.HtmlEncode(SPContext.Current.Site.Url));
        }
    }

    public class SPGridView : GridView { }

    public class InputFormTextBox : TextBox { }
}
