using Compulsory.CoreData;
using Compulsory.Management.Enums;

namespace Compulsory.Management.Security
{
    /// <summary>
    /// 系統使用者物件
    /// </summary>
    public class User
    {
        /// <summary>
        /// 取得或設定 代理商帳號
        /// </summary>
        public string AgentId { get; set; }

        /// <summary>
        /// 取得或設定 使用者名稱
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 取得或設定 使用者型別
        /// </summary>
        public EUserType EUserType { get; set; }

        /// <summary>
        /// 取得 使用者型別 Code
        /// </summary>
        public string UserType
        {
            // Computed from EUserType on each read. If EUserType is set to a value absent from the
            // code table, this getter throws.
            get
            {
                return SecurityManager.GetUserTypeCodeFromEnum(EUserType);
            }
        }

        /// <summary>
        /// 取得或設定 使用者電子信箱
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// 預設建構子
        /// </summary>
        /// <param name="agentId">代理商帳號</param>
        /// <param name="userName">使用者名稱</param>
        /// <param name="email">使用者電子郵件</param>
        /// <param name="userType">使用者型別</param>
        public User(string agentId, string userName, string email, string userType)
        {
            // agentId and userName must not be null, since both are trimmed. Email is kept as
            // given.
            AgentId = agentId.Trim();
            UserName = userName.Trim();
            Email = email;
            // An unrecognised code becomes Undefined instead of throwing.
            EUserType = SecurityManager.GetUserTypeFormCode(userType);
        }

        /// <summary>
        /// 預設建構子
        /// </summary>
        /// <param name="bLoginWeb">內部系統 Entity Framework 匯入的使用者物件</param>
        public User(b_login_web bLoginWeb)
        {
            // Same field mapping as ConvertBLoginWebToUser. The columns may carry padding, so they
            // are trimmed.
            AgentId = bLoginWeb.F_AgentID.Trim();
            UserName = bLoginWeb.F_UserName.Trim();
            Email = bLoginWeb.F_Email;
            EUserType = SecurityManager.GetUserTypeFormCode(bLoginWeb.F_UserType);
        }

        /// <summary>
        /// 預設建構子
        /// </summary>
        /// <param name="agentId">代理商帳號</param>
        /// <param name="userName">使用者名稱</param>
        /// <param name="email">使用者電子郵件</param>
        /// <param name="eUserType">使用者型別</param>
        public User(string agentId, string userName, string email, EUserType eUserType)
        {
            // Unlike the string overload, any EUserType is accepted here, including Undefined.
            AgentId = agentId.Trim();
            UserName = userName.Trim();
            Email = email;
            EUserType = eUserType;
        }

        /// <summary>
        /// 取得或設定 保有使用者總會
        /// </summary>
        public bool KeepAlive { get; set; }

    }
}
