/*
 * Secured landing page with no load logic. It only supplies the page code HOME, which the main
 * menu compares with each item's PageCode to mark the active entry.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Compulsory.Management.Security;

namespace CompulsoryWeb
{
    public partial class Default : SecuredPageBase
    {
        public override string PageCode
        {
            get
            {
                return "HOME";
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
