/*
 * Registers SPThemes XML file paths on the CustomThemes page and checks them in the page's grid.
 * It also checks that the themes from those files follow the built-in ones, in registration order,
 * in the ApplyTheme dropdown and the Settings grid. Each test uses its own host, so its own web
 * application, and starts with nothing registered.
 */
using Xunit;

namespace melmeno.ClassicTheme.Tests
{
    [Collection("server")]
    public class CustomThemesTests
    {
        const string Page = "/_layouts/ClassicTheme/CustomThemes.aspx";
        /// <summary>
        /// The path is typed as it stands and comes back unchanged as a grid row; the file supplies
        /// the dusk theme.
        /// </summary>
        const string Extra = "TEMPLATE/LAYOUTS/1033/ExtraThemes.xml";
        readonly Server server;

        public CustomThemesTests(Server server)
        {
            this.server = server;
        }

        [Fact]
        public void NothingRegisteredShowsNoRows()
        {
            Browser browser = new Browser(server, "none");
            browser.Get(Page);
            Assert.Empty(browser.Rows("gridView"));
        }

        [Fact]
        public void OkRegistersTheTypedPathAndItsThemesAreListed()
        {
            Browser browser = new Browser(server, "register");
            browser.Get(Page);
            // Submitting an empty path registers nothing.
            browser.Post("uxTheme", "", "btnOk", "OK");
            browser.Get(Page);
            Assert.Empty(browser.Rows("gridView"));

            browser.Post("uxTheme", Extra, "btnOk", "OK");
            // OK redirects to the root web's settings page.
            Assert.Equal(browser.Origin + "/_layouts/settings.aspx", browser.Url);
            string second = browser.RegisterThemeFile("second");
            browser.Get(Page);
            Assert.Equal(new[] { Extra, second }, browser.Rows("gridView"));
            Assert.Contains("dusk:Dusk", browser.Options("/team/_layouts/ClassicTheme/ApplyTheme.aspx"));
            Assert.Contains("second:second", browser.Options("/team/_layouts/ClassicTheme/ApplyTheme.aspx"));
            browser.Get("/_layouts/ClassicTheme/Settings.aspx");
            // Built-in themes come first, then the themes of each registered file in the order the
            // files were added.
            Assert.Equal(new[] { "harbor", "meadow", "slate", "dusk", "second" }, browser.Rows("gridView"));
        }

        [Fact]
        public void DeleteRemovesTheSelectedPaths()
        {
            Browser browser = new Browser(server, "delete");
            string first = browser.RegisterThemeFile("first"), second = browser.RegisterThemeFile("second"), third = browser.RegisterThemeFile("third");
            browser.Get(Page);
            // HiddenSiteSelections carries the selected paths joined by '#', and __EVENTTARGET
            // makes the postback act as a click on btnDelete.
            browser.Post("HiddenSiteSelections", first + "#" + third, "__EVENTTARGET", "ctl00$PlaceHolderMain$btnDelete");
            Assert.Equal(new[] { second }, browser.Rows("gridView"));
            // Loading the page afresh shows the deletion was stored, not only rendered in the
            // postback's reply.
            browser.Get(Page);
            Assert.Equal(new[] { second }, browser.Rows("gridView"));
            // The themes of the deleted files, first and third, leave the dropdown as well.
            Assert.Equal(new[] { "harbor:Harbor", "meadow:Meadow", "slate:Slate", "second:second" }, browser.Options("/_layouts/ClassicTheme/ApplyTheme.aspx"));
        }
    }
}
