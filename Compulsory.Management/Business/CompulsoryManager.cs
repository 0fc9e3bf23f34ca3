/*
 * Handles agency credit lookup, marking policies as damaged and confirming those damage records,
 * and issuing monthly running keys, all through the shared Entities context. SaveDamagePolicy adds
 * a damage row and sets status 4 on the matching sticker and policy rows. ConfirmDamagePolicy
 * later stamps that row and adds an amount derived from the policy's premium, duty and tax to the
 * agency's remaining cash. Static tables map vehicle-type and table-name enums to their stored
 * codes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Compulsory.Management.Security;
using Compulsory.CoreData;
using System.IO;
using Compulsory.Management.Enums;
using System.ComponentModel.Design;

namespace Compulsory.Management.Business
{
	public class CompulsoryManager : CompulsoryManagerBase
	{
		public Agency GetAgency(string agentId)
		{
			return new Agency(this, agentId);
		}
		public Agency GetAgency(User user)
		{
			return new Agency(this, user);
		}

		public AgencyCredit GetAgencyCredit(User user)
		{
			if (user == null) return null;
			// The stored agency code is trimmed but user.AgentId is not, and SingleOrDefault
			// throws if more than one row matches.
			var row = Entities.b_agency_credit.SingleOrDefault(i => i.c_agency.Trim() == user.AgentId);
			if (row == null) return null;
			// Only Admin and Main users get the figures, with null amounts read as 0; other user
			// types get null.
			if (user.EUserType == EUserType.Admin || user.EUserType == EUserType.Main)
				return new AgencyCredit(user.AgentId, row.m_cash ?? 0, row.m_cash_remain ?? 0, row.m_premium ?? 0, row.m_tmpfacility ?? 0);
			return null;
		}

		public string SaveDamagePolicy(User user, string policyNo, string remark)
		{
			// Each passed check overwrites the message, so the result names the first check that
			// failed, or success.
			var r = "เลขกรมธรรม์ไม่ถูกต้อง";
			if (Entities.c_stick_web.Any(i => i.i_ag_sub == user.UserName && i.e_pol_no == policyNo))
			{
				r = "กรมธรรม์นี้ยังไม่ถูกบันทึก";
				if (Entities.c_pol_web.Count(i => i.e_pol_no == policyNo) > 0)
				{
					r = "สถานะกรมธรรม์ไม่ถูกต้อง ไม่สามารถบันทึกได้";
					// Only a policy with status 0 can be marked damaged; status 4 set below then
					// blocks a second attempt.
					if (Entities.c_pol_web.Any(i => i.e_pol_no == policyNo && i.f_status == 0))
					{
						var agency = GetAgency(user.AgentId);
						var row = Entities.c_stick_damage.Create();
						row.e_pol_no = policyNo;
						row.i_ag = agency.AgentId;
						row.i_ag_sub = user.UserName;
						row.c_remark = remark;
						row.d_damage = DateTime.Today;
						row.i_confirm = null;
						row.f_confirm = null;
						row.d_confirm = null;
						var sticker = Entities.c_stick_web.First(i => i.e_pol_no == policyNo);
						var policy = Entities.c_pol_web.First(i => i.e_pol_no == policyNo);
						sticker.f_status = "4";
						policy.f_status = 4;
						Entities.c_stick_damage.Add(row);
						// This single save writes the damage row and both status changes together.
						Entities.SaveChanges();

						r = "บันทึกกรมธรรม์ชำรุดเรียบร้อย";
					}
				}
			}

			return r;
		}

		public string ConfirmDamagePolicy(User user, string policyNo)
		{
			var r = "เลขกรมธรรม์ไม่ถูกต้อง";
			if (Entities.c_stick_damage.Any(i => i.e_pol_no == policyNo))
			{
				r = "กรมธรรม์นี้ถูก confirm ไปแล้ว";
				// A damage row whose f_confirm is already set leaves the already-confirmed message
				// in r.
				var row = Entities.c_stick_damage.FirstOrDefault(i => i.e_pol_no == policyNo && i.f_confirm == null);
				if (row != null)
				{
					var policy = Entities.c_pol_web.Single(i => i.e_pol_no == policyNo);
					// Single throws when the agency has no credit row, whereas GetAgencyCredit
					// returns null in that case.
					var credit = Entities.b_agency_credit.Single(i => i.c_agency == user.AgentId);
					decimal duty = 0.1M;
					// The initial 0.1 is always replaced; with m_pm 100, m_duty 1 and m_tax 7,
					// type "2" gives 88+1+7=96 and any other type gives 85+1+7=93.
					switch (policy.s_type)
					{
						case "2":
							duty = (policy.m_pm * 0.88M) + policy.m_duty + policy.m_tax;
							break;
						default:
							duty = (policy.m_pm - 15) + policy.m_duty + policy.m_tax;
							break;
					}
					credit.m_cash_remain += duty;

					row.i_confirm = user.UserName;
					row.f_confirm = "Y";
					row.d_confirm = DateTime.Today;
					Entities.SaveChanges();

					r = "Confirm กรมธรรม์ เรียบร้อย";
				}
			}

			return r;
		}

		internal string GetNewRunningKey(EDbTableName eTableName)
		{
			return GetNewRunningKey(GetTableNameFromEnum(eTableName));
		}

		string GetNewRunningKey(string tableName)
		{
			var date = DateTime.Today;

			// serializable, unless the caller's transaction holds it: a second request waits until this one has taken its number
			using (var transaction = Entities.Database.CurrentTransaction == null ? Entities.Database.BeginTransaction(IsolationLevel.Serializable) : null)
			{
				// The first key of a month for a table creates its counter row, which is then read
				// back.
				var stat = GetRunNoStat(date, tableName);
				if (stat == null)
				{
					var rs = new e_run_no_stat(date, tableName);
					Entities.e_run_no_stat.Add(rs);
					Entities.SaveChanges();
				}
				stat = GetRunNoStat(date, tableName);

				stat.n_last_no += 1;
				Entities.SaveChanges();
				// Commits only a transaction started here; inside a caller's transaction the
				// increment commits with the caller.
				transaction?.Commit();

				// Month 3 and counter 42 give the four-digit year followed by 03 and 00042;
				// counters above 99999 make the key longer.
				return string.Format("{0:0000}{1:00}{2:00000}", stat.s_year, stat.s_month, stat.n_last_no);
			}
		}

		e_run_no_stat GetRunNoStat(DateTime date, string tableName)
		{
			// One counter per year, month and table, so numbering restarts at 1 each month.
			return Entities.e_run_no_stat.SingleOrDefault(i => i.s_year == date.Year
				&& i.s_month == date.Month
				&& i.c_table == tableName);
		}

		#region EVehicleType

		private static readonly IDictionary<EVehicleType, string> VehicleTypes = new Dictionary<EVehicleType, string>()
		{
			{EVehicleType.Motorcycle, "1"},
			{EVehicleType.Other, "2"}
		};
		public static EVehicleType GetEVehicleTypeFromCode(string vehicleType)
		{
			// Trimming happens before lookup; a null code throws, as does an unknown code at the
			// Single below.
			vehicleType = vehicleType.Trim();
			return VehicleTypes.Single(i => i.Value == vehicleType).Key;
		}

		public static string GetVehicleTypeCodeFromEnum(EVehicleType eVehicleType)
		{
			return VehicleTypes.Single(i => i.Key == eVehicleType).Value;
		}
		#endregion EVehicleType

		#region EDbTableName

		private static readonly IDictionary<EDbTableName, string> TableNames = new Dictionary<EDbTableName, string>()
		{
			{EDbTableName.c_stick_distribute, "c_stick_distribute"},
			{EDbTableName.c_stick_web, "c_stick_web"}
		};

		public static EDbTableName GetEDbTableFromName(string tableName)
		{
			// As with vehicle codes, the name is trimmed and an unknown name makes Single throw.
			tableName = tableName.Trim();
			return TableNames.Single(i => i.Value == tableName).Key;
		}

		public static string GetTableNameFromEnum(EDbTableName eDbTableName)
		{
			return TableNames.Single(i => i.Key == eDbTableName).Value;
		}
		#endregion EDbTableName
	}
}
