/*
 * Reads the four login cookies from the request, exposes their values and tells whether all four
 * are present. When they are, the constructor sends them back with a fresh 30-minute expiry, so
 * the cookies keep living while requests keep coming. Save writes all four for a new login, and
 * ClearUserCookies dates them in the past.
 */
using System;
using System.Web;

namespace Compulsory.Management.Security
{
    public class UserCookiesContainer
    {
        private readonly WebPageBase _page;
        /// <summary>
        /// Each holds the request's cookie or, if absent, a new empty one with the same name; it
        /// stays null only if the constructor threw before reaching it.
        /// </summary>
        private readonly HttpCookie _ckAgentId;
        private readonly HttpCookie _ckUserName;
        private readonly HttpCookie _ckUserType;
        private readonly HttpCookie _ckSessionId;
        public bool HaveCompletedCookies { get; private set; }
        public string AgentId { get; private set; }
        public string Username { get; private set; }
        public string UserType { get; private set; }
        public string SessionId { get; private set; }

        public UserCookiesContainer(WebPageBase page)
        {
            _page = page;
            
            try
            {
                var cookies = page.Request.Cookies;

                _ckAgentId = (cookies[Constants.CCookieDomainOfAgentId] ?? new HttpCookie(Constants.CCookieDomainOfAgentId));
                _ckUserName = (cookies[Constants.CCookieDomainOfUserName] ?? new HttpCookie(Constants.CCookieDomainOfUserName));
                _ckUserType = (cookies[Constants.CCookieDomainOfUserType] ?? new HttpCookie(Constants.CCookieDomainOfUserType));
                _ckSessionId = (cookies[Constants.CCookieDomainOfSessionId] ?? new HttpCookie(Constants.CCookieDomainOfSessionId));

                AgentId = _ckAgentId[Constants.CCookieFieldOfAgentId];
                Username = _ckUserName[Constants.CCookieFieldOfUserName];
                UserType = _ckUserType[Constants.CCookieFieldOfUserType];
                SessionId = _ckSessionId[Constants.CCookieFieldOfSessionId];
                // An absent key reads as null, so one missing value makes this false; an empty
                // string still counts as present.
                HaveCompletedCookies = AgentId != null && Username != null && UserType != null && SessionId != null;

                // Must follow the line above, since KeepAlive does nothing unless
                // HaveCompletedCookies is already true.
                KeepAlive();
            }
            catch (Exception)
            {
                // Any failure while reading leaves the container marked incomplete, so no cookie
                // is renewed.
                HaveCompletedCookies = false;
            }
        }

        public void Save(string agentId, string userName, string userType)
        {
            _ckAgentId[Constants.CCookieFieldOfAgentId] = agentId;
            _ckAgentId.Expires = DateTime.Now.AddMinutes(Constants.CookiesExpireMinutes);
            _page.Response.Cookies.Add(_ckAgentId);

            _ckUserName[Constants.CCookieFieldOfUserName] = userName;
            _ckUserName.Expires = DateTime.Now.AddMinutes(Constants.CookiesExpireMinutes);
            _page.Response.Cookies.Add(_ckUserName);

            _ckUserType[Constants.CCookieFieldOfUserType] = userType;
            _ckUserType.Expires = DateTime.Now.AddMinutes(Constants.CookiesExpireMinutes);
            _page.Response.Cookies.Add(_ckUserType);

            // The session id comes from the page's current session, not from the caller.
            _ckSessionId[Constants.CCookieFieldOfSessionId] = _page.Session.SessionID;
            _ckSessionId.Expires = DateTime.Now.AddMinutes(Constants.CookiesExpireMinutes);
            _page.Response.Cookies.Add(_ckSessionId);
        }

        /// <summary>
        /// Sliding expiry: a request at time T with all four cookies moves each expiry to T plus 30
        /// minutes; an incomplete set is not renewed and lapses on its last expiry.
        /// </summary>
        private void KeepAlive()
        {
            if (!HaveCompletedCookies) return;

            _ckAgentId.Expires = DateTime.Now.AddMinutes(Constants.CookiesExpireMinutes);
            _page.Response.Cookies.Add(_ckAgentId);

            _ckUserName.Expires = DateTime.Now.AddMinutes(Constants.CookiesExpireMinutes);
            _page.Response.Cookies.Add(_ckUserName);

            _ckUserType.Expires = DateTime.Now.AddMinutes(Constants.CookiesExpireMinutes);
            _page.Response.Cookies.Add(_ckUserType);

            _ckSessionId.Expires = DateTime.Now.AddMinutes(Constants.CookiesExpireMinutes);
            _page.Response.Cookies.Add(_ckSessionId);
        }

        #region ClearCookies
        public void ClearUserCookies()
        {
            // A past expiry tells the browser to delete a cookie, but only for cookie objects that
            // reach the response, as KeepAlive or Save add them.
            if (_ckAgentId != null) _ckAgentId.Expires = DateTime.Now.AddDays(-1);
            if (_ckUserName != null) _ckUserName.Expires = DateTime.Now.AddDays(-1);
            if (_ckUserType != null) _ckUserType.Expires = DateTime.Now.AddDays(-1);
            if (_ckSessionId != null) _ckSessionId.Expires = DateTime.Now.AddDays(-1);

            _page.Response.Cookies.Remove(Constants.CCookieFieldOfAgentId);
            _page.Response.Cookies.Remove(Constants.CCookieFieldOfUserName);
            _page.Response.Cookies.Remove(Constants.CCookieFieldOfUserType);
            _page.Response.Cookies.Remove(Constants.CCookieFieldOfSessionId);
        }
        #endregion
    }
}
