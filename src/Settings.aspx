<%@ Page Language="C#" MasterPageFile="~/_layouts/application.master" Inherits="melmeno.ClassicTheme.Settings" %>
<asp:Content ContentPlaceHolderID="PlaceHolderMain" runat="server">
<script type="text/javascript">
  // Keeps HiddenSiteSelections at the checked rows' TemplateIDs, joined by '#'.
  function selectRows() {
    var values = [], boxes = document.querySelectorAll('input.rowSelection:checked');
    for (var i = 0; i < boxes.length; i++) values.push(boxes[i].value);
    document.getElementById('<%= HiddenSiteSelections.ClientID %>').value = values.join('#');
  }
</script>
<h1>Block themes</h1>
<p><SharePoint:WebApplicationSelector ID="uxWebApplicationSelector" runat="server" /></p>
<h2>Available themes</h2>
<SharePoint:SPGridView ID="gridView" runat="server" AutoGenerateColumns="false">
  <Columns>
    <asp:TemplateField><ItemTemplate><input type="checkbox" class="rowSelection" value="<%# Eval("TemplateID") %>" onclick="selectRows()" /></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="DisplayName" HeaderText="Theme" />
  </Columns>
</SharePoint:SPGridView>
<asp:LinkButton ID="btnBlock" runat="server" Text="Block" />
<h2>Blocked themes</h2>
<SharePoint:SPGridView ID="gridViewBlocked" runat="server" AutoGenerateColumns="false">
  <Columns>
    <asp:TemplateField><ItemTemplate><input type="checkbox" class="rowSelection" value="<%# Eval("TemplateID") %>" onclick="selectRows()" /></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="DisplayName" HeaderText="Theme" />
  </Columns>
</SharePoint:SPGridView>
<asp:LinkButton ID="btnUnblock" runat="server" Text="Unblock" />
<input type="hidden" id="HiddenSiteSelections" runat="server" />
</asp:Content>
