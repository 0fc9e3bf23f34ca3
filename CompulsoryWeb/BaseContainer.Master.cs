/*
 * Master page that, on the first request only, shows the user panel and main menu when a session
 * user exists. For a logged-on user it looks up the agency to fill in the agent code and name, and
 * the credit amounts when the agency has credit data.
 */
using System;
using Compulsory.Management.Security;
using System.Web.UI;
using Compulsory.Management.Business;

namespace CompulsoryWeb
{
    public partial class BaseContainer : SecuredWebMasterPageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack) return;

            ShowUserInfo();
            ShowMenu();
        }

        private void ShowMenu()
        {
            var logedon = SessionUser != null;
            divMainMenu.Visible = logedon;

        }

        private void ShowUserInfo()
        {
            var logedon = SessionUser != null;
            divUserInfo.Visible = logedon;

            // With no session user the panel stays hidden and no agency lookup is made.
            if (!logedon) return;

            lblUserName.Text = SessionUser.UserName;
            using (var cm = new CompulsoryManager())
            {
                var ag = cm.GetAgency(SessionUser);
                lblAgentCode.Text = ag.AgentId;
                lblAgentName.Text = ag.FullName;
                var credits = ag.AgencyCredit;
                // A null AgencyCredit hides the cash block and returns before the credit labels
                // are filled.
                divCashData.Visible = credits != null;
                if (credits == null) return;

                // The format #,##0.00 groups thousands and keeps two decimals, so 12345.5 shows as
                // 12,345.50 followed by the fixed suffix.
                lblCreditAmount.Text = string.Format("{0:#,##0.00} บาท", credits.CreditAmount);
                lblCreditRemain.Text = string.Format("{0:#,##0.00} บาท", credits.CreditRemain);
            }

        }
    }
}
