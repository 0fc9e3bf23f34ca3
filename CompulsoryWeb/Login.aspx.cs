/*
 * Handles the sign-in button. It passes the trimmed user name and the untrimmed password to the
 * base page's Login. For a missing user, a wrong password or an error, it shows the matching Thai
 * message in lblMessage.
 */
using System;
using System.Web.UI.WebControls;
using Compulsory.Management.Enums;

namespace CompulsoryWeb
{
    public partial class Login : LoginPageBase
    {
        protected TextBox txtUserName;
        protected TextBox txtPassword;
        protected Label lblMessage;

        protected void btnLogin_Click(object sender, EventArgs e)
        {
            ELoginStatus status;
            base.Login(txtUserName.Text.Trim(), txtPassword.Text, out status);
            // Any other status sets no message here.
            switch (status)
            {
                case ELoginStatus.NoUser:
                    lblMessage.Text = "ไม่พบชื่อผู้ใช้";
                    break;
                case ELoginStatus.IncorrectPassword:
                    lblMessage.Text = "รหัสผ่านไม่ถูกต้อง";
                    break;
                case ELoginStatus.Error:
                    lblMessage.Text = "เกิดข้อผิดพลาด กรุณาลองใหม่";
                    break;
            }
        }
    }
}
