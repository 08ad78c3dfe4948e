/*
 * Shows one client's margin report and combined net positions in two grids. The client code
 * arrives encrypted in the dfclient query value. Page_Load checks the session the way the
 * main-view pages do and decrypts the code with LogWriter.Decrypt. It then calls two separate WCF
 * clients and binds gvmain to the margin report and gvmain1 to the positions. Both clients are
 * closed, or aborted if faulted, in Page_Unload.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using WcfRmsService;
using System.Web.UI.HtmlControls;

namespace RMSWEBNEW
{
    public class MarginandPosition : System.Web.UI.Page
    {
        RmsService1Client clt1;
        RmsServiceClient clt;
        List<FoNetPosition> mv;
        List<RmsMarginReport> mv1;
        string ClientCode;
        protected HtmlForm Form1;
        protected HtmlGenericControl lbl1;
        protected GridView gvmain;
        protected GridView gvmain1;
        public MarginandPosition()
        {
            clt = new RmsServiceClient("IRmsService");
            clt1 = new RmsService1Client("IRmsService1");
        }
        protected void Page_Unload(object sender, EventArgs e)
        {
            if (clt.State == System.ServiceModel.CommunicationState.Faulted) clt.Abort(); else clt.Close();
            if (clt1.State == System.ServiceModel.CommunicationState.Faulted) clt1.Abort(); else clt1.Close();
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
                        // Request.QueryString has already URL-decoded the value, undoing Encrypt's
                        // URL-encoding so Decrypt sees plain Base64; a missing dfclient passes
                        // null and throws into the catch.
                        ClientCode = LogWriter.Decrypt(Request.QueryString["dfclient"]);
                        lbl1.InnerText = "Client : " + ClientCode;
                        mv1 = clt1.GetSymbolMarginClient(ClientCode).ToList();   
                        mv = clt.GetCombineNetPositionClient(ClientCode).ToList();
                    }
                    else
                    {
                        return;
                    }
                    // Both lists are needed to bind; either way Request goes back to true so later
                    // loads fetch again.
                    if (mv != null && mv1!=null)
                    {
                        gvmain.DataSource = mv1;
                        gvmain.DataBind();
                        gvmain.UseAccessibleHeader = true;
                        gvmain.HeaderRow.TableSection = TableRowSection.TableHeader;
                        gvmain.FooterRow.TableSection = TableRowSection.TableFooter;

                        gvmain1.DataSource = mv;
                        gvmain1.DataBind();
                        gvmain1.UseAccessibleHeader = true;
                        gvmain1.HeaderRow.TableSection = TableRowSection.TableHeader;
                        gvmain1.FooterRow.TableSection = TableRowSection.TableFooter;
                        Session["Request"] = true;
                    }
                    else
                    {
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
