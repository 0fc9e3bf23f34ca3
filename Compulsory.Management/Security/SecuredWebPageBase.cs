/*
 * Base for pages that need a logged-in user: before page init it looks for one through
 * SecurityManager.GetCookiesUser, then in the session, and redirects to LoginUrl with the current
 * address as return_url if neither has one.
 */
using System;

namespace Compulsory.Management.Security
{
    public abstract class SecuredWebPageBase : WebPageBase
    {
        protected abstract string LoginUrl { get; }

        public User SessionUser
        {
            get
            {
                // A user found this way is copied into the session, overriding any older session
                // value.
                using (var security = new SecurityManager())
                {
                    var cookieUser = security.GetCookiesUser(this);
                    if (cookieUser != null)
                    {
                        Session[Constants.CLoginSessionName] = cookieUser;
                        return cookieUser;
                    }
                    if (Session[Constants.CLoginSessionName] != null)
                        return (User)Session[Constants.CLoginSessionName];
                }

                return null;
            }
            internal set { Session[Constants.CLoginSessionName] = value; }
        }

        protected override void OnInit(EventArgs e)
        {

            if (SessionUser == null)
            {
                // RawUrl keeps path and query, so /Page.aspx?id=5 is encoded to
                // %2fPage.aspx%3fid%3d5 and travels as one parameter value.
                var returnUrl = Server.UrlEncode(this.Request.RawUrl);
                var loginUrl = string.Format("{0}?{1}={2}", LoginUrl, Constants.CReturnUrlQueryStringName, returnUrl);
                // Redirect with one argument ends the response, so base.OnInit is reached only
                // when a user was found.
                this.Response.Redirect(loginUrl);
            }
            
            base.OnInit(e);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        public void Logout(string redirectUrl = "")
        {
            using (var security = new SecurityManager())
            {
                security.Logout(this);
            }

            Response.Redirect(string.IsNullOrWhiteSpace(redirectUrl) ? LoginUrl : redirectUrl);
        }
    }
}
