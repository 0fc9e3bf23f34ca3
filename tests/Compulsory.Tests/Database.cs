/*
 * Gives each test a SQLite database file. The parameterless constructor makes a new temporary
 * folder, points DataDirectory at it and runs schema.sql there; the other constructor uses a given
 * file as it is. Exec and Scalar open a new connection per call and build their SQL with
 * string.Format, so any literal braces must be doubled and callers quote text values themselves.
 * The Add helpers insert login, sticker, policy and credit rows, with fixed values for the columns
 * they don't take.
 */
using System;
using System.Data.SQLite;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Compulsory.Tests
{
    /// <summary>A fresh database made from the schema, for each test.</summary>
    public abstract class Database
    {
        protected readonly string DbFile;

        protected Database()
        {
            var dir = Path.Combine(Path.GetTempPath(), "compulsory-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // The value is set for the whole app domain, so tests running at once would overwrite
            // each other's folder. Test parallelization is disabled at the top of the file.
            AppDomain.CurrentDomain.SetData("DataDirectory", dir + Path.DirectorySeparatorChar);
            DbFile = Path.Combine(dir, "compulsory.db");
            // schema.sql is read from the test output folder, not from the working directory.
            Exec(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql")));
        }

        protected Database(string dbFile)
        {
            DbFile = dbFile;
        }

        public void Exec(string sql, params object[] args)
        {
            using (var cn = new SQLiteConnection("Data Source=" + DbFile))
            using (var cmd = new SQLiteCommand(string.Format(sql, args), cn))
            {
                cn.Open();
                cmd.ExecuteNonQuery();
            }
        }

        public void AddLogin(string agentId, string userName, string userType, string password = "secret")
        {
            // The password is stored through Cryptogram.EncryptUserNameAndPassword of name and
            // password. The default "secret" matches SiteClient.SignIn's default.
            Exec("insert into b_login_web (F_AgentID, F_UserName, F_Password, F_UserType, F_RecDateTime) values ('{0}', '{1}', '{2}', '{3}', '2026-01-01')",
                agentId, userName, Compulsory.Management.Common.Cryptogram.EncryptUserNameAndPassword(userName, password), userType);
        }

        public void AddSticker(string policyNo, string agentId, string subAgent, string vehicleType, string status = "1")
        {
            // A null sub-agent is written as an unquoted SQL null; any other value, even a single
            // space, is quoted as text.
            Exec("insert into c_stick_web (e_pol_no, i_ag, i_ag_sub, s_type, f_status) values ('{0}', '{1}', {2}, '{3}', '{4}')",
                policyNo, agentId, subAgent == null ? "null" : "'" + subAgent + "'", vehicleType, status);
        }

        public void AddPolicy(string policyNo, string sType, int status)
        {
            Exec("insert into c_pol_web (e_pol_no, s_type, f_status, m_pm, m_duty, m_tax, d_begin, d_end, d_issue, d_agree, d_key, d_send_pol, d_transfer, " +
                "q_disp, q_seat, q_gvw, p_disc_direct, m_disc_direct, p_vat, m_gross) values ('{0}', '{1}', {2}, 600, 3, 42, " +
                "'2026-01-01', '2027-01-01', '2026-01-01', '2026-01-01', '2026-01-01', '2026-01-01', '2026-01-01', 0, 0, 0, 0, 0, 0, 645)", policyNo, sType, status);
        }

        public void AddCredit(string agentId, decimal remain)
        {
            Exec("insert into b_agency_credit (c_agency, m_cash, m_cash_remain) values ('{0}', 5000, {1})", agentId, remain);
        }

        /// <summary>
        /// Returns the first column of the first row as SQLite gives it. Counts come back as long,
        /// which is why tests compare them with 1L.
        /// </summary>
        public object Scalar(string sql, params object[] args)
        {
            using (var cn = new SQLiteConnection("Data Source=" + DbFile))
            using (var cmd = new SQLiteCommand(string.Format(sql, args), cn))
            {
                cn.Open();
                return cmd.ExecuteScalar();
            }
        }
    }
}
