<%@ Page Language="C#" MasterPageFile="~/_layouts/application.master" Inherits="melmeno.ClassicTheme.ApplyTheme" %>
<asp:Content ContentPlaceHolderID="PlaceHolderMain" runat="server">
<h1>Apply a theme</h1>
<asp:UpdatePanel ID="UpdatePanel" runat="server">
  <ContentTemplate>
    <asp:DropDownList ID="ThemesDropDown" runat="server" AutoPostBack="true" />
    <p><asp:Image ID="ThemePicture" runat="server" AlternateText="Preview" /></p>
  </ContentTemplate>
</asp:UpdatePanel>
<p><asp:CheckBox ID="ApplyAllWebs" runat="server" Text="Apply to the subsites too" /></p>
<asp:Button ID="ApplyThemeBtn" runat="server" Text="Apply" OnClick="ApplyThemeBtn_Click" />
</asp:Content>
