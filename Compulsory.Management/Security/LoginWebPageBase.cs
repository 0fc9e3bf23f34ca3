/*
 * Gives login pages a Login call that checks credentials with SecurityManager and stores the
 * returned user in session. On success it redirects to a return URL from the query string, or to
 * the page's DefaultUrl when that URL is absent or fails IsLocalUrl.
 */
namespace Compulsory.Management.Security
{
    using Compulsory.Management.Enums;
    using System;

    public abstract class LoginWebPageBase : WebPageBase
    {
        private string ReturnUrl
        {
            get
            {
                string queryValue = this.Request.QueryString[Constants.CReturnUrlQueryStringName];
                if (string.IsNullOrWhiteSpace(queryValue))
                {
                    return string.Empty;
                }

                // The query string value is URL-decoded once more here, then trimmed, before the
                // local check.
                string url = Server.UrlDecode(queryValue).Trim();
                return IsLocalUrl(url) ? url : string.Empty;
            }
        }

        private static bool IsLocalUrl(string url)
        {
            if (string.IsNullOrEmpty(url) || url.IndexOf('\\') >= 0)
            {
                return false;
            }

            foreach (char c in url)
            {
                if (char.IsControl(c))
                {
                    return false;
                }
            }

            if (url.StartsWith("~/", StringComparison.Ordinal))
            {
                return true;
            }

            if (url.StartsWith("//", StringComparison.Ordinal))
            {
                return false;
            }

            Uri uri;
            return Uri.TryCreate(url, UriKind.Relative, out uri);
        }

        protected abstract string DefaultUrl { get; }

        /// <summary>
        /// A sessionTimeout of 0 marks the user KeepAlive and leaves Session.Timeout unchanged. Any
        /// other value, for example 20, becomes the session timeout in minutes.
        /// </summary>
        protected void Login(string userName, string password, out ELoginStatus eLoginStatus, int sessionTimeout = 0)
        {
            using (SecurityManager securityManager = new SecurityManager())
            {
                User user = securityManager.Login(userName, password, this, out eLoginStatus);
                if (user != null)
                {
                    user.KeepAlive = sessionTimeout == 0;
                    // The user is stored whenever one is returned, whatever eLoginStatus says, and
                    // before any redirect.
                    this.Session[Constants.CLoginSessionName] = user;
                    if (!user.KeepAlive)
                    {
                        this.Session.Timeout = sessionTimeout;
                    }
                }


                if (eLoginStatus == ELoginStatus.LoggedIn)
                {
                    // Response.Redirect with one argument ends the response, so the caller's code
                    // after Login doesn't run on success.
                    this.Response.Redirect((this.ReturnUrl == string.Empty) ? this.DefaultUrl : this.ReturnUrl);
                }
            }
        }
    }
}
