<%@ Page Language="C#" AutoEventWireup="true" Inherits="Demo.Add" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Add</title></head>
<body>
  <form id="form1" runat="server">
    <asp:TextBox ID="fname" runat="server" />
    <asp:TextBox ID="lname" runat="server" />
    <asp:Button ID="Button1" runat="server" Text="添加" OnClick="Button1_Click" />
  </form>
</body>
</html>
