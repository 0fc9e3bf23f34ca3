/*
 * Drives the hand-out, damage-recording and damage-confirming pages over HTTP, as the agent and
 * sub-agent that SiteTest adds to the site's shared database. Form posts name controls by their
 * ASP.NET unique ids under prefix C. Post carries only the last page's hidden fields, so each post
 * resends the sub-agent, vehicle type and count. Results are read from the page's alert script and
 * HTML, and database effects are checked with Scalar.
 */
using System;
using System.Net;
using Xunit;

namespace Compulsory.Tests
{
    /// <summary>Hand-out of stickers, its report, and damaged policies, over HTTP.</summary>
    public class PageTests : SiteTest
    {
        private const string C = "ctl00$cphContent$";

        private SiteClient OpenDistribution()
        {
            // Three free type-1 stickers are named after the agent id with -1 to -3, so they are
            // unique in the shared database.
            for (var i = 1; i <= 3; i++)
                AddSticker(AgentId + "-" + i, AgentId, null, "1");
            var client = SignedIn(UserName);
            // Opening the page first gives the following Post the view state it sends back.
            client.Get("Distribution.aspx");
            return client;
        }

        private void Check(SiteClient client, string count)
        {
            client.Post(C + "btnCheck", C + "ddlSubAgent", SubName, C + "ddlVehicleType", "1", C + "txtPolDist", count);
        }

        [Fact]
        public void Check_lists_free_stickers_or_says_there_are_not_enough()
        {
            // the agent's menu, as a real sign-in has: with it, paging posts a view state larger than nginx keeps in memory
            Exec("insert into T_Menu (F_Menu_ID, F_Menu_Name, F_Menu_Group, F_Menu_Status, F_PageName, F_RecDateTime, F_RecStatus) values " +
                "('{0}G', 'พ.ร.บ.', null, '13', null, '2026-01-01', '1'), ('{0}1', 'ตัดจ่ายกรมธรรม์', '{0}G', '13', 'Distribution.aspx', '2026-01-01', '1'), " +
                "('{0}2', 'บันทึกกรมธรรม์ชำรุด', '{0}G', '13', 'SaveDamage.aspx', '2026-01-01', '1'), ('{0}3', 'Confirm กรมธรรม์ชำรุด', '{0}G', '13', 'ConfirmDamage.aspx', '2026-01-01', '1')", AgentId);
            // Grants the signed-in user every menu row whose id starts with the agent id, which is
            // the four just inserted.
            Exec("insert into T_AuthorizeUser (F_AgentID, F_UserName, F_Menu_ID, F_Auth_Status, F_RecDateTime, F_RecStatus) " +
                "select '{0}', '{1}', F_Menu_ID, '1', '2026-01-01', '1' from T_Menu where F_Menu_ID like '{0}%'", AgentId, UserName);
            var client = OpenDistribution();
            // Four are asked for but three are free, so the page alerts and shows no save button.
            Check(client, "4");
            Assert.Equal("กรมธรรม์ไม่พอจ่าย", client.Alert);
            Assert.DoesNotContain("btnSave", client.Html);

            // With two asked for, only -1 and -2 are listed and saving becomes possible.
            Check(client, "2");
            Assert.Null(client.Alert);
            Assert.Contains("<td>" + AgentId + "-2</td>", client.Html);
            Assert.DoesNotContain(AgentId + "-3", client.Html);
            Assert.Contains("btnSave", client.Html);

            for (var i = 4; i <= 25; i++)
                AddSticker(AgentId + "-" + i, AgentId, null, "1");
            // With 25 free, the grid shows 20 rows on its first page: -20 is there, -21 is not.
            Check(client, "25");
            Assert.Contains("<td>" + AgentId + "-20</td>", client.Html);
            Assert.DoesNotContain("<td>" + AgentId + "-21</td>", client.Html);
            // "Page$2" as the event argument on gvStickers is the GridView's paging post-back. An
            // OK status shows the large view state was accepted.
            client.Post(C + "gvStickers", "__EVENTARGUMENT", "Page$2", C + "ddlSubAgent", SubName, C + "ddlVehicleType", "1", C + "txtPolDist", "25");
            Assert.Equal(HttpStatusCode.OK, client.Response.StatusCode);
            Assert.DoesNotContain("<td>" + AgentId + "-20</td>", client.Html);
            for (var i = 21; i <= 25; i++)
                Assert.Contains("<td>" + AgentId + "-" + i + "</td>", client.Html);
        }

