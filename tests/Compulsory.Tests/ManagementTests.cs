/*
 * Tests the business layer directly against the fresh database that Database makes for each test.
 * CompulsoryManager covers damaged policies, sticker hand-outs, free-sticker counts and agency
 * credit; the Web2013 entity model covers menu items; SecurityManager covers user-name checks.
 * Each test seeds rows with the Add helpers or raw SQL, calls the manager inside a using block,
 * then reads the resulting rows back with Scalar. The User objects are built in memory only;
 * b_login_web holds just the logins a test adds.
 */
using System;
using System.Linq;
using Compulsory.Management.Business;
using Compulsory.Management.Enums;
using Compulsory.Management.Security;
using Xunit;

namespace Compulsory.Tests
{
    public class ManagementTests : Database
    {
        /// <summary>
        /// Both users share agent id AG01; Agent has type A and SubAgent type K, which decides
        /// below whether a credit is given.
        /// </summary>
        private static readonly User Agent = new User("AG01", "agent1", null, "A");
        private static readonly User SubAgent = new User("AG01", "sub1", null, "K");

        [Fact]
        public void SaveDamagePolicy_gives_each_message_and_records_the_damage()
        {
            AddSticker("P001", "AG01", "sub1", "1");
            AddSticker("P002", "AG01", "sub1", "1");
            AddSticker("P003", "AG01", "sub1", "1");
            AddPolicy("P002", "1", 1);
            AddPolicy("P003", "1", 0);
            using (var cm = new CompulsoryManager())
            {
                // The four calls cover each branch. P999 has no sticker. P001 has a sticker but no
                // c_pol_web row. P002's policy has status 1. Only P003, with status 0, is
                // recorded.
                Assert.Equal("เลขกรมธรรม์ไม่ถูกต้อง", cm.SaveDamagePolicy(SubAgent, "P999", "torn"));
                Assert.Equal("กรมธรรม์นี้ยังไม่ถูกบันทึก", cm.SaveDamagePolicy(SubAgent, "P001", "torn"));
                Assert.Equal("สถานะกรมธรรม์ไม่ถูกต้อง ไม่สามารถบันทึกได้", cm.SaveDamagePolicy(SubAgent, "P002", "torn"));
                Assert.Equal("บันทึกกรมธรรม์ชำรุดเรียบร้อย", cm.SaveDamagePolicy(SubAgent, "P003", "torn"));
            }
            Assert.Equal("AG01|sub1|torn", Scalar("select i_ag || '|' || i_ag_sub || '|' || c_remark from c_stick_damage where e_pol_no = 'P003'"));
            // The sticker status was inserted as text and the policy status as a number, so each
            // is compared in its own form; both end at 4.
            Assert.Equal("4", Scalar("select f_status from c_stick_web where e_pol_no = 'P003'").ToString());
            Assert.Equal(4, Convert.ToInt32(Scalar("select f_status from c_pol_web where e_pol_no = 'P003'")));
            // A single damage row shows the three refused calls wrote nothing.
            Assert.Equal(1L, Scalar("select count(*) from c_stick_damage"));
        }

        [Theory]
        [InlineData("1", 1630)]
        [InlineData("2", 1573)]
        public void ConfirmDamagePolicy_gives_the_credit_back_once(string sType, decimal remain)
        {
            AddCredit("AG01", 1000);
            AddPolicy("P001", sType, 4);
            Exec("insert into c_stick_damage (e_pol_no, i_ag, i_ag_sub, c_remark) values ('P001', 'AG01', 'sub1', 'torn')");
            using (var cm = new CompulsoryManager())
            {
                Assert.Equal("เลขกรมธรรม์ไม่ถูกต้อง", cm.ConfirmDamagePolicy(Agent, "P999"));
                Assert.Equal("Confirm กรมธรรม์ เรียบร้อย", cm.ConfirmDamagePolicy(Agent, "P001"));
                Assert.Equal("กรมธรรม์นี้ถูก confirm ไปแล้ว", cm.ConfirmDamagePolicy(Agent, "P001"));
            }
            Assert.Equal(remain, Convert.ToDecimal(Scalar("select m_cash_remain from b_agency_credit")));
            // The damage row is marked Y with the confirming user's name.
            Assert.Equal("Y|agent1", Scalar("select f_confirm || '|' || i_confirm from c_stick_damage"));
        }

