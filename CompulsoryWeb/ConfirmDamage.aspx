<%@ Page Title="Confirm กรมธรรม์ชำรุด" Language="C#" MasterPageFile="~/BaseContainer.Master" AutoEventWireup="true" Inherits="CompulsoryWeb.ConfirmDamage" %>
<asp:Content ContentPlaceHolderID="cphContent" runat="server">
    <asp:Label ID="lblPolicyNo" runat="server" Text="เลขกรมธรรม์" />
    <asp:TextBox ID="txtPolicyNo" runat="server" />
    <asp:LinkButton ID="lbtnConfirm" runat="server" OnClick="lbtnConfirm_Click">Confirm</asp:LinkButton>
</asp:Content>
