<%@ Control Language="C#" AutoEventWireup="true" Inherits="Dranovio.DranovioPager" %>
<div class="dranovio-pager">
  <asp:HyperLink ID="hlkFirst" runat="server" Text="首页" />
  <asp:HyperLink ID="hlkPrev" runat="server" Text="上一页" />
  <asp:HyperLink ID="hlkNext" runat="server" Text="下一页" />
  <asp:HyperLink ID="hlkEnd" runat="server" Text="尾页" />
</div>
