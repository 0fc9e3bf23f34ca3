/*
 * Lets master pages read the signed-in user by copying SessionUser from the content page, before
 * base.OnLoad runs, when that page derives from SecuredWebPageBase. Otherwise SessionUser stays
 * null.
 */
namespace Compulsory.Management.Security
{
    using System;
    using System.Web.UI;

    public class SecuredWebMasterPageBase : System.Web.UI.MasterPage
    {
        private User pSessionUser;

        protected User SessionUser
        {
            get { return this.pSessionUser; }
            private set { this.pSessionUser = value; }
        }

        protected override void OnLoad(EventArgs e)
        {
            SecuredWebPageBase securedPage = this.Page as SecuredWebPageBase;
            if (securedPage != null)
                this.SessionUser = securedPage.SessionUser;
            base.OnLoad(e);
        }
    }
}
