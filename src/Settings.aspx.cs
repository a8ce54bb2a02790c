/*
 * Admin page that splits a selected web application's themes into an available grid and a blocked
 * grid, and moves theme IDs between them. The block and unblock link buttons post the chosen IDs
 * '#'-separated in a hidden field. Their handlers edit the TemplateIDs list on the persisted
 * ThemeCollection object. Render then rebuilds both grids from the catalogue and the stored list,
 * so a postback's output already reflects that postback's change.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;
using System.Data;
using Microsoft.SharePoint.Administration;

namespace melmeno.ClassicTheme
{
    /// <summary>
    /// Admin app to block and unlock available themes
    /// </summary>
    public partial class Settings : LayoutsPageBase
    {
        DataView themesDataView;
        DataView blockedThemesDataView;
        List<String> filePaths;

        /// <summary>
        /// Binding here, after the click handlers have run, is what makes a block or unblock show
        /// in the same response. Binding earlier would show the lists as they were before the
        /// click.
        /// </summary>
        protected override void Render(System.Web.UI.HtmlTextWriter writer)
        {
            GetAllThemes(ref themesDataView, ref blockedThemesDataView);
            gridView.DataSource = themesDataView;
            gridView.DataBind();

            gridViewBlocked.DataSource = blockedThemesDataView;
            gridViewBlocked.DataBind();
            base.Render(writer);
        }

        protected override void CreateChildControls()
        {
            btnBlock.Click += new EventHandler(btnBlock_Click);
            btnUnblock.Click += new EventHandler(btnUnblock_Click);
            base.CreateChildControls();
        }

        private void btnUnblock_Click(object sender, System.EventArgs e)
        {
            if (Request != null && Request["ctl00$PlaceHolderMain$HiddenSiteSelections"] != null && !string.IsNullOrEmpty(Request["ctl00$PlaceHolderMain$HiddenSiteSelections"]))
            {

                SPWebApplication webApplication = uxWebApplicationSelector.CurrentItem;
                Themes themes = webApplication.GetChild<Themes>("ThemeCollection");
                // Until a ThemeCollection with a list exists nothing is blocked, so there is
                // nothing to unblock.
                if (themes == null || themes.TemplateIDs == null)
                {
                    return;
                }
                List<String> themesBlock = themes.TemplateIDs;
                // Every non-empty posted ID is removed, and an ID not in the list is ignored. If
                // an ID is stored twice, Remove takes out only one copy.
                foreach (String id in Request["ctl00$PlaceHolderMain$HiddenSiteSelections"].Split(new char[] { '#' }))
                {
                    if (!string.IsNullOrEmpty(id))
                    {
                        themesBlock.Remove(id);
                    }

                }
                themes.TemplateIDs = themesBlock;
                themes.Update();
            }
        }

        private void btnBlock_Click(object sender, System.EventArgs e)
        {
            if (Request != null && Request["ctl00$PlaceHolderMain$HiddenSiteSelections"] != null && !string.IsNullOrEmpty(Request["ctl00$PlaceHolderMain$HiddenSiteSelections"]))
            {

                SPWebApplication webApplication = uxWebApplicationSelector.CurrentItem;
                Themes themes = webApplication.GetChild<Themes>("ThemeCollection");
                // Starts empty so that a new ThemeCollection, whose TemplateIDs is still null, has
                // a list to append to.
                List<String> themesBlock = new List<String>();
                if (themes == null)
                {
                    // Created and persisted once per web application; the list is then filled and
                    // saved by the Update below.
                    themes = new Themes("ThemeCollection", webApplication, Guid.NewGuid());
                    themes.Update();
                }
                if (themes.TemplateIDs != null)
                {
                    themesBlock = themes.TemplateIDs;
                }
                foreach (String id in Request["ctl00$PlaceHolderMain$HiddenSiteSelections"].Split(new char[] { '#' }))
                {
                    if (!string.IsNullOrEmpty(id))
                    {
                        // IDs are appended without a duplicate check. GetAllThemes treats an ID as
                        // blocked while any copy of it remains.
                        themesBlock.Add(id);
                    }

                }
                themes.TemplateIDs = themesBlock;
                themes.Update();
            }
        }
       
        public void UnBlockLink (object sender, EventArgs e)
        {
            
        }

        public void BlockLink(object sender, EventArgs e)
        {
            
        }

        List<String> BlockedThemes(ref List<String> blockedThemes)
        {
            // Reads the blocked list of the web application chosen in the selector, not the
            // current site's. If nothing is stored, the caller's list comes back unchanged.
            SPWebApplication webApplication = uxWebApplicationSelector.CurrentItem;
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

        private void BindData()
        {
            try
            {
                GetAllThemes(ref themesDataView, ref blockedThemesDataView);
                gridView.DataSource = themesDataView;
                gridView.DataBind();

                gridViewBlocked.DataSource = blockedThemesDataView;
                gridViewBlocked.DataBind();
            }
            catch(Exception ex)
            {
                Trace.Write(ex.Message);
            }
        }

        /// <summary>
        /// Puts every catalogue row into exactly one of two tables, by exact TemplateID match
        /// against the blocked list. With themes A, B and C and a blocked list of [B], the
        /// available view holds A and C and the blocked view holds B. A blocked ID that matches no
        /// theme appears in neither. Rows are copied through ItemArray into tables cloned from the
        /// catalogue's schema.
        /// </summary>
        private void GetAllThemes(ref DataView themesView, ref DataView blockedThemesView)
        {
            DataTable dataTable = uxWebApplicationSelector.CurrentItem.GetAllThemes().ToTable();
            List<String> blockedThemes = new List<String>();
            BlockedThemes(ref blockedThemes);
            DataTable availableDataTable = dataTable.Clone();
            DataTable blockedDataTable = dataTable.Clone();
            foreach (DataRow dr in dataTable.Rows)
            {
                Boolean blocked = false;
                foreach (String str in blockedThemes)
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
                else
                {
                    DataRow newDataRow = blockedDataTable.NewRow();
                    newDataRow.ItemArray = dr.ItemArray;
                    blockedDataTable.Rows.Add(newDataRow);
                }
            }
            themesView = new DataView(availableDataTable);
            blockedThemesView = new DataView(blockedDataTable);
        }
    }
}
