/*
 * Abstract base for secured report pages. Each derived page supplies its Crystal viewer control,
 * its report file name and AddReportParams, and collects key-value parameters through
 * AddReportParam. Users who are not logged in are sent to the configured login page.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Compulsory.Management.Business;
using Compulsory.Management.Security;

namespace CompulsoryWeb
{
    public abstract class ReportViewerBase : SecuredWebPageBase
    {
        protected abstract CrystalDecisions.Web.CrystalReportViewer CrystalReportViewer { get; }
        protected abstract string ReportFileName { get; }

        private List<KeyValuePair<string,object>> reportParams;

        protected List<KeyValuePair<string, object>> ReportParams
        {
            get { return reportParams; }
            set { reportParams = value; }
        }

        protected abstract void AddReportParams();
        protected override string LoginUrl
        {
            get
            {
                return ConfigsManager.LoginPage;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// Appends to ReportParams, which starts as null, so a derived page must assign the list
        /// before adding parameters. Duplicate keys are kept as separate entries.
        /// </summary>
        protected void AddReportParam(string paramKey, object value)
        {
            ReportParams.Add(new KeyValuePair<string, object>(paramKey, value));
        }

        
    }
}
