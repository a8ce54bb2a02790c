/*
 * Exercises the Settings page, whose gridView lists the available themes and whose gridViewBlocked
 * lists the blocked ones. Blocking moves the selected themes from the first grid to the second and
 * from the ApplyTheme dropdown of every web in the web application. Unblocking moves them back,
 * and posting with no selection changes nothing. Each test uses its own host, so it starts with
 * nothing blocked.
 */
using Xunit;

namespace melmeno.ClassicTheme.Tests
{
    [Collection("server")]
    public class SettingsTests
    {
        const string Page = "/_layouts/ClassicTheme/Settings.aspx";
        readonly Server server;

        public SettingsTests(Server server)
        {
            this.server = server;
        }

        [Fact]
        public void EveryThemeIsAvailableUntilBlocked()
        {
            Browser browser = new Browser(server, "grids");
            browser.Get(Page);
            Assert.Equal(new[] { "harbor", "meadow", "slate" }, browser.Rows("gridView"));
            Assert.Empty(browser.Rows("gridViewBlocked"));
        }

        [Fact]
        public void BlockMovesTheSelectedThemesOutOfEveryWebsDropDown()
        {
            Browser browser = new Browser(server, "block");
            browser.Get(Page);
            // Selections are theme ids joined by '#'; __EVENTTARGET makes the postback act as a
            // click on btnBlock.
            browser.Post("HiddenSiteSelections", "harbor#slate", "__EVENTTARGET", "ctl00$PlaceHolderMain$btnBlock");
            Assert.Equal(new[] { "meadow" }, browser.Rows("gridView"));
            Assert.Equal(new[] { "harbor", "slate" }, browser.Rows("gridViewBlocked"));
            // Both the root and the grandchild web /team/projects lose the blocked themes, so
            // blocking holds for the whole web application.
            foreach (string web in new[] { "", "/team/projects" })
                Assert.Equal(new[] { "meadow:Meadow" }, browser.Options(web + "/_layouts/ClassicTheme/ApplyTheme.aspx"));
        }

        [Fact]
        public void UnblockMovesTheSelectedThemeBackAndNoSelectionChangesNothing()
        {
            Browser browser = new Browser(server, "unblock");
            browser.Get(Page);
            // Unblocking a theme that is not blocked leaves the grid unchanged.
            browser.Post("HiddenSiteSelections", "meadow", "__EVENTTARGET", "ctl00$PlaceHolderMain$btnUnblock");
            Assert.Equal(new[] { "harbor", "meadow", "slate" }, browser.Rows("gridView"));
            browser.Post("HiddenSiteSelections", "harbor#slate", "__EVENTTARGET", "ctl00$PlaceHolderMain$btnBlock");
            browser.Post("HiddenSiteSelections", "slate", "__EVENTTARGET", "ctl00$PlaceHolderMain$btnUnblock");
            // With harbor and slate blocked, only meadow was left; unblocking slate gives meadow
            // and slate, and harbor stays blocked.
            Assert.Equal(new[] { "meadow", "slate" }, browser.Rows("gridView"));
            Assert.Equal(new[] { "harbor" }, browser.Rows("gridViewBlocked"));
            Assert.Equal(new[] { "meadow:Meadow", "slate:Slate" }, browser.Options("/_layouts/ClassicTheme/ApplyTheme.aspx"));

            browser.Get(Page);
            // These posts give no selection of their own, so only the page's hidden fields go
            // back, and both the block and the unblock change nothing.
            browser.Post("__EVENTTARGET", "ctl00$PlaceHolderMain$btnBlock");
            browser.Post("__EVENTTARGET", "ctl00$PlaceHolderMain$btnUnblock");
            Assert.Equal(new[] { "meadow", "slate" }, browser.Rows("gridView"));
            Assert.Equal(new[] { "harbor" }, browser.Rows("gridViewBlocked"));
        }
    }
}
