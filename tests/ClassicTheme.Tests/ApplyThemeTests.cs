/*
 * Drives the ApplyTheme layouts page through Browser against the shared server, each test on its
 * own host and so its own web application. The tests cover the theme dropdown, the preview sent
 * back by an async postback, and the alternate CSS that Apply sets on a web. They also check that
 * ApplyAllWebs extends Apply only to a web's direct children, and that a theme with no installed
 * folder clears the CSS.
 */
using Xunit;

namespace melmeno.ClassicTheme.Tests
{
    [Collection("server")]
    public class ApplyThemeTests
    {
        const string Page = "/_layouts/ClassicTheme/ApplyTheme.aspx";
        readonly Server server;

        public ApplyThemeTests(Server server)
        {
            this.server = server;
        }

        [Fact]
        public void DropDownListsTheBuiltInThemes()
        {
            // Options come back as value:text, in page order.
            Assert.Equal(new[] { "harbor:Harbor", "meadow:Meadow", "slate:Slate" }, new Browser(server, "list").Options("/team" + Page));
        }

        [Fact]
        public void ChoosingAThemeShowsItsPreviewInTheUpdatePanel()
        {
            Browser browser = new Browser(server, "preview");
            browser.Get(Page);
            // Because __ASYNCPOST is set, Browser adds the X-MicrosoftAjax header, so the reply is
            // a partial-rendering delta rather than a full page; the ScriptManager value names the
            // panel and its trigger, joined by '|'.
            string delta = browser.Post("ThemesDropDown", "slate", "__EVENTTARGET", "ctl00$PlaceHolderMain$ThemesDropDown", "__ASYNCPOST", "true",
                "ctl00$ScriptManager", "ctl00$PlaceHolderMain$UpdatePanel|ctl00$PlaceHolderMain$ThemesDropDown");
            Assert.Contains("|updatePanel|ctl00_PlaceHolderMain_UpdatePanel|", delta);
            Assert.Contains("src=\"/_layouts/images/slate.png\"", delta);
        }

        [Fact]
        public void ApplySetsTheAlternateCssOfTheWebAndWithApplyAllWebsOfItsChildren()
        {
            Browser browser = new Browser(server, "apply");
            browser.Get("/team" + Page);
            browser.Post("ThemesDropDown", "meadow", "ApplyThemeBtn", "Apply");
            // Browser.Url is the URL after redirects, so this checks that Apply ends on the
            // applied web's own settings page.
            Assert.Equal(browser.Origin + "/team/_layouts/settings.aspx", browser.Url);
            Assert.Equal("/team/_themes/meadow/theme.css", browser.AlternateCss("/team"));
            // The theme's CSS is served through the /_themes/ rewrite, so fetching it proves the
            // URL resolves.
            Assert.Contains("#4f7f3a", browser.Get("/team/_themes/meadow/theme.css"));
            // Without ApplyAllWebs the child web /team/projects keeps no alternate CSS.
            Assert.Equal("", browser.AlternateCss("/team/projects"));

            browser.Get(Page);
            browser.Post("ThemesDropDown", "slate", "ApplyAllWebs", "on", "ApplyThemeBtn", "Apply");
            Assert.Equal(browser.Origin + "/_layouts/settings.aspx", browser.Url);
            foreach (string web in new[] { "", "/team", "/docs" })
                Assert.Equal("/_themes/slate/theme.css", browser.AlternateCss(web));
            Assert.Equal("", browser.AlternateCss("/team/projects"));
        }

        [Fact]
        public void AThemeTheHostCannotApplyClearsTheAlternateCss()
        {
            Browser browser = new Browser(server, "unapplied");
            // The registered file lists a "nofolder" theme that has no THEMES folder, so applying
            // it makes ApplyTheme throw.
            browser.RegisterThemeFile("nofolder");
            browser.Get("/docs" + Page);
            // Harbor is applied first, so the later empty assertion proves the CSS was cleared
            // rather than never set.
            browser.Post("ThemesDropDown", "harbor", "ApplyThemeBtn", "Apply");
            browser.Get("/docs" + Page);
            browser.Post("ThemesDropDown", "nofolder", "ApplyThemeBtn", "Apply");
            Assert.Equal(browser.Origin + "/docs/_layouts/settings.aspx", browser.Url);
            Assert.Equal("", browser.AlternateCss("/docs"));
        }
    }
}
