/*
 * Plain-text endpoint that sets a client's deposit for one segment. Once the session is confirmed
 * as a logged-in one, it reads dfClient, dfSegment and dfDeposit from the query string. It checks
 * that the client appears in the user's own views, then calls UpdateDeposit with a combined key.
 * The response is OK, an error text, or empty when the client is not the user's or the update
 * returns false.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace RMSWEBNEW
{
    public partial class deposit : System.Web.UI.Page
    {
        RmsServiceClient clt;
        public deposit()
        {
            clt = new RmsServiceClient("IRmsService");
        }
        protected void Page_Unload(object sender, EventArgs e)
        {
            if (clt.State == System.ServiceModel.CommunicationState.Faulted) clt.Abort(); else clt.Close();
        }
        string clientcd = string.Empty;
        string sDeposit = string.Empty;
        string Segment = string.Empty;
        double Deposit;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["Sessionid"] == null || Session["Sessionid"].ToString() != Session.SessionID)
            {
                Response.Redirect("Default.aspx", false);
                return;
            }
            try
            {
                clientcd = (Request.QueryString["dfClient"] ?? string.Empty).ToUpper();
                Segment = (Request.QueryString["dfSegment"] ?? string.Empty).ToUpper();
                sDeposit = (Request.QueryString["dfDeposit"] ?? string.Empty).ToUpper();
                if ((clientcd != string.Empty) && (Segment != string.Empty) && (sDeposit != string.Empty))
                {
                    if (double.TryParse(sDeposit, out Deposit))
                    {
                        string userType = Session["UserType"].ToString(), Userid = Session["Userid"].ToString();
                        // Ownership check: the upper-cased code must match a ClientCode, also
                        // upper-cased, in the user's main view (queried with an empty TM flag) or
                        // in the other view.
                        bool mine = clt.GetMainView(userType, Userid, "").Concat(clt.GetMainViewNot(userType, Userid)).Any(m => m.ClientCode.ToUpper() == clientcd);
                        // The key is joined only after the check; for example, dfClient=ab12 and
                        // dfSegment=fo give AB12#FO.
                        clientcd = clientcd + "#" + Segment;
                        // When the client is not in the user's views, UpdateDeposit is never
                        // called.
                        if (mine && clt.UpdateDeposit(clientcd, Deposit))
                        {
                            Response.Write("OK");
                        }
                    }
                    else
                    {
                        Response.Write("Deposit Value not in format");
                    }
                }
                else
                {
                    Response.Write("Parameter values not provided dfClient,dfSegment,dfDeposit");
                }
            }
            catch (Exception)
            {
                Response.Write("You have not start Combined Rms Contact  zendetia support Team");
            }
        }
    }
}
