/*
 * Shows one client's holdings in a grid. The client code arrives encrypted in the dfclient query
 * value and is decrypted before the service call. The session's Request flag decides whether this
 * load fetches, and every path, errors included, sets the flag back to true so the next load
 * fetches again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using WcfRmsService;

namespace RMSWEBNEW
{
    public partial class CashHolding : System.Web.UI.Page
    {
        RmsServiceClient clt;
        public CashHolding()
        {
            clt = new RmsServiceClient("IRmsService");
        }
        protected void Page_Unload(object sender, EventArgs e)
        {
            if (clt.State == System.ServiceModel.CommunicationState.Faulted) clt.Abort(); else clt.Close();
        }
        List<BenHolding> mv;
        string ClientCode;
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // A missing Request value makes this cast throw; the catch then logs the error and
                // resets the flag to true.
                if ((bool)Session["Request"])
                {
                    Session["Request"] = false;
                    ClientCode = LogWriter.Decrypt(Request.QueryString["dfclient"]);
                    lbl1.InnerText = "Client : " + ClientCode;
                    mv = clt.GetHolding(ClientCode).ToList<BenHolding>();

                }
                // mv belongs to a page instance created for each request, so it is null whenever
                // this load did not fetch, and nothing is bound.
                if (mv != null)
                {
                    gvmain.DataSource = mv;
                    gvmain.DataBind();
                    gvmain.UseAccessibleHeader = true;
                    gvmain.HeaderRow.TableSection = TableRowSection.TableHeader;
                    gvmain.FooterRow.TableSection = TableRowSection.TableFooter;
                    Session["Request"] = true;
                }
                else
                {
                    Session["Request"] = true;
                }
            }
            catch (Exception ex)
            {
                Session["Request"] = true;
                LogWriter.WriteLog(this, ex);
            }
        }
    }
}