        [Fact]
        public void Save_hands_out_then_search_and_print_find_the_hand_out()
        {
            var client = OpenDistribution();
            Check(client, "2");
            client.Post(C + "btnSave", C + "ddlSubAgent", SubName, C + "ddlVehicleType", "1", C + "txtPolDist", "2");
            Assert.Equal("Saved Successfully", client.Alert);
            // The hand-out's number is read from the database and must then appear as a value in
            // the page.
            var number = (string)Scalar("select e_distribute_no from c_stick_distribute where i_ag = '{0}'", AgentId);
            Assert.Contains("value=\"" + number + "\"", client.Html);
            Assert.Equal(2L, Scalar("select count(*) from c_stick_web where i_ag_sub = '{0}' and e_distribute_no = '{1}'", SubName, number));

            // A new client starts from an empty form, so the selections checked below come from
            // the search alone.
            client = SignedIn(UserName);
            client.Get("Distribution.aspx");
            client.Post(C + "btnSearch", C + "txtDistNo", number);
            Assert.Contains("<option selected=\"selected\" value=\"" + SubName + "\">", client.Html);
            Assert.Contains("<option selected=\"selected\" value=\"1\">", client.Html);
            // Matches the input whether its value attribute comes before or after its id.
            Assert.Matches("<input [^>]*(value=\"2\"[^>]*txtPolDist|txtPolDist[^>]*value=\"2\")", client.Html);
            Assert.Contains("<td>" + AgentId + "-1</td>", client.Html);

            client.Post(C + "btnPrint", C + "txtDistNo", number);
            Assert.Contains("window.open('ReportViewers/DistributionReportViewer.aspx?id=" + number + "'", client.Html);
            client.Get("ReportViewers/DistributionReportViewer.aspx?id=" + number);
            // The viewer page lists DistributeId among the report parameters, then the
            // c_stick_distribute rows.
            Assert.Contains("<tr><th>DistributeId</th><td>" + number + "</td></tr>", client.Html);
            Assert.Contains("<table class=\"c_stick_distribute\">", client.Html);
            // These cell pairs follow the column order of c_stick_distribute: begin and end policy
            // numbers side by side, then the agent id.
            Assert.Contains("<td>" + AgentId + "-1</td><td>" + AgentId + "-2</td>", client.Html);
            Assert.Contains("<td>" + AgentId + "-2</td><td>" + AgentId + "</td>", client.Html);

            client = SignedIn(UserName);
            client.Get("Distribution.aspx");
            // An unknown number gives the same alert for search and for print.
            client.Post(C + "btnSearch", C + "txtDistNo", "000");
            Assert.Equal("ไม่พบข้อมูลการตัดจ่าย!!!", client.Alert);
            client.Post(C + "btnPrint", C + "txtDistNo", "000");
            Assert.Equal("ไม่พบข้อมูลการตัดจ่าย!!!", client.Alert);
        }

        [Fact]
        public void Sub_agent_records_a_damaged_policy_outside_the_closed_hours()
        {
            var policyNo = AgentId + "-D";
            AddSticker(policyNo, AgentId, SubName, "1");
            AddPolicy(policyNo, "1", 0);
            var client = SignedIn(SubName);
            client.Get("SaveDamage.aspx");
            // Hour 16 through 20 counts as closed, so 20:59 is still closed and 21:00 is open.
            var closed = DateTime.Now.Hour >= 16 && DateTime.Now.Hour <= 20;
            client.Post(C + "lbtnSave", C + "txtPolicyNo", policyNo, C + "txtRemark", "");
            // When closed, the empty remark gets the closed-hours alert rather than the
            // missing-data one, so the hours check comes first.
            Assert.Equal(closed ? "ไม่สามารถบันทึกกรมธรรม์ชำรุดตั้งแต่ 16.00-20.00 น." : "กรุณาใส่ข้อมูล", client.Alert);
            // Post sends the hidden fields of the last response, so the page is fetched again
            // before the second save.
            client.Get("SaveDamage.aspx");
            client.Post(C + "lbtnSave", C + "txtPolicyNo", policyNo, C + "txtRemark", "torn");
            if (closed)
            {
                Assert.Equal("ไม่สามารถบันทึกกรมธรรม์ชำรุดตั้งแต่ 16.00-20.00 น.", client.Alert);
                Assert.Equal(0L, Scalar("select count(*) from c_stick_damage where e_pol_no = '{0}'", policyNo));
                return;
            }
            Assert.Equal("บันทึกกรมธรรม์ชำรุดเรียบร้อย", client.Alert);
            Assert.Equal(SubName + "|torn", Scalar("select i_ag_sub || '|' || c_remark from c_stick_damage where e_pol_no = '{0}'", policyNo));
            // A recorded damage sets the sticker's status to 4.
            Assert.Equal("4", Scalar("select f_status from c_stick_web where e_pol_no = '{0}'", policyNo).ToString());
        }

        [Fact]
        public void Agent_confirms_a_damaged_policy_once_and_gets_the_credit_back()
        {
            var policyNo = AgentId + "-D";
            AddPolicy(policyNo, "1", 4);
            Exec("insert into c_stick_damage (e_pol_no, i_ag, i_ag_sub, c_remark) values ('{0}', '{1}', '{2}', 'torn')", policyNo, AgentId, SubName);
            var client = SignedIn(UserName);
            client.Get("ConfirmDamage.aspx");
            client.Post(C + "lbtnConfirm", C + "txtPolicyNo", policyNo);
            Assert.Equal("Confirm กรมธรรม์ เรียบร้อย", client.Alert);
            // SiteTest's credit of 1000 plus the 630 given back for vehicle type 1 gives 1630.
            Assert.Equal(1630M, Convert.ToDecimal(Scalar("select m_cash_remain from b_agency_credit where c_agency = '{0}'", AgentId)));
            client.Post(C + "lbtnConfirm", C + "txtPolicyNo", policyNo);
            Assert.Equal("กรมธรรม์นี้ถูก confirm ไปแล้ว", client.Alert);
        }
    }
}
