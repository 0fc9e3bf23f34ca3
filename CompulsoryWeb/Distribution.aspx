<%@ Page Title="ตัดจ่ายกรมธรรม์" Language="C#" MasterPageFile="~/BaseContainer.Master" AutoEventWireup="true" Inherits="CompulsoryWeb.Distribution" %>
<asp:Content ContentPlaceHolderID="cphContent" runat="server">
    <asp:Label ID="lblEDistributeNo" runat="server" Text="เลขที่ตัดจ่าย" />
    <asp:TextBox ID="txtDistNo" runat="server" />
    <asp:LinkButton ID="btnSearch" runat="server" OnClick="btnSearch_Click">ค้นหา</asp:LinkButton>
    <asp:LinkButton ID="btnPrint" runat="server" OnClick="btnPrint_Click">พิมพ์</asp:LinkButton>
    <asp:HiddenField ID="hdnDataChecking" runat="server" />
    <br />
    <asp:Label ID="lblTeamNo" runat="server" Text="ตัวแทนย่อย" />
    <asp:DropDownList ID="ddlSubAgent" runat="server" />
    <asp:Label ID="lblSType" runat="server" Text="ประเภทรถ" />
    <asp:DropDownList ID="ddlVehicleType" runat="server">
        <asp:ListItem Value="1" Text="รถจักรยานยนต์" />
        <asp:ListItem Value="2" Text="รถอื่นๆ" />
    </asp:DropDownList>
    <asp:Label ID="lblNPolDis" runat="server" Text="จำนวนกรมธรรม์" />
    <asp:TextBox ID="txtPolDist" runat="server" />
    <asp:LinkButton ID="btnCheck" runat="server" OnClick="btnCheck_Click">ตรวจสอบ</asp:LinkButton>
    <asp:GridView ID="gvStickers" runat="server" AllowPaging="true" PageSize="20" OnPageIndexChanging="gvStickers_PageIndexChanging" />
    <asp:LinkButton ID="btnSave" runat="server" Visible="false" OnClick="btnSave_Click">บันทึก</asp:LinkButton>
    <asp:LinkButton ID="btnClear" runat="server" OnClick="btnClear_Click">ล้างข้อมูล</asp:LinkButton>
</asp:Content>
