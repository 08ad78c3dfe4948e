/*
 * Shows a client's combined net positions in a grid with a totals footer. Page_Load checks the
 * session, decrypts the client code from the query string, fetches positions from the WCF service
 * and binds them. As each data row binds, gvmain_RowDataBound adds five of its columns to running
 * sums. Because the footer binds after all data rows, the sums are complete when it writes them
 * there. A Session "Request" toggle decides whether a load fetches or only resets the flag.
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
using System.Data;

namespace RMSWEBNEW
{
    public class NetPosition : System.Web.UI.Page
    {
        private RmsServiceClient clt;
        private List<FoNetPosition> fn=null;
        private string ClientCode,Userid;
        protected HtmlForm Form1;
        protected HtmlGenericControl lbl1;
        protected GridView gvmain;
        /// <summary>
        /// Running sums for one binding pass; only the first five slots are used, and each
        /// request's new page instance starts them at zero.
        /// </summary>
        private double[] Totals =new double[20];

        public NetPosition()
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
                        // The dfclient query value arrives encrypted; LogWriter.Decrypt turns it
                        // back into the client code shown in the label and sent to the service.
                        ClientCode = LogWriter.Decrypt(Request.QueryString["dfclient"]);
                        Userid = Session["Userid"].ToString();
                        lbl1.InnerText = "Client : " + ClientCode;
                        fn = clt.GetCombineNetPositionClient(ClientCode).ToList();
                    }
                    else
                    {
                        Session["Request"] = true;
                        return;
                    }
                    if (fn != null)
                    {
                        Session["Request"] = true;
                        gvmain.DataSource = fn;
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

        protected void gvmain_RowDataBound(Object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // DataBinder.Eval reads each property by name through reflection, so a renamed
                // FoNetPosition property fails here at run time.
                Totals[0] += Convert.ToDouble(DataBinder.Eval(e.Row.DataItem, "NetQty"));
                Totals[1] += Convert.ToDouble(DataBinder.Eval(e.Row.DataItem, "NetValue"));
                Totals[2] += Convert.ToDouble(DataBinder.Eval(e.Row.DataItem, "DayNetQty"));
                Totals[3] += Convert.ToDouble(DataBinder.Eval(e.Row.DataItem, "MTM"));
                Totals[4] += Convert.ToDouble(DataBinder.Eval(e.Row.DataItem, "DayNetValue"));
            }
            if (e.Row.RowType == DataControlRowType.Footer)
            {
                // Footer cells are addressed by position, so these indexes must match the grid's
                // column order: the MTM total goes to cell 17 and DayNetValue to cell 11, each
                // formatted to two decimals.
                e.Row.Cells[1].Text = "Totals";
                e.Row.Cells[17].Text = Totals[3].ToString("0.00");
                e.Row.Cells[15].Text = Totals[1].ToString("0.00");
                e.Row.Cells[14].Text = Totals[0].ToString("0.00");
                e.Row.Cells[12].Text = Totals[2].ToString("0.00");
                e.Row.Cells[11].Text = Totals[4].ToString("0.00");
            }
        }
    }
}
