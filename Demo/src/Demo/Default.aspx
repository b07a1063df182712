<%@ Page Language="C#" AutoEventWireup="true" Inherits="Demo.Default" %>
<%@ Register Src="~/DranovioPager.ascx" TagPrefix="uc" TagName="DranovioPager" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Default</title></head>
<body>
  <form id="form1" runat="server">
    <asp:Repeater ID="Repeater1" runat="server">
      <HeaderTemplate><table><tr><th>Id</th><th>FirstName</th><th>LastName</th><th></th></tr></HeaderTemplate>
      <ItemTemplate>
        <tr><td><%# Eval("Id") %></td><td><%# Eval("FirstName") %></td><td><%# Eval("LastName") %></td>
          <td><a href="#" onclick="return edit(this);" data-identity="<%# Eval("Identity") %>" data-fn="<%# HttpUtility.HtmlAttributeEncode(Convert.ToString(Eval("FirstName"))) %>" data-ln="<%# HttpUtility.HtmlAttributeEncode(Convert.ToString(Eval("LastName"))) %>">编辑</a>
            <a href="deletitem.aspx?id=<%# Eval("Id") %>">删除</a></td></tr>
      </ItemTemplate>
      <FooterTemplate></table></FooterTemplate>
    </asp:Repeater>
    <uc:DranovioPager ID="DranovioPager1" runat="server" />
    <asp:TextBox ID="txt_fn" runat="server" />
    <asp:TextBox ID="txt_ln" runat="server" />
    <asp:HiddenField ID="hfd" runat="server" Value="-1" />
    <asp:Button ID="Button1" runat="server" Text="添加" OnClick="Button1_Click" />
    <asp:Button ID="Button2" runat="server" Text="生成主键" OnClick="Button2_Click" />
  </form>
  <script type="text/javascript">
    function edit(link) {
      document.getElementById('<%= hfd.ClientID %>').value = link.getAttribute('data-identity');
      document.getElementById('<%= txt_fn.ClientID %>').value = link.getAttribute('data-fn');
      document.getElementById('<%= txt_ln.ClientID %>').value = link.getAttribute('data-ln');
      document.getElementById('<%= Button1.ClientID %>').value = '修改';
      return false;
    }
  </script>
</body>
</html>
