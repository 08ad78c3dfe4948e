/*
 * Displays a client's combined net positions as a plain grid with no totals. Page_Load checks that
 * the stored session id matches the live one and decrypts the client code from the dfclient query
 * value. It then fetches positions through the WCF client, binds them, and marks the header and
 * footer rows for thead and tfoot. A Session "Request" flag toggles between fetching and skipping,
 * and on unload a faulted client is aborted rather than closed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using RMSWEBNEW.RmsServiceReferences;
using WcfRmsService;

namespace RMSWEBNEW
{
    public class UnHedgePosition : System.Web.UI.Page
    {
        private RmsServiceClient clt;
        private List<FoNetPosition> mv=null;
        private string ClientCode;
        protected HtmlForm Form1;
        protected HtmlGenericControl lbl1;
        protected GridView gvmain;

        public UnHedgePosition()
        {
            clt = new RmsServiceClient("IRmsService");
        }
        protected void Page_Unload(object sender, EventArgs e)
        {
            if (clt.State == System.ServiceModel.CommunicationState.Faulted) clt.Abort(); else clt.Close();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (Session["Sessionid"] != null && Session["Sessionid"].ToString() == Session.SessionID.ToString())
                {
                    if ((bool)Session["Request"])
                    {
                        Session["Request"] = false;
                        ClientCode = LogWriter.Decrypt(Request.QueryString["dfclient"]);
                        lbl1.InnerText = "Client : " + ClientCode;
                        // ToList throws if the service returns null, so that case ends in the
                        // catch block, not at the null check below.
                        mv = clt.GetCombineNetPositionClient(ClientCode).ToList<FoNetPosition>();
                    }
                    else
                    {
                        Session["Request"] = true;
                        return;
                    }
                    if (mv != null)
                    {
                        gvmain.DataSource = mv;
                        gvmain.DataBind();
                        gvmain.UseAccessibleHeader = true;
                        gvmain.HeaderRow.TableSection = TableRowSection.TableHeader;
                        gvmain.FooterRow.TableSection = TableRowSection.TableFooter;
                        Session["Request"] = true;
                    }


                }
                else
                {
                    Response.Redirect("Default.aspx");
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
