/*
 * Secured pages get their login URL from the LoginPage setting, and each must name a PageCode.
 */
using Compulsory.Management.Security;

namespace CompulsoryWeb
{
    public abstract class SecuredPageBase : SecuredWebPageBase
    {
        public abstract string PageCode { get; }

        protected override string LoginUrl
        {
            get
            {
                return ConfigsManager.LoginPage;
            }
        }
    }
}