        [Fact]
        public void SaveDistribute_hands_the_first_free_stickers_to_the_sub_agent()
        {
            AddLogin("AG01", "agent1", "A");
            AddLogin("AG01", "sub1", "K");
            AddLogin("AG02", "other", "K");
            // P003 is inserted before P001 and P002 to show the pick does not follow insertion
            // order. P000 has status 4 and P004 is vehicle type 2, so neither can be handed out.
            AddSticker("P003", "AG01", null, "1");
            AddSticker("P001", "AG01", null, "1");
            AddSticker("P002", "AG01", null, "1");
            AddSticker("P000", "AG01", null, "1", "4");
            AddSticker("P004", "AG01", null, "2");
            using (var cm = new CompulsoryManager())
            {
                var agency = cm.GetAgency("AG01");
                // The agent's own login is listed with its sub-agents, while AG02's user is not.
                Assert.Equal(new[] { "agent1", "sub1" }, agency.GetSubAgents().Select(i => i.UserName).OrderBy(i => i));
                var saved = agency.SaveDistribute("sub1", EVehicleType.Motorcycle, 2);

                var today = DateTime.Today;
                var count = Scalar("select n_last_no from e_run_no_stat where c_table = 'c_stick_distribute' and s_year = {0} and s_month = {1}", today.Year, today.Month);
                // The id is today's yyyyMM followed by the month's running number from
                // e_run_no_stat, padded to five digits; running number 1 gives yyyyMM then 00001.
                Assert.Equal(string.Format("{0:yyyyMM}{1:00000}", today, count), saved.DistributeId);
                // Asking for two gives P001 and P002, the lowest numbers, not the first inserted.
                Assert.Equal("P001-P002 sub1 2 1", string.Format("{0}-{1} {2} {3} {4}", saved.BeginPolicyNo, saved.EndpolicyNo, saved.SubAgentUserName, saved.PolicyCount, saved.VehicleType));
                Assert.Equal(saved.DistributeId, Scalar("select group_concat(distinct e_distribute_no) from c_stick_web where i_ag_sub = 'sub1'"));

                Assert.Equal(new[] { "P001", "P002" }, agency.GetStickerDistribute(saved.DistributeId).Select(i => i.PolicyNo));
                Assert.Equal("sub1", agency.GetDistributionById(saved.DistributeId, "AG01").SubAgentUserName);
                // A distribution looked up under another agent id gives null, as does an unknown
                // id for the sticker list.
                Assert.Null(agency.GetDistributionById(saved.DistributeId, "AG02"));
                Assert.Null(agency.GetStickerDistribute("000"));
                Assert.Equal(saved.DistributeId, agency.GetDistributions().Single().DistributeId);

                var next = agency.SaveDistribute("sub1", EVehicleType.Motorcycle, 5);
                Assert.Equal(Convert.ToInt64(saved.DistributeId) + 1, Convert.ToInt64(next.DistributeId));
                // Asking for 5 with only P003 left still saves a hand-out of 1. With nothing left,
                // the next call gives null. The second id is the first plus one.
                Assert.Equal("P003-P003 1", next.BeginPolicyNo + "-" + next.EndpolicyNo + " " + next.PolicyCount);
                Assert.Null(agency.SaveDistribute("sub1", EVehicleType.Motorcycle, 1));
            }
        }

