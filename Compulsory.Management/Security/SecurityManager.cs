/*
 * Handles sign-in against the b_login_web table, sign-in from cookies, sign-out and the mapping
 * between user-type codes and EUserType. Login finds the row by user name, compares an encrypted
 * name-and-password value with the stored password, logs the session and writes cookies.
 * GetCookiesUser later reads those cookies back to find the same row. Logout looks up log rows by
 * the cookie values, so it must stamp the logout time before it clears the cookies. The User class
 * calls the two internal code-mapping methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Compulsory.CoreData;
using Compulsory.Management.Common;
using Compulsory.Management.Enums;

namespace Compulsory.Management.Security
{
    /// <summary>
    /// 系統安全性功能
    /// </summary>
    public class SecurityManager : CompulsoryManagerBase
    {
        #region Public Methods

        /// <summary>
        /// 登入系統
        /// </summary>
        /// <param name="userName">使用者名稱</param>
        /// <param name="password">密碼</param>
        /// <param name="page">網頁</param>
        /// <param name="eLoginStatus">登入狀態</param>
        /// <returns></returns>
        public User Login(string userName, string password, WebPageBase page, out ELoginStatus eLoginStatus)
        {
            b_login_web bLoginWeb;
            try
            {
                // Only the stored name is trimmed, so a userName with surrounding spaces finds no
                // row; more than one match makes SingleOrDefault throw.
                bLoginWeb =
                    Entities.b_login_web.SingleOrDefault(i => i.F_UserName.Trim() == userName);
            }
            catch (Exception)
            {
                // Any lookup failure, including duplicate user names, ends as Error with no user.
                eLoginStatus = ELoginStatus.Error;
                return null;
            }

            if (bLoginWeb == null)
            {
                eLoginStatus = ELoginStatus.NoUser;
                return null;
            }

            //加密
            var truePassword = Cryptogram.EncryptUserNameAndPassword(userName, password);
            // The encrypted value is compared with F_Password exactly as stored, without trimming.
            var isRight = truePassword == bLoginWeb.F_Password;
            if (isRight)
            {
                //登入系統
                eLoginStatus = ELoginStatus.LoggedIn;

                //保存使用者登出、登入紀錄
                SaveLoginLog(bLoginWeb, page.Session.SessionID);

                //保存使用者訊息至Cookies裡面
                var cookiesContainer = new UserCookiesContainer(page);
                // These three values are what GetCookiesUser later matches against the table.
                cookiesContainer.Save(bLoginWeb.F_AgentID, bLoginWeb.F_UserName, bLoginWeb.F_UserType);

                return ConvertBLoginWebToUser(bLoginWeb);
            }
            else
            {
                eLoginStatus = ELoginStatus.IncorrectPassword;
                return null;
            }
        }

        /// <summary>
        /// 利用Cookies登入系統
        /// </summary>
        /// <param name="page">網頁</param>
        /// <returns></returns>
        public User GetCookiesUser(WebPageBase page)
        {
            try
            {
                var userCookiesContainer = new UserCookiesContainer(page);
                // All three cookie values must match the trimmed columns, so a user whose type
                // changed since the cookie was written is not found.
                var bLoginWeb =
                    Entities.b_login_web.SingleOrDefault(
                        i =>
                            i.F_AgentID.Trim() == userCookiesContainer.AgentId && i.F_UserName.Trim() == userCookiesContainer.Username &&
                            i.F_UserType.Trim() == userCookiesContainer.UserType);
                if (bLoginWeb == null)
                {
                    // Cookies that no longer match a row are removed so later requests stop
                    // retrying them.
                    ClearCookies(page);
                    return null;
                }
                return ConvertBLoginWebToUser(bLoginWeb);
            }
            catch (Exception)
            {
                // Failures here return null but leave the cookies in place.
                return null;
            }
        }

        /// <summary>
        /// 登出系統
        /// </summary>
        /// <param name="page">網頁</param>
        public void Logout(SecuredWebPageBase page)
        {
            //清除使用者Session
            page.SessionUser = null;
            //保存使用者登出、登入紀錄
            SaveLogoutLog(page);
            //清除使用者Cookies
            ClearCookies(page);
        }

        private static void ClearCookies(WebPageBase page)
        {
            var cookiesContainer = new UserCookiesContainer(page);
            cookiesContainer.ClearUserCookies();
        }

        /// <summary>
        /// 檢查使用者帳號是否已註冊
        /// </summary>
        /// <param name="userName">使用者帳號</param>
        /// <returns></returns>
        public bool CheckAlreadyUserName(string userName)
        {
            // Matches on the trimmed stored name, as Login does.
            return Entities.b_login_web.Any(i => i.F_UserName.Trim() == userName);
        }

        #endregion

        #region Non-Public Methods

        /// <summary>
        /// Codes are what F_UserType holds; Undefined maps to the empty string, so an empty code
        /// reads back as Undefined.
        /// </summary>
        private static readonly IDictionary<EUserType, string> UserTypes = new Dictionary<EUserType, string>
        {
            {EUserType.Admin, "A"},
            {EUserType.Main, "M"},
            {EUserType.Sub, "K"},
            {EUserType.Undefined, ""}
        };

        private void SaveLoginLog(b_login_web login, string sessionId)
        {
            // F_Logout is left unset here and filled in later by SaveLogoutLog.
            var log = new l_login
            {
                F_SessionID = sessionId,
                F_AgentID = login.F_AgentID,
                F_UserName = login.F_UserName,
                F_Login = DateTime.Now
            };
            Entities.l_login.Add(log);
            Entities.SaveChanges();
        }

        private void SaveLogoutLog(WebPageBase page)
        {
            var userCookiesContainer = new UserCookiesContainer(page);
            // Rows are matched by the cookie agent id, user name and session id, so this only
            // works while the cookies still exist.
            var logs =
                Entities.l_login.Where(
                    i =>
                        i.F_AgentID == userCookiesContainer.AgentId && i.F_UserName == userCookiesContainer.Username &&
                        i.F_SessionID == userCookiesContainer.SessionId)
                    .ToList();
            // Every matching row gets the same time; SaveChanges still runs when no row matched.
            logs.ForEach(i => i.F_Logout = DateTime.Now);
            Entities.SaveChanges();
        }

        private static User ConvertBLoginWebToUser(b_login_web bLoginWeb)
        {
            var agentId = bLoginWeb.F_AgentID.Trim();
            var userName = bLoginWeb.F_UserName.Trim();
            var userType = bLoginWeb.F_UserType.Trim();
            var email = bLoginWeb.F_Email;

            // Email is passed untrimmed; the constructor trims agent id and user name again.
            return new User(agentId, userName, email, userType);
        }

        internal static string GetUserTypeCodeFromEnum(EUserType eUserType)
        {
            // Single throws for an enum value that is not one of the four keys.
            return UserTypes.Single(i => i.Key == eUserType).Value;
        }

        internal static EUserType GetUserTypeFormCode(string userTypeCode)
        {
            userTypeCode = userTypeCode.Trim();
            // For example " M " trims to "M" and gives Main, while "X" matches no value and gives
            // Undefined; a null code throws at Trim.
            return UserTypes.All(i => i.Value != userTypeCode) ? EUserType.Undefined : UserTypes.Single(i => i.Value == userTypeCode).Key;
        }

        #endregion
    }
}
