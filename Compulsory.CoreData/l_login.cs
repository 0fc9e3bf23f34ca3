/*
 * A plain entity with an int F_RecNo, session, agent and user strings, and a required F_Login
 * time. F_Logout is nullable and may stay null.
 */
namespace Compulsory.CoreData
{
    using System;
    
    public class l_login
    {
        public int F_RecNo { get; set; }
        public string F_SessionID { get; set; }
        public string F_AgentID { get; set; }
        public string F_UserName { get; set; }
        public System.DateTime F_Login { get; set; }
        public Nullable<System.DateTime> F_Logout { get; set; }
    }
}
