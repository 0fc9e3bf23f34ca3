using Compulsory.Management.Security;
using Xunit;

namespace Compulsory.Tests
{
    public class ManagementTests : Database
    {
        [Fact]
        public void CheckAlreadyUserName()
        {
            Exec("insert into b_login_web (F_AgentID, F_UserName, F_UserType, F_RecDateTime) values ('AG01', 'agent1', 'A', '2026-01-01')");
            using (var sm = new SecurityManager())
            {
                Assert.True(sm.CheckAlreadyUserName("agent1"));
                Assert.False(sm.CheckAlreadyUserName("nobody"));
            }
        }
    }
}
