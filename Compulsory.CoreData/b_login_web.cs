/*
 * Holds one web login as settable properties: agent ID, user name, password, user type and email,
 * plus record user, client, status and time.
 */
using System;

namespace Compulsory.CoreData {
  public class b_login_web{
    public string F_AgentID { get; set; }
    public string F_UserName { get; set; }
    public string F_Password { get; set; }
    public string F_UserType { get; set; }
    public string F_Email { get; set; }
    public string F_RecUserID { get; set; }
    public string F_RecClient { get; set; }
    public DateTime F_RecDateTime { get; set; }
    public string F_RecStatus { get; set; }
  }
}
