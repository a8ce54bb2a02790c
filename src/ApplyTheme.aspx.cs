/*
 * Lets a user pick a theme from the web application's theme list, minus any persisted blocked IDs,
 * preview it, and apply it to the current web and optionally to its direct subsites. Page_Load
 * binds the drop-down only on the first request. On every request where a value is selected, it
 * looks up that theme's preview image. The click handler applies the theme, then builds a
 * theme.css URL from the current web's _themes folder and writes it as AlternateCssUrl on each
 * target web. The preview lookup and the CSS lookup both read ThemesDropDown.SelectedValue, so
 * they follow whatever the user last posted.
 */
using System;
using System.Web.Configuration;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.WebControls;
using System.Data;
using System.Collections.Generic;
using System.Web;

namespace melmeno.ClassicTheme
{
    /// <summary>
    /// App to select and apply a theme to a web
    /// </summary>
    public partial class ApplyTheme : LayoutsPageBase
    {
        public void ApplyThemeBtn_Click(object sender, EventArgs e)
        {
            SPWeb web = SPContext.Current.Web;
            try
            {
               // An SPException here is swallowed, so the alternate CSS step below still runs even
               // when applying the theme fails. Only the current web gets ApplyTheme; its subsites
               // receive only the CSS URL.
               web.ApplyTheme(ThemesDropDown.SelectedValue);
            }
            catch (SPException) { }
            // Begin shows the progress page, and End sends the browser to the web's settings.aspx
            // once every update is done.
            SPLongOperation longop = new SPLongOperation(Page);
            longop.Begin();
            longop.LeadingHTML = (this.ApplyAllWebs.Checked == true) ? "Applying the theme to the current web and it's subsites" : "Applying the theme to the current web";
            // One URL is computed from the current web and reused for every subsite; it stays an
            // empty string when the selected theme has no folder.
            String alternateCss=FindAlternateCss(web.Url);
            if (ApplyAllWebs.Checked)
            {
                // Webs holds direct children only, so grandchildren are not updated. Each child is
                // disposed after its Update, while the context web is left to SharePoint.
                foreach (SPWeb subWeb in web.Webs)
                {
                    subWeb.AlternateCssUrl = alternateCss;
                    subWeb.Update();
                    subWeb.Dispose();
                }
            }
            web.AlternateCssUrl = alternateCss;
            web.Update();
            longop.End(web.Url + "/_layouts/settings.aspx");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (ThemesDropDown != null)
            {
                if (ThemesDropDown.SelectedValue != null && ! String.IsNullOrEmpty(ThemesDropDown.SelectedValue) )
                {
                    SPWebApplication webApplication = SPWebApplication.Lookup(new Uri(SPContext.Current.Site.Url));
                    DataView dataView = webApplication.GetAllThemes();
                    // Single quotes are doubled so the ID stays inside the filter literal: an ID
                    // of ab'c becomes 'ab''c'. Unless the ID holds wildcard characters, like acts
                    // as an exact match. The first matching row supplies the preview path, which
                    // is relative to /_layouts/.
                    dataView.RowFilter = "TemplateID like '" + ThemesDropDown.SelectedValue.Replace("'", "''") + "'";
                    ThemePicture.ImageUrl = "/_layouts/" + dataView.ToTable().Rows[0]["Preview"].ToString();
                }
            }

            // Binding only on the first request keeps the user's posted selection, since rebinding
            // on a postback would reset the list.
            if (!Page.IsPostBack)
                BindData();
        }

         private void BindData()
        {
            ThemesDropDown.DataSource = FilterThemes();
            ThemesDropDown.DataTextField = "DisplayName";
            ThemesDropDown.DataValueField = "TemplateID";
            ThemesDropDown.DataBind();
        }

         /// <summary>
         /// Returns the persisted blocked list when the ThemeCollection object and its list both
         /// exist. Otherwise the list passed in comes back unchanged, so the caller's empty list
         /// means nothing is blocked.
         /// </summary>
         private List<String> BlockedThemes(ref List<String> blockedThemes)
         {
             SPWebApplication webApplication = SPContext.Current.Site.WebApplication;
             Themes themes = webApplication.GetChild<Themes>("ThemeCollection");
             if (themes != null)
             {
                 if (themes.TemplateIDs != null)
                 {
                     blockedThemes = themes.TemplateIDs;
                 }
             }
             return blockedThemes;
         }

         private DataView FilterThemes()
         {
             DataTable dataTable = SPContext.Current.Site.WebApplication.GetAllThemes().ToTable();
             List<String> blockedThemes = new List<String>();
             BlockedThemes(ref blockedThemes);
             // Clone copies only the schema. Each kept row is copied through ItemArray because a
             // DataRow owned by one table cannot be added to another. A theme is dropped when its
             // TemplateID equals a blocked ID exactly, case included.
             DataTable availableDataTable = dataTable.Clone();
             foreach(DataRow dr in dataTable.Rows)
             {
                 Boolean blocked = false;
                 foreach(String str in blockedThemes)
                 {
                     if (dr["TemplateID"].ToString() == str)
                     {
                         blocked = true;
                         break;
                     }
                 }
                 if (blocked == false)
                 {
                     DataRow newDataRow = availableDataTable.NewRow();
                     newDataRow.ItemArray = dr.ItemArray;
                     availableDataTable.Rows.Add(newDataRow);
                 }
             }
             return new DataView(availableDataTable);
         }

        /// <summary>
        /// Find the alternate CSS for the selected theme
        /// </summary>
        /// <param name="webUrl">The Url of the web to inspect</param>
        /// <returns></returns>
        private String FindAlternateCss(String webUrl)
        {
            String cssUrl = String.Empty;
            using (SPSite site = new SPSite(webUrl))
            {
                using (SPWeb web = site.OpenWeb())
                {
                    SPFolder themesFolder = web.Folders["_themes"];
                    if (!themesFolder.Exists)
                    {
                        themesFolder = web.Folders["_themes"];
                    }
                    // The subfolder name is the selected TemplateID. For _themes/X under
                    // /sites/team, cssUrl becomes /sites/team/_themes/X/theme.css.
                    SPFolder themeFolder = themesFolder.SubFolders[ThemesDropDown.SelectedValue];
                    if (themeFolder.Exists)
                    {
                        cssUrl = themeFolder.ServerRelativeUrl + "/theme.css";
                    }
                }
            }
            return cssUrl;
        }
    }
}
