namespace CompulsoryWeb
{
    public partial class Distribution
    {
        protected global::System.Web.UI.WebControls.Label lblEDistributeNo;
        protected global::System.Web.UI.WebControls.TextBox txtDistNo;
        protected global::System.Web.UI.WebControls.LinkButton btnSearch;
        protected global::System.Web.UI.WebControls.LinkButton btnPrint;
        protected global::System.Web.UI.WebControls.HiddenField hdnDataChecking;
        protected global::System.Web.UI.WebControls.Label lblTeamNo;
        protected global::System.Web.UI.WebControls.DropDownList ddlSubAgent;
        protected global::System.Web.UI.WebControls.Label lblSType;
        protected global::System.Web.UI.WebControls.DropDownList ddlVehicleType;
        protected global::System.Web.UI.WebControls.Label lblNPolDis;
        protected global::System.Web.UI.WebControls.TextBox txtPolDist;
        protected global::System.Web.UI.WebControls.LinkButton btnCheck;
        protected global::System.Web.UI.WebControls.GridView gvStickers;
        protected global::System.Web.UI.WebControls.LinkButton btnSave;
        protected global::System.Web.UI.WebControls.LinkButton btnClear;
    }
}
