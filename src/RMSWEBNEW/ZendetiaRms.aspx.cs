/*
 * Answers a client query with a plain-text, tilde-separated margin summary instead of a rendered
 * grid. Page_Load redirects a mismatched session and upper-cases the dfClient query value. For all
 * but one hard-coded client code, it fetches the user's main view rows and keeps those for that
 * client. It then writes "OK" and nine two-decimal fields of the first match. The hard-coded code
 * gets a fixed reply, and any exception writes an error message instead.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using RMSWEBNEW.RmsService1References;
using WcfRmsService;
using RMSWEBNEW.RmsServiceReferences;

namespace RMSWEBNEW
{
    public class ZendetiaRms : System.Web.UI.Page
    {
        private RmsService1Client clt1;
        private RmsServiceClient clt;
        private string clientcd;
        private MainView[] mv;
        private StringBuilder sb;
        private string ret;

        public ZendetiaRms()
        {
            clt1 = new RmsService1Client("IRmsService1");
            clt = new RmsServiceClient("IRmsService");
        }
        protected void Page_Unload(object sender, EventArgs e)
        {
            if (clt1.State == System.ServiceModel.CommunicationState.Faulted) clt1.Abort(); else clt1.Close();
            if (clt.State == System.ServiceModel.CommunicationState.Faulted) clt.Abort(); else clt.Close();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Redirect with false does not end the response, so the return is what stops the rest
            // of the method.
            if (Session["Sessionid"] == null || Session["Sessionid"].ToString() != Session.SessionID)
            {
                Response.Redirect("Default.aspx", false);
                return;
            }
            try
            {
                // A missing dfClient value makes ToUpper throw, which falls into the catch and
                // writes the error text.
                clientcd = Request.QueryString["dfClient"].ToUpper();
                if (clientcd != "MB001")
                {
                    // Client codes are matched by upper-casing both sides; if nothing matches, no
                    // summary is written.
                    mv = this.clt.GetMainView(Session["UserType"].ToString(), Session["Userid"].ToString(), "").Where(m => m.ClientCode.ToUpper() == clientcd).ToArray();
                    if (mv != null && mv.Length > 0)
                    {
                        // Fields follow in the order Deposit, SpanMargin, Exposure, FoMtm,
                        // CashMtm, FoTurnover, CashTurnover, CurHoldingValue, VAR, each after a
                        // '~'; this order defines the reply layout.
                        sb = new StringBuilder();
                        sb.Append("OK");
                        sb.Append("~");
                        sb.Append(mv[0].Deposit.ToString("0.00"));
                        sb.Append("~");
                        sb.Append(mv[0].SpanMargin.ToString("0.00"));
                        sb.Append("~");
                        sb.Append(mv[0].Exposure.ToString("0.00"));
                        sb.Append("~");
                        sb.Append(mv[0].FoMtm.ToString("0.00"));
                        sb.Append("~");
                        sb.Append(mv[0].CashMtm.ToString("0.00"));
                        sb.Append("~");
                        sb.Append(mv[0].FoTurnover.ToString("0.00"));
                        sb.Append("~");
                        sb.Append(mv[0].CashTurnover.ToString("0.00"));
                        sb.Append("~");
                        sb.Append(mv[0].CurHoldingValue.ToString("0.00"));
                        sb.Append("~");
                        sb.Append(mv[0].VAR.ToString("0.00"));
                        Response.Write(sb.ToString());
                    }
                }
                else
                {
                    // The fixed reply for the hard-coded client code, in the same tilde-separated
                    // layout.
                    Response.Write("OK~-10005.00~18165.98~181.00~50.00~3.00~40.00~11000.00~254.00");
                }


            }
            catch (Exception)
            {
                Response.Write("You have not start Combined Rms Contact  zendetia support Team" );
            }
        }
    }
}
