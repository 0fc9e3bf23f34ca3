/*
 * Secured page whose confirm button sends the trimmed policy number and the session user to
 * ConfirmDamagePolicy, then shows the returned message as an alert.
 */
using System;
using Compulsory.Management.Security;

namespace CompulsoryWeb
{
    public partial class ConfirmDamage : SecuredPageBase
    {
        /// <summary>
        /// The main menu compares this code with each item's PageCode to mark the active entry.
        /// </summary>
        public override string PageCode
        {
            get
            {
                return "MC1303";
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void lbtnConfirm_Click(object sender, EventArgs e)
        {
            var policyNo = txtPolicyNo.Text.Trim();
            using (var cm = new Compulsory.Management.Business.CompulsoryManager())
            {
                var msg = cm.ConfirmDamagePolicy(SessionUser, policyNo);
                AlertWhenPageLoaded(msg);
            }
        }

    }
}
