namespace CompulsoryWeb
{
    public partial class DistributionReportViewer
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm frmMain;

        protected global::CrystalDecisions.Web.CrystalReportViewer CrystalReportViewer1;
    }
}
