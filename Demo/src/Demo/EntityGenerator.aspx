<%@ Page Language="C#" AutoEventWireup="true" Inherits="Demo.EntityGenerator" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>EntityGenerator</title></head>
<body>
  <form id="form1" runat="server">
    <asp:Button ID="Button1" runat="server" Text="生成实体" OnClick="Button1_Click" />
  </form>
</body>
</html>
