/*
 * A secured page with an empty load handler, identified by the page code NOAUTHORIZED.
 */
using Compulsory.Management;
using System;

namespace CompulsoryWeb
{
    public partial class NotAuthorized : SecuredPageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        public override string PageCode { get { return "NOAUTHORIZED"; } }
    }
}
