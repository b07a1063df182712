<%@ Page Language="C#" AutoEventWireup="true" Inherits="Demo.List" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>List</title></head>
<body>
  <form id="form1" runat="server">
    <asp:GridView ID="GridView1" runat="server" />
    <asp:TextBox ID="txt_fn" runat="server" />
    <asp:TextBox ID="txt_ln" runat="server" />
    <asp:Button ID="Button1" runat="server" Text="添加" OnClick="Button1_Click" />
  </form>
</body>
</html>
