/*
 * Web service whose session-enabled method empties the caller's session without abandoning it, so
 * pages that check Sessionid then send the user to Default.aspx.
 */
using System.Web;
using System.Web.Services;

namespace RMSWEBNEW
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class ClearSession : System.Web.Services.WebService
    {
        [WebMethod(EnableSession=true)]
        public void KillSession()
        {
            HttpContext.Current.Session.Clear();
        }
    }
}
