<%@ Page Language="C#" AutoEventWireup="true" Inherits="CompulsoryWeb.DistributionReportViewer" %>
<%@ Register Assembly="CrystalDecisions.Web" Namespace="CrystalDecisions.Web" TagPrefix="CR" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>รายงานใบตัดจ่าย</title>
</head>
<body>
    <form id="frmMain" runat="server">
        <CR:CrystalReportViewer ID="CrystalReportViewer1" runat="server" />
    </form>
</body>
</html>
