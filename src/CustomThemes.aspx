<%@ Page Language="C#" MasterPageFile="~/_layouts/application.master" Inherits="melmeno.ClassicTheme.CustomThemes" %>
<asp:Content ContentPlaceHolderID="PlaceHolderMain" runat="server">
<script type="text/javascript">
  // Keeps HiddenSiteSelections at the checked rows' values, joined by '#'.
  function selectRows() {
    var values = [], boxes = document.querySelectorAll('input.rowSelection:checked');
    for (var i = 0; i < boxes.length; i++) values.push(boxes[i].value);
    document.getElementById('<%= HiddenSiteSelections.ClientID %>').value = values.join('#');
  }
</script>
<h1>Extra theme files</h1>
<p><SharePoint:WebApplicationSelector ID="webApplicationSelector" runat="server" /></p>
<p>Theme XML file, relative to the setup folder: <SharePoint:InputFormTextBox ID="uxTheme" runat="server" Columns="60" />
<asp:Button ID="btnOk" runat="server" Text="OK" OnClick="OnClickOK" /></p>
<SharePoint:SPGridView ID="gridView" runat="server" AutoGenerateColumns="false">
  <Columns>
    <asp:TemplateField><ItemTemplate><input type="checkbox" class="rowSelection" value="<%# Eval("FilePaths") %>" onclick="selectRows()" /></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="FilePaths" HeaderText="File path" />
  </Columns>
</SharePoint:SPGridView>
<input type="hidden" id="HiddenSiteSelections" runat="server" />
<asp:LinkButton ID="btnDelete" runat="server" Text="Delete" OnClick="DeleteLink" />
</asp:Content>
