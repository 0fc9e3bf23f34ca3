/*
 * A plain entity read through Entities.T_AuthorizeUser; every column is a string except
 * F_RecDateTime, a non-nullable DateTime that defaults to DateTime.MinValue.
 */
namespace Compulsory.CoreData
{
    using System;
    
    public class T_AuthorizeUser
    {
        public string F_AgentID { get; set; }
        public string F_UserName { get; set; }
        public string F_Menu_ID { get; set; }
        public string F_Auth_Status { get; set; }
        public string F_RecUserID { get; set; }
        public string F_RecClient { get; set; }
        public System.DateTime F_RecDateTime { get; set; }
        public string F_RecStatus { get; set; }
    }
}
