namespace CompulsoryWeb
{
    public partial class BaseContainer
    {
        protected global::System.Web.UI.WebControls.ContentPlaceHolder cphHead;
        protected global::System.Web.UI.HtmlControls.HtmlForm frmMain;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divUserInfo;
        protected global::System.Web.UI.WebControls.Label lblUserName;
        protected global::System.Web.UI.WebControls.Label lblAgentCode;
        protected global::System.Web.UI.WebControls.Label lblAgentName;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divCashData;
        protected global::System.Web.UI.WebControls.Label lblCreditAmount;
        protected global::System.Web.UI.WebControls.Label lblCreditRemain;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divMainMenu;
        protected global::CompulsoryWeb.UcMainMenu ucMainMenu;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder cphContent;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder cphStartUpScript;
    }
}
