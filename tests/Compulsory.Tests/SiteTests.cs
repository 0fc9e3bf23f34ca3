/*
 * For each test, SiteTest adds a new agent to the database named by SITE_DB, which the running
 * site also uses. That agent has a main user of type A, a sub-agent user of type K, an agency row
 * and a credit of 1000. SiteTests checks sign-in cookies and login logging, redirects to and from
 * the sign-in page, the home page header, the menu and sign-out, all over HTTP through SiteClient.
 */
using System;
using System.Linq;
using System.Net;
using Xunit;

namespace Compulsory.Tests
{
    /// <summary>An agent and a sub-agent of their own in the site's database, for each test.</summary>
    public abstract class SiteTest : Database
    {
        private static int _count;
        protected readonly string AgentId, UserName, SubName;

        /// <summary>
        /// This constructor runs no schema, so the file must already hold the site's tables.
        /// </summary>
        protected SiteTest() : base(Environment.GetEnvironmentVariable("SITE_DB"))
        {
            // A process-wide counter followed by the clock keeps ids unique in the shared file;
            // counter 3 at 14:05:09.123 gives AgentId AG3140509123.
            var n = System.Threading.Interlocked.Increment(ref _count) + DateTime.Now.ToString("HHmmssfff");
            AgentId = "AG" + n;
            UserName = "agent" + n;
            SubName = "sub" + n;
            AddLogin(AgentId, UserName, "A");
            AddLogin(AgentId, SubName, "K");
            Exec("insert into b_agency_web (i_ag, c_initial, c_ag_name, c_ag_lastname) values ('{0}', 'นาย', 'สมชาย', 'ใจดี')", AgentId);
            AddCredit(AgentId, 1000);
        }

        protected SiteClient SignedIn(string userName)
        {
            var client = new SiteClient();
            client.SignIn(userName);
            return client;
        }
    }

    /// <summary>Sign-in, home page, menu and sign-out, over HTTP.</summary>
    public class SiteTests : SiteTest
    {
        [Fact]
        public void Sign_in_sets_the_cookies_logs_and_lands_on_the_home_page()
        {
            var client = new SiteClient();
            client.SignIn(UserName);
            // A successful sign-in redirects to the home page and sets four cookies, each holding
            // one key=value. The last pairs the first session id with the ASP.NET session cookie.
            Assert.Equal("/Default.aspx", client.Location);
            var cookies = client.Cookies.GetCookies(SiteClient.Url);
            Assert.Equal("_UserID=" + AgentId, cookies["PRB_Web_Login"].Value);
            Assert.Equal("_UserKeyID=" + UserName, cookies["PRB_Web_Login_"].Value);
            Assert.Equal("_UserType=A", cookies["PRB_Web_Login__"].Value);
            Assert.Equal("_FirstSessionID=" + cookies["ASP.NET_SessionId"].Value, cookies["PRB_WrtieLogLogin"].Value);
            // The sign-in writes one login log row with no logout time yet.
            Assert.Equal(1L, Scalar("select count(*) from l_login where F_UserName = '{0}' and F_Logout is null", UserName));

            client.SignIn(UserName, "secret", "Login.aspx?return_url=NotAuthorized.aspx");
            // A relative return_url is followed, while an absolute URL is ignored and the user
            // lands on the home page.
            Assert.Equal("/NotAuthorized.aspx", client.Location);
            client.SignIn(UserName, "secret", "Login.aspx?return_url=http://example.com/");
            Assert.Equal("/Default.aspx", client.Location);
        }

        [Theory]
        [InlineData("known", "wrong", "รหัสผ่านไม่ถูกต้อง")]
        [InlineData("nobody", "secret", "ไม่พบชื่อผู้ใช้")]
        [InlineData("", "secret", "ไม่พบชื่อผู้ใช้")]
        public void Sign_in_refusals_show_their_message(string userName, string password, string message)
        {
            var client = new SiteClient();
            // "known" stands for this test's real user; an empty name gets the no-user message
            // like an unknown one.
            client.SignIn(userName == "known" ? UserName : userName, password);
            Assert.Equal(HttpStatusCode.OK, client.Response.StatusCode);
            Assert.Contains("<span id=\"lblMessage\">" + message + "</span>", client.Html);
            // A refused sign-in answers 200, not a redirect, and sets no login cookie.
            Assert.Null(client.Cookies.GetCookies(SiteClient.Url)["PRB_Web_Login"]);
        }

        [Fact]
        public void A_secured_page_asks_for_sign_in_unless_the_cookies_name_a_user()
        {
            var client = new SiteClient();
            client.Get("Distribution.aspx");
            Assert.Equal(HttpStatusCode.Redirect, client.Response.StatusCode);
            // An anonymous request for a secured page is redirected to sign-in with the page as
            // return_url, and that redirect sets no PRB_ cookie.
            Assert.Equal("/Login.aspx?return_url=/Distribution.aspx", client.Location);
            Assert.DoesNotContain("PRB_", string.Join(" ", client.Response.Headers.Where(i => i.Key == "Set-Cookie").SelectMany(i => i.Value)));
            // Signing in at the redirect's location returns to the requested page.
            client.SignIn(UserName, "secret", client.Location);
            Assert.Equal("/Distribution.aspx", client.Location);
            client = new SiteClient();

            // The four cookies alone are enough for the page to show the user. The session id in
            // the last one need not match any session.
            client.Cookies.Add(SiteClient.Url, new Cookie("PRB_Web_Login", "_UserID=" + AgentId));
            client.Cookies.Add(SiteClient.Url, new Cookie("PRB_Web_Login_", "_UserKeyID=" + UserName));
            client.Cookies.Add(SiteClient.Url, new Cookie("PRB_Web_Login__", "_UserType=A"));
            client.Cookies.Add(SiteClient.Url, new Cookie("PRB_WrtieLogLogin", "_FirstSessionID=x"));
            client.Get("NotAuthorized.aspx");
            Assert.Equal(HttpStatusCode.OK, client.Response.StatusCode);
            Assert.Contains(">" + UserName + "</span>", client.Html);
        }

