/*
 * Renders a Crystal Reports distribution report for the distribution number in the query string
 * id. On the first request it fills the two tables of a typed dataset through table adapters
 * filtered by that number. It then binds the dataset to the report file, passes the number as the
 * DistributeId parameter and hands the report to the viewer. The report and the entity context are
 * kept in fields so that the unload handler can close and dispose them.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using Compulsory.CoreData;

namespace CompulsoryWeb
{
    public partial class DistributionReportViewer : System.Web.UI.Page
    {
        private Entities db;
        private ReportDocument report;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks skip all loading, so report and db stay null and the unload handler then
            // does nothing.
            if (!IsPostBack)
            {
                db = new Entities();
                // A missing id gives null, which is passed as it stands to both fills and to the
                // report parameter.
                string distributeNo = HttpContext.Current.Request.QueryString["id"];

                db.Database.Connection.Open();

                ConnectionStringData cn = new ConnectionStringData("Report");
                var list = from c in db.c_stick_web
                           join s in db.c_stick_distribute on
                           c.e_distribute_no equals s.e_distribute_no
                           where c.e_distribute_no == distributeNo
                           select new 
                           {
                               cn = c,
                               sn = s
                           };

                report = new ReportDocument();

                CompulsoryWeb.DataSets.dsReport ds = new DataSets.dsReport();

                DataSets.dsReportTableAdapters.c_stick_webTableAdapter taCstick = new DataSets.dsReportTableAdapters.c_stick_webTableAdapter();
                taCstick.FillByEDistributeNo(ds.c_stick_web, distributeNo);

                DataSets.dsReportTableAdapters.c_stick_distributeTableAdapter taDis = new DataSets.dsReportTableAdapters.c_stick_distributeTableAdapter();
                taDis.FillByEDistributeNo(ds.c_stick_distribute, distributeNo);

                // The report file is found under the Reports folder of the application's physical
                // root.
                report.FileName = Request.PhysicalApplicationPath + @"Reports\Distribution.rpt";
                report.SetDataSource(ds);
                report.SetParameterValue("DistributeId", distributeNo);

                CrystalReportViewer1.ReportSource = report;
                CrystalReportViewer1.DataBind();
            }
        }

        // the viewer renders the report after Page_Load: the report and the context are released once the page is done
        protected void Page_Unload(object sender, EventArgs e)
        {
            if (report != null)
            {
                report.Close();
                report.Dispose();
            }
            if (db != null)
                db.Dispose();
        }
    }
}
