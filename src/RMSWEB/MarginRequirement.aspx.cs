/*
 * Shows the margin rows returned by the service for one client in a grid, with a footer of column
 * totals. The constructor opens two service clients and Page_Unload closes them. Page_Load checks
 * the session, reads and decrypts the client code from the query string, fetches that client's
 * rows and binds them to gvmain. Binding raises gvmain_RowDataBound once per row, which adds each
 * data row into Totals and then writes the sums into the footer. Session["Request"] is a flag
 * shared by every request in the session: a load runs only while it is true, and a request that
 * finds it false sets it back to true without binding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using WcfRmsService;
using RMSWEBNEW;

namespace RMSWEB
{
    public partial class MarginRequirement : System.Web.UI.Page
    {
        /// <summary>
        /// Both clients are built per page instance from the named endpoint configurations and must
        /// be released in Page_Unload.
        /// </summary>
        RmsService1Client clt1;
        RmsServiceClient clt;
        List<RmsMarginReport> fn1;
        /// <summary>
        /// Running sums per column; a new page object starts them at zero, so totals never carry
        /// over between requests.
        /// </summary>
        double[] Totals = new double[20];
        string ClientCode;

        public MarginRequirement()
        {
            clt1 = new RmsService1Client("IRmsService1");
            clt = new RmsServiceClient("IRmsService");
        }
        protected void Page_Unload(object sender, EventArgs e)
        {
            // A faulted channel cannot be closed cleanly, so it is aborted instead; any other
            // state gets a normal Close.
            if (clt1.State == System.ServiceModel.CommunicationState.Faulted) clt1.Abort(); else clt1.Close();
            if (clt.State == System.ServiceModel.CommunicationState.Faulted) clt.Abort(); else clt.Close();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // The stored id must equal the current session id; otherwise the user is sent back
                // to Default.aspx.
                if (Session["Sessionid"] != null && Session["Sessionid"].ToString() == Session.SessionID.ToString())
                {
                    // If the flag is missing, this cast throws, and the catch sets it to true so
                    // the next request can load.
                    if ((bool)Session["Request"])
                    {
                        Session["Request"] = false;
                        ClientCode = LogWriter.Decrypt(Request.QueryString["dfclient"]);
                        lbl1.InnerText = "Client : " + ClientCode;
                        fn1 = clt1.GetSymbolMarginClient(LogWriter.Decrypt(Request.QueryString["dfclient"])).ToList();
                    }
                    else
                    {
                        Session["Request"] = true;
                        return;
                    }
                    if (fn1 != null)
                    {
                        gvmain.DataSource = fn1;
                        gvmain.DataBind();
                        // These lines come after DataBind because the header and footer rows exist
                        // only once binding has run; they make the grid render thead and tfoot
                        // sections.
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
                // Resetting the flag on failure keeps the next request from being skipped.
                Session["Request"] = true;
                LogWriter.WriteLog(this, ex);
            }
        }

        protected void gvmain_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                Totals[0] += Convert.ToDouble(DataBinder.Eval(e.Row.DataItem, "VarMargin"));
                Totals[1] += Convert.ToDouble(DataBinder.Eval(e.Row.DataItem, "CashMtm"));
                Totals[2] += Convert.ToDouble(DataBinder.Eval(e.Row.DataItem, "Span"));
                Totals[3] += Convert.ToDouble(DataBinder.Eval(e.Row.DataItem, "ExpMargin"));
                Totals[4] += Convert.ToDouble(DataBinder.Eval(e.Row.DataItem, "Fomtm"));
                Totals[5] += Convert.ToDouble(DataBinder.Eval(e.Row.DataItem, "OptMtm"));
                // Combined column: a row with ExpMargin 10, VarMargin 5 and Span 20 adds 35.
                Totals[6] += Convert.ToDouble(DataBinder.Eval(e.Row.DataItem, "ExpMargin")) + Convert.ToDouble(DataBinder.Eval(e.Row.DataItem, "VarMargin")) + Convert.ToDouble(DataBinder.Eval(e.Row.DataItem, "Span"));
            }
            if (e.Row.RowType == DataControlRowType.Footer)
            {
                // Cell 1 carries the label; cells 2 to 8 take Totals[0] to Totals[6] in order,
                // each with two decimals, so 1234.5 shows as "1234.50".
                e.Row.Cells[1].Text = "Totals";
                e.Row.Cells[2].Text = Totals[0].ToString("0.00");
                e.Row.Cells[3].Text = Totals[1].ToString("0.00");
                e.Row.Cells[4].Text = Totals[2].ToString("0.00");
                e.Row.Cells[5].Text = Totals[3].ToString("0.00");
                e.Row.Cells[6].Text = Totals[4].ToString("0.00");
                e.Row.Cells[7].Text = Totals[5].ToString("0.00");
                e.Row.Cells[8].Text = Totals[6].ToString("0.00");
            }
        }
    }
}