        [Fact]
        public void Home_page_shows_the_user_and_the_credit_of_a_main_agent_only()
        {
            var agent = SignedIn(UserName);
            agent.Get("Default.aspx");
            Assert.Contains("<span id=\"ctl00_lblUserName\">" + UserName + "</span>", agent.Html);
            Assert.Contains("<span id=\"ctl00_lblAgentCode\">" + AgentId + "</span>", agent.Html);
            Assert.Contains("<span id=\"ctl00_lblAgentName\">นายสมชาย ใจดี</span>", agent.Html);
            // Amounts show thousands separators, two decimals and the baht unit.
            Assert.Contains("<span id=\"ctl00_lblCreditAmount\">5,000.00 บาท</span>", agent.Html);
            Assert.Contains("<span id=\"ctl00_lblCreditRemain\">1,000.00 บาท</span>", agent.Html);

            var sub = SignedIn(SubName);
            sub.Get("Default.aspx");
            Assert.Contains(">" + SubName + "</span>", sub.Html);
            // A sub-agent's home page shows the user but has no credit labels.
            Assert.DoesNotContain("lblCreditAmount", sub.Html);
        }

        [Fact]
        public void Menu_lists_the_authorized_enabled_items()
        {
            var p = AgentId;
            // G is a group with status 13 and two children: G1 with status 13 and G2 with status
            // 1. R is a root with status 1. X has record status 0, and N is authorized with status
            // 9 instead of 1.
            Exec("insert into T_Menu (F_Menu_ID, F_Menu_Name, F_Menu_Group, F_Menu_Status, F_PageName, F_RecDateTime, F_RecStatus) values " +
                "('{0}G', 'Group{0}', null, '13', null, '2026-01-01', '1'), ('{0}G1', 'New{0}', '{0}G', '13', 'Distribution.aspx', '2026-01-01', '1'), " +
                "('{0}G2', 'Old{0}', '{0}G', '1', 'Old.aspx', '2026-01-01', '1'), ('{0}R', 'Root{0}', null, '1', 'Root.aspx', '2026-01-01', '1'), " +
                "('{0}X', 'Off{0}', null, '13', 'Off.aspx', '2026-01-01', '0'), ('{0}N', 'Denied{0}', null, '13', 'No.aspx', '2026-01-01', '1')", p);
            Exec("insert into T_AuthorizeUser (F_AgentID, F_UserName, F_Menu_ID, F_Auth_Status, F_RecDateTime, F_RecStatus) " +
                "select '{0}', '{1}', F_Menu_ID, case when F_Menu_ID = '{0}N' then '9' else '1' end, '2026-01-01', '1' from T_Menu where F_Menu_ID like '{0}%'", p, UserName);

            var client = SignedIn(UserName);
            client.Get("Default.aspx");
            // Only group G gets a caret.
            Assert.Contains(">Group" + p + " <b class=\"caret\"></b></a>", client.Html);
            // A status-13 item links to its page directly.
            Assert.Contains("<a role=\"menuitem\" href=\"Distribution.aspx\" target=\"_self\">New" + p + "</a>", client.Html);
            // Status-1 items link under the site URL followed by Compulsory/.
            Assert.Contains("<a role=\"menuitem\" href=\"" + SiteClient.Url + "Compulsory/Old.aspx\" target=\"_self\">Old" + p + "</a>", client.Html);
            Assert.Contains("<a href=\"" + SiteClient.Url + "Compulsory/Root.aspx\" target=\"_self\" >Root" + p + "</a>", client.Html);
            // Rows with record status 0, or whose authorization status is not 1, are left out.
            Assert.DoesNotContain("Off" + p, client.Html);
            Assert.DoesNotContain("Denied" + p, client.Html);
        }

        [Fact]
        public void Sign_out_logs_expires_the_cookies_and_goes_to_the_old_system()
        {
            var client = SignedIn(UserName);
            client.Get("NotAuthorized.aspx");
            Assert.Contains("ไม่มีสิทธิ์ใช้งานหน้านี้", client.Html);
            // Posts the menu's logout button with no other fields.
            client.Post("ctl00$ucMainMenu$btnLogout");
            // Sign-out redirects to the site URL followed by Compulsory/, fills the log row's
            // logout time and removes the login cookie.
            Assert.Equal(SiteClient.Url + "Compulsory/", client.Location);
            Assert.Equal(1L, Scalar("select count(*) from l_login where F_UserName = '{0}' and F_Logout is not null", UserName));
            Assert.Null(client.Cookies.GetCookies(SiteClient.Url)["PRB_Web_Login"]);
            client.Get("Default.aspx");
            // Without the cookies the home page redirects again.
            Assert.Equal(HttpStatusCode.Redirect, client.Response.StatusCode);
        }
    }
}
