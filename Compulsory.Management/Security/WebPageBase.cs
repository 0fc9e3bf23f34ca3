/*
 * Page helpers: one passes a message to client script as alertMsg, the other builds a URL for
 * another path on the current scheme, host and port, keeping the query.
 */
using System.Web;
using System.Web.UI;

namespace Compulsory.Management.Security
{
    public abstract class WebPageBase : Page
    {
        public void AlertWhenPageLoaded(string message)
        {
            message = HttpUtility.JavaScriptStringEncode(message);
            ClientScript.RegisterStartupScript(this.GetType(), "AssignAlertMessage", "alertMsg = '" + message + "';", true);
        }

        public string GetOtherSystemUrl(string otherSystemPath, string pageFileName)
        {
            var url = Request.Url;
            var scheme = url.Scheme;
            var host = url.DnsSafeHost;
            // Port appears only when non-default, e.g. :8443 but not :443 for https.
            var port = url.IsDefaultPort ? string.Empty : $":{url.Port}";
            var queryString = url.Query;

            return string.Format("{0}://{1}{2}/{3}/{4}{5}", scheme, host, port, otherSystemPath, pageFileName, queryString);
        }
    }
}
