/*
 * Reads a named connection string from application configuration and splits out server, database,
 * user and password with DbConnectionStringBuilder. It also keeps the builder's full connection
 * string.
 */
using System.Data.Common;
using System.Configuration;

namespace CompulsoryWeb
{
    public class ConnectionStringData
    {
        public string User { get; private set; }
        public string Password { get; private set; }
        public string Server { get; private set; }
        public string Database { get; private set; }
        public string ConnectionString { get; private set; }

        public ConnectionStringData(string connectionStringName)
        {
            var cs = new DbConnectionStringBuilder();
            cs.ConnectionString = ConfigurationManager.ConnectionStrings[connectionStringName].ConnectionString;
            ConnectionString = cs.ConnectionString;

            // The builder's indexer throws when a keyword is absent, so a string missing any of
            // these four keys fails here. The error is rethrown as a new exception whose message
            // contains the original error text.
            try
            {
                Server = cs["Data Source"] as string;
                Database = cs["Initial Catalog"] as string;
                User = cs["User ID"] as string;
                Password = cs["Password"] as string;
            }
            catch (System.Exception ex)
            {
                var message = string.Format("การอ่านข้อมูลจาก Format ของ Connection String ผิดพลาด.\n Error Mesagge : {0}", ex.Message);
                throw new System.Exception(message);
            }
        }
    }
}
