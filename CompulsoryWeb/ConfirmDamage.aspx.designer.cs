namespace CompulsoryWeb
{
    public partial class ConfirmDamage
    {
        protected global::System.Web.UI.WebControls.Label lblPolicyNo;
        protected global::System.Web.UI.WebControls.TextBox txtPolicyNo;
        protected global::System.Web.UI.WebControls.LinkButton lbtnConfirm;
    }
}
