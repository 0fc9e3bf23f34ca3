<%@ Page Title="ไม่มีสิทธิ์" Language="C#" MasterPageFile="~/BaseContainer.Master" AutoEventWireup="true" Inherits="CompulsoryWeb.NotAuthorized" %>
<asp:Content ContentPlaceHolderID="cphContent" runat="server">
    <h1>ไม่มีสิทธิ์ใช้งานหน้านี้</h1>
</asp:Content>
