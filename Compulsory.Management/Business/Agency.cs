/*
 * Loads one agent's details and sticker stock through the Entities context of a shared
 * CompulsoryManager. Both constructors fill name, address and telephone from b_agency_web, and the
 * one taking a User also loads AgencyCredit. The query methods filter c_stick_web,
 * c_stick_distribute and b_login_web by AgentId. SaveDistribute assigns the first unassigned
 * stickers, in e_pol_no order, to a sub-agent and records a c_stick_distribute row, using its own
 * manager and a serializable transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Compulsory.CoreData;
using Compulsory.Management.Enums;
using Compulsory.Management.Models;
using Compulsory.Management.Security;

namespace Compulsory.Management.Business
{
    public class Agency
    {  
        private readonly CompulsoryManager _compulsoryManager;

        public String AgentId { get; private set; }
        public String Initial{ get; private set; }
        public String Fistname{ get; private set; }
        public String Lastname{ get; private set; }
        /// <summary>
        /// Initial and Fistname are joined with no space between them, so "Mr.", "Ann", "Lee" gives
        /// "Mr.Ann Lee". Null parts format as empty, and Trim removes the spaces they leave at the
        /// ends.
        /// </summary>
        public String FullName => string.Format("{0}{1} {2}", Initial, Fistname, Lastname).Trim();
        public String Address1{ get; private set; }
        public String Address2{ get; private set; }
        public String FullAddress => string.Format("{0} {1}", Address1, Address2).Trim();
        public String Telephone { get; private set; }

        public AgencyCredit AgencyCredit { get; private set; }

        /// <summary>
        /// AgencyCredit stays null with this constructor; only the User overload loads it.
        /// </summary>
        public Agency(CompulsoryManager compulsoryManager,String agentId)
        {
            _compulsoryManager = compulsoryManager;
            AgentId = agentId;
            SetAgentWebData(AgentId);
        }

        public Agency(CompulsoryManager compulsoryManager, User loginUser)
        {
            _compulsoryManager = compulsoryManager;
            AgentId = loginUser.AgentId;
            AgencyCredit = _compulsoryManager.GetAgencyCredit(loginUser);
            SetAgentWebData(AgentId);
        }

        /// <summary>
        /// SingleOrDefault throws if more than one row has this agent id. If no row matches, the
        /// method returns early and every detail property keeps its previous value, which is null
        /// on construction.
        /// </summary>
        public void SetAgentWebData(string agentId)
        {
            var i = _compulsoryManager.Entities.b_agency_web.SingleOrDefault(a => a.i_ag == agentId);
            if (i == null) return;
            Initial = i.c_initial;
            Fistname = i.c_ag_name;
            Lastname = i.c_ag_lastname;
            Address1 = i.c_add1;
            Address2 = i.c_add2;
            Telephone = i.c_tel;
        }

        public IEnumerable<Distribution> GetDistributions()
        {
            return (from i in _compulsoryManager.Entities.c_stick_distribute
                   where i.i_ag == AgentId
                   select i).AsEnumerable()
                   .Select(i => new Distribution(i));
        }

        public Distribution GetDistributionById(String distributeId,String agentId)
        {
            // Only distributeId is trimmed before the comparison; agentId must match the stored
            // value exactly.
            var i = _compulsoryManager.Entities.c_stick_distribute.SingleOrDefault(a => a.e_distribute_no==distributeId.Trim() && a.i_ag==agentId);
            return i == null ? null : new Distribution(i);
        }

        public IEnumerable<User> GetSubAgents()
        {
            return (from i in _compulsoryManager.Entities.b_login_web
                where i.F_AgentID == AgentId
                select i).AsEnumerable()
                .Select(i => new User(i.F_AgentID, i.F_UserName, i.F_Email, i.F_UserType));
        }

        public int GetStickersCount( EVehicleType eVehicleType )
        {
            var vehicleType = CompulsoryManager.GetVehicleTypeCodeFromEnum(eVehicleType);
            // A sticker counts as unassigned here when i_ag_sub is null or blank, and only rows
            // with f_status "1" are counted.
            return _compulsoryManager.Entities.c_stick_web
                    .Count(i => i.i_ag == AgentId
                                && (i.i_ag_sub == null || i.i_ag_sub.Trim() == "")
                                && i.s_type == vehicleType
                                && i.f_status == "1");
        } 

        public IEnumerable<Sticker> GetSticker(EVehicleType eVehicleType)
        {
            var vehicleType = CompulsoryManager.GetVehicleTypeCodeFromEnum(eVehicleType);
            // Unlike GetStickersCount, only a null i_ag_sub counts as unassigned here, so stickers
            // with a blank sub-agent are left out.
            return _compulsoryManager.Entities.c_stick_web
                    .Where(i => i.i_ag == AgentId
                                && (i.i_ag_sub == null)
                                && i.s_type == vehicleType
                                && i.f_status == "1")
                    .AsEnumerable()
                    .Select(i => new Sticker(i));
        }

        public IEnumerable<Sticker> GetStickerDistribute(String distributeId)
        {
            // The distribution is found by its number alone, and the agent filter applies only to
            // the stickers.
            var stickerDistribution = _compulsoryManager.Entities.c_stick_distribute.SingleOrDefault(i => i.e_distribute_no == distributeId);
            if (stickerDistribution != null)
            {
                // Stickers are matched on the same sub-agent and an e_pol_no between the stored
                // begin and end, compared as strings. For example, "0150" falls within "0100" to
                // "0200".
                return _compulsoryManager.Entities.c_stick_web
                    .Where(i => i.i_ag == AgentId
                                && i.i_ag_sub == stickerDistribution.i_ag_sub
                                && i.e_pol_no.CompareTo(stickerDistribution.e_pol_no_begin) >= 0
                                && i.e_pol_no.CompareTo(stickerDistribution.e_pol_no_end) <= 0).ToList()
                    .Select(i => new Sticker(i));
            }
            // Callers get null rather than an empty sequence when the distribution number is
            // unknown.
            return null;
        }

        public Distribution SaveDistribute(String subAgent, EVehicleType eVehicleType, int amountPolicy)
        {
            try
            {
                // Serializable isolation keeps the rows read by the sticker query locked until
                // Commit, so concurrent calls do not assign the same stickers.
                using (var cm = new CompulsoryManager())
                using (var transaction = cm.Entities.Database.BeginTransaction(IsolationLevel.Serializable))
                {
                    var agency = cm.GetAgency(AgentId);
                    var vehicleType = CompulsoryManager.GetVehicleTypeCodeFromEnum(eVehicleType);
                    var stickWebs = cm.Entities.c_stick_web
                        .Where(i => i.i_ag == AgentId && (i.i_ag_sub == null) && i.s_type == vehicleType && i.f_status == "1")
                        .OrderBy(i => i.e_pol_no)
                        .Take(amountPolicy)
                        .ToList();
                    if (stickWebs.Any())
                    {
                        var i = cm.Entities.c_stick_distribute.Create();
                        var newDistributionNo = cm.GetNewRunningKey(EDbTableName.c_stick_distribute);
                        i.e_distribute_no    = newDistributionNo;
                        // Because the list is ordered by e_pol_no, Min and Max are its first and
                        // last entries. They are trimmed, while the sticker values are compared
                        // untrimmed in GetStickerDistribute.
                        i.e_pol_no_begin     = stickWebs.Min(s => s.e_pol_no).Trim();
                        i.e_pol_no_end       = stickWebs.Max(s => s.e_pol_no).Trim();
                        i.i_ag               = agency.AgentId;
                        i.i_ag_sub           = subAgent;
                        i.i_distribute       = agency.AgentId;
                        i.n_pol_dist         = stickWebs.Count;
                        // vehicleType is a string code, but s_type here is numeric, so the code
                        // must parse as an int.
                        i.s_type             = int.Parse(vehicleType);
                        i.d_distribute       = DateTime.Now;
                        foreach (var c in stickWebs)
                        {
                            c.i_ag_sub = subAgent;
                            c.e_distribute_no = newDistributionNo;
                        }
                        cm.Entities.c_stick_distribute.Add(i);
                        // One SaveChanges writes the new distribution and every sticker's
                        // sub-agent and distribution number together before Commit.
                        cm.Entities.SaveChanges();
                        transaction.Commit();
                        return new Distribution(i);
                    }
                    // With no matching stickers, the transaction is disposed without Commit and
                    // nothing is saved.
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