        [Fact]
        public void Hand_outs_saved_at_once_take_their_own_numbers_and_stickers()
        {
            // Eight tasks meet at the barrier so their saves start together, each for a different
            // sub-agent. LongRunning gives each task its own thread, so all eight can reach
            // SignalAndWait even when the thread pool has fewer free threads.
            const int n = 8;
            for (var i = 0; i < n; i++)
                AddSticker("P00" + i, "AG01", null, "1");
            var ready = new System.Threading.Barrier(n);
            System.Threading.Tasks.Task.WaitAll(Enumerable.Range(0, n).Select(i => System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                ready.SignalAndWait();
                using (var cm = new CompulsoryManager())
                    cm.GetAgency("AG01").SaveDistribute("sub" + i, EVehicleType.Motorcycle, 1);
            }, System.Threading.Tasks.TaskCreationOptions.LongRunning)).ToArray());
            // Eight distinct numbers, and eight distinct sub-agent and number pairs on the
            // stickers, show that no two saves shared a running number or a sticker.
            Assert.Equal((long)n, Scalar("select count(distinct e_distribute_no) from c_stick_distribute"));
            Assert.Equal((long)n, Scalar("select count(distinct i_ag_sub || e_distribute_no) from c_stick_web"));
        }

        [Fact]
        public void Free_stickers_are_counted_and_listed_by_vehicle_type_and_status()
        {
            // P001 and P002 are free type-1 stickers, one with a null sub-agent and one with a
            // single space. P003 is handed out, P004 has status 4, P005 is type 2, and P006
            // belongs to AG02.
            AddSticker("P001", "AG01", null, "1");
            AddSticker("P002", "AG01", " ", "1");
            AddSticker("P003", "AG01", "sub1", "1");
            AddSticker("P004", "AG01", null, "1", "4");
            AddSticker("P005", "AG01", null, "2");
            AddSticker("P006", "AG02", null, "1");
            using (var cm = new CompulsoryManager())
            {
                var agency = cm.GetAgency("AG01");
                Assert.Equal(2, agency.GetStickersCount(EVehicleType.Motorcycle));
                Assert.Equal(1, agency.GetStickersCount(EVehicleType.Other));
                // GetStickersCount counted P002, whose sub-agent is a space, but GetSticker lists
                // only P001.
                Assert.Equal("P001", agency.GetSticker(EVehicleType.Motorcycle).Single().PolicyNo);
                Assert.Equal(EVehicleType.Other, agency.GetSticker(EVehicleType.Other).Single().EVehicleType);
            }
        }

        [Fact]
        public void GetAgencyCredit_only_for_an_agent_with_a_credit_row()
        {
            AddCredit("AG01", 1234.5M);
            using (var cm = new CompulsoryManager())
            {
                var credit = cm.GetAgencyCredit(Agent);
                Assert.Equal("5000 1234.5", credit.CreditAmount + " " + credit.CreditRemain);
                // Type M also gets the credit row; type K gets null even under the same agent, and
                // an agent without a b_agency_credit row gets null.
                Assert.NotNull(cm.GetAgencyCredit(new User("AG01", "main1", null, "M")));
                Assert.Null(cm.GetAgencyCredit(SubAgent));
                Assert.Null(cm.GetAgencyCredit(new User("AG02", "agent2", null, "A")));
            }
        }

        [Fact]
        public void Web2013_menu_items_lead_to_their_sub_items_and_user_types()
        {
            // MC13 is a root group and MC1301 its child. Type A is linked to both, type K only to
            // the child.
            Exec("insert into MenuItems (Id, PageCode, Title, ParentMenuItemId, Enable) values (1, 'MC13', 'Group', null, 1), (2, 'MC1301', 'Item', 1, 1)");
            Exec("insert into UserTypes (TypeCode, MenuItemId) values ('A', 1), ('A', 2), ('K', 2)");
            using (var db = new Compulsory.Web2013Data.Web2013Entities())
            {
                // The navigation properties are walked both ways: from a user type to its root
                // item, down to the child and its user types, and from the child up to its parent.
                var root = db.UserTypes.Where(i => i.TypeCode == "A").Select(i => i.MenuItem).Single(i => i.ParentMenuItemId == null);
                Assert.Equal("MC1301", root.MenuItems.Single().PageCode);
                Assert.Equal(new[] { "A", "K" }, root.MenuItems.Single().UserTypes.Select(i => i.TypeCode).OrderBy(i => i));
                Assert.Equal("MC13", db.MenuItems.Find(2).ParentMenuItem.PageCode);
            }
        }

        [Fact]
        public void CheckAlreadyUserName()
        {
            AddLogin("AG01", "agent1", "A");
            using (var sm = new SecurityManager())
            {
                Assert.True(sm.CheckAlreadyUserName("agent1"));
                Assert.False(sm.CheckAlreadyUserName("nobody"));
            }
        }
    }
}
