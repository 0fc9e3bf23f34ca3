/*
 * Login page base whose default destination after login is the home page URL read from
 * ConfigsManager.
 */
using System.Web.UI;
using Compulsory.Management.Business;
using Compulsory.Management.Models;
using Compulsory.Management.Security;

namespace CompulsoryWeb
{
    public class LoginPageBase : LoginWebPageBase
    {
        protected override string DefaultUrl
        {
            get
            {
                return ConfigsManager.HomePage;
            }
        }
    }
}
