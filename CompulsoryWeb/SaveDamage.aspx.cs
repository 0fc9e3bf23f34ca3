/*
 * Lets a user mark a policy number as damaged, with a remark, through the compulsory manager under
 * page code MC1302. Saving is refused from hour 16 through hour 20. In that window the click hides
 * the button for that response, and the load handler shows it again on every request.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Compulsory.Management;
using Compulsory.Management.Business;
using System.Transactions;


namespace CompulsoryWeb
{
    public partial class SaveDamage : SecuredPageBase
    {
        public override string PageCode { get { return "MC1302"; } }

        protected void Page_Load(object sender, EventArgs e)
        {            
            lbtnSave.Visible = true;
        }

        protected void lbtnSave_Click(object sender, EventArgs e)
        {
            int h = DateTime.Now.Hour;
            // Only the whole hour of server local time is checked, so 20:59 is still refused and
            // 21:00 is allowed.
            if (h >= 16 && h <= 20)
            {
                lbtnSave.Visible = false;
                AlertWhenPageLoaded("ไม่สามารถบันทึกกรมธรรม์ชำรุดตั้งแต่ 16.00-20.00 น.");
            }
            else
            {
                string policyNo = txtPolicyNo.Text.Trim();
                string remark = txtRemark.Text;

                if (policyNo == "" || remark == "")
                {
                    AlertWhenPageLoaded("กรุณาใส่ข้อมูล");
                }
                else
                {
                    using (CompulsoryManager cm = new CompulsoryManager())
                    {
                        string msg = cm.SaveDamagePolicy(SessionUser, policyNo, remark);

                        AlertWhenPageLoaded(msg);

                        // Both inputs are cleared once the manager returns, whatever message it
                        // gave.
                        txtPolicyNo.Text = "";
                        txtRemark.Text = "";
                    }
                }
            }
        }

        
   }
}
