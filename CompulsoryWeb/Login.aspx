<%@ Page Language="C#" AutoEventWireup="true" Inherits="CompulsoryWeb.Login" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>เข้าสู่ระบบ</title>
</head>
<body>
    <form id="frmMain" runat="server">
        ชื่อผู้ใช้ <asp:TextBox ID="txtUserName" runat="server" />
        รหัสผ่าน <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" />
        <asp:Button ID="btnLogin" runat="server" Text="เข้าสู่ระบบ" OnClick="btnLogin_Click" />
        <asp:Label ID="lblMessage" runat="server" />
    </form>
</body>
</html>
