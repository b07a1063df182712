<%@ Page Language="C#" AutoEventWireup="true" Inherits="Demo.Xml" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Xml</title></head>
<body>
  <form id="form1" runat="server"></form>
</body>
</html>
