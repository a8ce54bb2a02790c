/*
 * Builds the theme catalogue as DataViews from two sources. The first is the default SPThemes.xml
 * under the setup hive's LAYOUTS\1033 folder. The second is the themes from each extra XML path
 * stored in the web application's ThemesXmlFileLocations object. Both sources are parsed with the
 * same SPThemes dataset settings, and only each dataset's first table is used. GetAllThemes merges
 * the two into one view, which the pages then filter against the blocked IDs.
 */
using System;
using System.Collections.Generic;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.ApplicationPages;
using System.Data;
using System.Globalization;
using Microsoft.SharePoint;

namespace melmeno.ClassicTheme
{
    public static class Extensions
    {
        public static DataView GetAllThemes(this SPWebApplication webApplication)
        {
            DataView defaultThemes = GetDefault();
            DataView customThemes = GetCustom(webApplication);

            // The result starts with the default table's schema, then merges in the default rows
            // followed by the custom rows. The default view's DisplayName sort is not carried
            // over, so the merged view has no sort order.
            DataTable dt = defaultThemes.Table.Clone();
            dt.Merge(defaultThemes.Table);
            dt.Merge(customThemes.Table);
            return new DataView(dt);
        }

        public static DataView GetDefaultThemes(this SPWebApplication webApplication)
        {
            return GetDefault();
        }

        public static DataView GetCustomThemes(this SPWebApplication webApplication)
        {
            return GetCustom(webApplication);
        }

        public static DataView GetDefault()
        {
            string s = string.Format("{0}\\LAYOUTS\\1033\\SPThemes.xml", SPUtility.GetGenericSetupPath("TEMPLATE"));

            // Parse it.
            SPThemes spThemesData = new SPThemes();
            spThemesData.DataSetName = "SPThemes";
            spThemesData.Locale = new CultureInfo("en-US");
            spThemesData.Namespace = "http://tempuri.org/SPThemes.xsd";
            spThemesData.ReadXml(s);
            // Only the first table of the parsed dataset is kept, viewed sorted by DisplayName.
            DataView data = new DataView(spThemesData.Tables[0]);
            data.Sort = "DisplayName";
            return data;
        }

        public static DataView GetCustom(SPWebApplication webApplication)
        {
            List<String> otherXmlDefinitions = Extensions.GetOtherXmlDefinitions(webApplication);
            DataTable dataTable = ProcessOtherXmlDefinitions(otherXmlDefinitions);
            return new DataView(dataTable);
        }


        #region" Private "
        private static List<String> GetOtherXmlDefinitions(SPWebApplication webApplication)
        {
            List<String> filePaths = new List<string>();
            ThemesXmlFileLocations xmlFileLocations = webApplication.GetChild<ThemesXmlFileLocations>("ThemesXmlFileLocations");
            if (xmlFileLocations != null)
            {
                // When the persisted object exists, its list is returned as stored; otherwise the
                // empty list means there are no custom themes.
                filePaths = xmlFileLocations.FilePaths;
            }
            return filePaths;
        }

        //this function returns a DataTable with the themes of the specified file paths
        private static DataTable ProcessOtherXmlDefinitions(List<String>filePaths)
        {
            DataTable summaryDataTable = new DataTable();
            foreach (string fileLocation in filePaths)
            {
                if (!string.IsNullOrEmpty(fileLocation))
                {
                    // Each stored path is resolved under the setup hive, so paths are saved
                    // relative to it.
                    string fullPath = SPUtility.GetGenericSetupPath(fileLocation);

                    // Parse it.
                    SPThemes spThemesData = new SPThemes();
                    spThemesData.DataSetName = "SPThemes";
                    spThemesData.Locale = new CultureInfo("en-US");
                    spThemesData.Namespace = "http://tempuri.org/SPThemes.xsd";
                    spThemesData.ReadXml(fullPath);

                    // The first file read supplies the schema, and rows of every file are copied
                    // by position through ItemArray. Two files with 3 and 2 themes give 5 rows,
                    // while an empty list gives a table with no columns.
                    if (summaryDataTable.Columns.Count == 0)
                    {
                        summaryDataTable = spThemesData.Tables[0].Clone();
                    }
                    foreach (DataRow dataRow in spThemesData.Tables[0].Rows)
                    {
                        DataRow newRow = summaryDataTable.NewRow();
                        newRow.ItemArray = dataRow.ItemArray;
                        summaryDataTable.Rows.Add(newRow);
                    }
                }
            }
            return summaryDataTable;
        }
        #endregion
    }
}
