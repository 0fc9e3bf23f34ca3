/*
 * Names shared by the login code: the session key for the logged-in user, the return-URL query
 * parameter, the names of the four login cookies paired with the value key each one holds, and the
 * cookie lifetime in minutes.
 */
namespace Compulsory.Management.Security
{
    public class Constants
    {
        public const string CLoginSessionName = "LoginSession";
        public const string CReturnUrlQueryStringName = "return_url";

        public const string CCookieDomainOfAgentId = "PRB_Web_Login";
        public const string CCookieFieldOfAgentId = "_UserID";

        public const string CCookieDomainOfUserName = "PRB_Web_Login_";
        public const string CCookieFieldOfUserName = "_UserKeyID";

        public const string CCookieDomainOfUserType = "PRB_Web_Login__";
        public const string CCookieFieldOfUserType = "_UserType";

        public const string CCookieDomainOfSessionId = "PRB_WrtieLogLogin";
        public const string CCookieFieldOfSessionId = "_FirstSessionID";
        public const int CookiesExpireMinutes = 30;
    }
}
