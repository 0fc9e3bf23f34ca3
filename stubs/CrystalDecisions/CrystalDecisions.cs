// Stand-in for SAP Crystal Reports' runtime (CrystalDecisions.*), which is Windows-only.
// It keeps a report's data source and parameter values, until the report is closed, and shows them as plain HTML tables;
// it does not read .rpt files.
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace CrystalDecisions.Shared
{
    public interface IParameterField
    {
        string Name { get; }
        object CurrentValue { get; }
    }
}

namespace CrystalDecisions.CrystalReports.Engine
{
    public class Section
    {
    }

    public class ReportDefinition
    {
        /// <summary>
        /// Sections is always empty in this stub, whereas the real ReportDefinition lists the
        /// sections of the loaded report.
        /// </summary>
        public List<Section> Sections { get; } = new List<Section>();
    }

    public class DataDefinition
    {
        /// <summary>
        /// Starts empty and holds only the values given to SetParameterValue, unlike the real one,
        /// which lists the parameters the report defines.
        /// </summary>
        public List<IParameterField> ParameterFields { get; } = new List<IParameterField>();
    }

    public class ReportDocument : System.IDisposable
    {
        private class ParameterField : IParameterField
        {
            public string Name { get; set; }
            public object CurrentValue { get; set; }
        }

        public string FileName { get; set; }
        public DataSet DataSource { get; private set; }
        public ReportDefinition ReportDefinition { get; } = new ReportDefinition();
        public DataDefinition DataDefinition { get; } = new DataDefinition();

        public void SetDataSource(DataSet dataSet)
        {
            DataSource = dataSet;
        }

        public void SetParameterValue(string name, object value)
        {
            DataDefinition.ParameterFields.RemoveAll(i => i.Name == name);
            DataDefinition.ParameterFields.Add(new ParameterField { Name = name, CurrentValue = value });
        }

        public void Close()
        {
            DataSource = null;
            DataDefinition.ParameterFields.Clear();
        }

        public void Dispose()
        {
            Close();
        }
    }

    public class ReportClass : ReportDocument
    {
        public virtual string ResourceName { get; set; }
        public virtual bool NewGenerator { get; set; }
        public virtual string FullResourceName { get; set; }
    }
}

namespace CrystalDecisions.Web
{
    public class CrystalReportViewer : Control
    {
        public object ReportSource { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
            var report = ReportSource as ReportDocument;
            if (report == null) return;
            writer.Write("<table class=\"parameters\">");
            foreach (var field in report.DataDefinition.ParameterFields)
                writer.Write("<tr><th>{0}</th><td>{1}</td></tr>", Encode(field.Name), Encode(field.CurrentValue));
            writer.Write("</table>\n");
            if (report.DataSource == null) return;
            foreach (DataTable table in report.DataSource.Tables)
            {
                writer.Write("<table class=\"{0}\"><tr>", Encode(table.TableName));
                foreach (DataColumn column in table.Columns)
                    writer.Write("<th>{0}</th>", Encode(column.ColumnName));
                writer.Write("</tr>");
                foreach (DataRow row in table.Rows)
                {
                    writer.Write("<tr>");
                    foreach (var value in row.ItemArray)
                        writer.Write("<td>{0}</td>", Encode(value));
                    writer.Write("</tr>");
                }
                writer.Write("</table>\n");
            }
        }

        private static string Encode(object value)
        {
            return HttpUtility.HtmlEncode(System.Convert.ToString(value));
        }
    }
}
