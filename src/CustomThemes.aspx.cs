/*
 * Maintains, per web application, a persisted list of extra theme XML file paths that the
 * theme-listing code reads. The web application comes from the page's selector.
 * CreateChildControls shows the stored paths in a one-column grid, and OK appends the typed path
 * and then redirects. DeleteLink removes the paths whose values arrive '#'-separated in a posted
 * hidden field. Every change is written back through Update on the ThemesXmlFileLocations object.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.Administration;

namespace melmeno.ClassicTheme
{
    /// <summary>
    /// Page to specify the location of additional Themes XMl documents
    /// </summary>
    public partial class CustomThemes : LayoutsPageBase
    {
        protected override void CreateChildControls()
        {
            // When no object has been stored yet for the selected web application, the grid is
            // left unbound.
            ThemesXmlFileLocations xmlFileLocations = webApplicationSelector.CurrentItem.GetChild<ThemesXmlFileLocations>("ThemesXmlFileLocations");
            if (xmlFileLocations != null)
            {
                DataTable dataTable = new DataTable();
                dataTable.Columns.Add("FilePaths");
                foreach (String fileLocation in xmlFileLocations.FilePaths)
                {
                    DataRow row = dataTable.NewRow();
                    row["FilePaths"] = fileLocation;
                    dataTable.Rows.Add(row);
                }
                gridView.DataSource = dataTable;
                gridView.DataBind();
            }
            base.CreateChildControls();
        }

        public void OnClickOK(object sender, EventArgs e)
        {
            //get the current xml file location
            ThemesXmlFileLocations xmlFileLocations = webApplicationSelector.CurrentItem.GetChild<ThemesXmlFileLocations>("ThemesXmlFileLocations");
            if (xmlFileLocations ==null)
            {
                // On the first save for this web application, the object is created and persisted
                // before its list is filled, so later GetChild calls find it.
                xmlFileLocations = new ThemesXmlFileLocations("ThemesXmlFileLocations", webApplicationSelector.CurrentItem, Guid.NewGuid());
                xmlFileLocations.Update();
            }
            List<String> filePaths = xmlFileLocations.FilePaths;
            if ( filePaths == null)
            {
                filePaths = new List<string>();
            }
            if (!String.IsNullOrEmpty(uxTheme.Text))
            {
                // The text is appended as typed, and nothing stops the same path from being stored
                // twice.
                filePaths.Add(uxTheme.Text);
            }
            xmlFileLocations.FilePaths = filePaths;
            xmlFileLocations.Update();
            SPUtility.Redirect(PageToRedirectOnCancel, SPRedirectFlags.Default, Context);
        }

         /// <summary>
        /// Retrieve the selected file paths from the hidden field and remove them from the collection
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DeleteLink(object sender, EventArgs e)
        {
            ThemesXmlFileLocations xmlFileLocations = webApplicationSelector.CurrentItem.GetChild<ThemesXmlFileLocations >("ThemesXmlFileLocations");
            string[] ids = RetrieveIDs();
            if (ids != null)
            {
                foreach (String id in ids)
                {
                    if (!string.IsNullOrEmpty(id))
                    {
                        // List.Remove deletes only the first equal entry, so a path stored twice
                        // needs two selections to disappear. Update runs after each removal.
                        xmlFileLocations.FilePaths.Remove(id);
                        xmlFileLocations.Update();
                    }
                }
            }
            // The grid was bound before this click ran; bind it again without the removed paths.
            CreateChildControls();
        }

        /// <summary>
        /// Get the hidden text box containing all the selected ids separated by '#'
        /// </summary>
        /// <returns></returns>
        private string[] RetrieveIDs()
        {
            string[] ids = null;

            if (Request != null && Request["ctl00$PlaceHolderMain$HiddenSiteSelections"] != null && !string.IsNullOrEmpty(Request["ctl00$PlaceHolderMain$HiddenSiteSelections"]))
            {
                // The value is read by the hidden field's posted name rather than through the
                // control. Splitting "a#b#" gives a, b and an empty string, which DeleteLink
                // skips.
                ids = Request["ctl00$PlaceHolderMain$HiddenSiteSelections"].Split(new char[] { '#' });
            }

            return ids;
        }
    }
}
