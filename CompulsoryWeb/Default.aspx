<%@ Page Title="หน้าแรก" Language="C#" MasterPageFile="~/BaseContainer.Master" AutoEventWireup="true" Inherits="CompulsoryWeb.Default" %>
<asp:Content ContentPlaceHolderID="cphContent" runat="server">
    <h1>ระบบ พ.ร.บ.</h1>
</asp:Content>
