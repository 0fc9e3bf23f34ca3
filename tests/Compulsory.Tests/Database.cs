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
            AppDomain.CurrentDomain.SetData("DataDirectory", dir + Path.DirectorySeparatorChar);
            DbFile = Path.Combine(dir, "compulsory.db");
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
