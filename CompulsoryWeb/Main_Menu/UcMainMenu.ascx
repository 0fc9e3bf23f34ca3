<%@ Control Language="C#" AutoEventWireup="true" Inherits="CompulsoryWeb.UcMainMenu" %>
<ul class="nav">
    <asp:Literal ID="ltrMenuContainer" runat="server" />
</ul>
<asp:LinkButton ID="btnLogout" runat="server" OnClick="btnLogout_Click">ออกจากระบบ</asp:LinkButton>
