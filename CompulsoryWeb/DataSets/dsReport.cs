/*
 * Builds an untyped DataSet with two tables that have no columns, c_stick_web and
 * c_stick_distribute, plus table adapters that fill such a table by distribution number. On each
 * call the adapter reads the provider and connection string from the "Report" connection string
 * setting. It takes the table to query from the DataTable it is given, so either adapter subclass
 * can fill either table.
 */
using System.Configuration;
using System.Data;
using System.Data.Common;

namespace CompulsoryWeb.DataSets
{
    public class dsReport : DataSet
    {
        public DataTable c_stick_web { get; private set; }
        public DataTable c_stick_distribute { get; private set; }

        public dsReport()
        {
            DataSetName = "dsReport";
            c_stick_web = Tables.Add("c_stick_web");
            c_stick_distribute = Tables.Add("c_stick_distribute");
        }
    }
}

namespace CompulsoryWeb.DataSets.dsReportTableAdapters
{
    public abstract class ReportTableAdapter
    {
        public int FillByEDistributeNo(DataTable dataTable, string eDistributeNo)
        {
            var setting = ConfigurationManager.ConnectionStrings["Report"];
            var factory = DbProviderFactories.GetFactory(setting.ProviderName);
            using (var connection = factory.CreateConnection())
            using (var command = connection.CreateCommand())
            {
                connection.ConnectionString = setting.ConnectionString;
                // The table name is joined into the SQL text, so the DataTable's name must be a
                // real table in that database. The distribution number goes in as a parameter.
                command.CommandText = "SELECT * FROM " + dataTable.TableName + " WHERE e_distribute_no = @e_distribute_no";
                var parameter = command.CreateParameter();
                parameter.ParameterName = "@e_distribute_no";
                parameter.Value = eDistributeNo;
                command.Parameters.Add(parameter);
                var adapter = factory.CreateDataAdapter();
                adapter.SelectCommand = command;
                // Fill opens and closes the connection itself and returns the number of rows
                // added. The tables start without columns, so their columns come from the query
                // result.
                return adapter.Fill(dataTable);
            }
        }
    }

    public class c_stick_webTableAdapter : ReportTableAdapter
    {
    }

    public class c_stick_distributeTableAdapter : ReportTableAdapter
    {
    }
}
