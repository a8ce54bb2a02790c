<%@ Page Language="C#" MasterPageFile="~/_layouts/application.master" %>
<%@ Import Namespace="Microsoft.SharePoint" %>
<%-- Stand-in for SharePoint's site settings page. --%>
<asp:Content ContentPlaceHolderID="PlaceHolderMain" runat="server">
<h1>Site settings</h1>
<p>Web: <span id="WebUrl"><%: SPContext.Current.Web.Url %></span></p>
<p>Alternate CSS: <span id="AlternateCssUrl"><%: SPContext.Current.Web.AlternateCssUrl %></span></p>
<ul>
<li><a href="ClassicTheme/ApplyTheme.aspx">Apply a theme</a></li>
<li><a href="ClassicTheme/CustomThemes.aspx">Extra theme files</a></li>
<li><a href="ClassicTheme/Settings.aspx">Block themes</a></li>
</ul>
</asp:Content>
