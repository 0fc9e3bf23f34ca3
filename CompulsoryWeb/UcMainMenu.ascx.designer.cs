namespace CompulsoryWeb
{
    public partial class UcMainMenuOld
    {
        protected global::System.Web.UI.WebControls.Literal ltrMenuContainer;
        protected global::System.Web.UI.WebControls.LinkButton btnLogout;
    }
}
