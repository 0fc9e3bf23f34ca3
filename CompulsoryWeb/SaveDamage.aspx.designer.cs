namespace CompulsoryWeb
{
    public partial class SaveDamage
    {
        protected global::System.Web.UI.WebControls.Label lblPolicyNo;

        protected global::System.Web.UI.WebControls.TextBox txtPolicyNo;

        protected global::System.Web.UI.WebControls.Label lblRemark;

        protected global::System.Web.UI.WebControls.Label Label2;

        protected global::System.Web.UI.WebControls.TextBox txtRemark;

        protected global::System.Web.UI.WebControls.LinkButton lbtnSave;
    }
}
