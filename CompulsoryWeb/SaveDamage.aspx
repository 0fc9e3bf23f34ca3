<%@ Page Title="บันทึกกรมธรรม์ชำรุด" Language="C#" MasterPageFile="~/BaseContainer.Master" AutoEventWireup="true" Inherits="CompulsoryWeb.SaveDamage" %>
<asp:Content ContentPlaceHolderID="cphContent" runat="server">
    <asp:Label ID="lblPolicyNo" runat="server" Text="เลขกรมธรรม์" />
    <asp:TextBox ID="txtPolicyNo" runat="server" />
    <asp:Label ID="lblRemark" runat="server" Text="หมายเหตุ" /><asp:Label ID="Label2" runat="server" Text="*" />
    <asp:TextBox ID="txtRemark" runat="server" TextMode="MultiLine" />
    <asp:LinkButton ID="lbtnSave" runat="server" OnClick="lbtnSave_Click">บันทึก</asp:LinkButton>
</asp:Content>
