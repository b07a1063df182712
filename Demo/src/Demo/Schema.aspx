<%@ Page Language="C#" AutoEventWireup="true" Inherits="Demo.Schema" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Schema</title></head>
<body>
  <form id="form1" runat="server">
    <asp:GridView ID="GridView1" runat="server" />
  </form>
</body>
</html>
