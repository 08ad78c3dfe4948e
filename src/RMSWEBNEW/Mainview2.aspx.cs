/*
 * Shows the signed-in user's main-view rows from the RMS service in a GridView with a footer of
 * column totals. Page_Load admits only a session whose stored Sessionid equals the current session
 * ID, guards the service call with the Session["Request"] flag and binds the result. RowDataBound
 * then adds each data row into Totals and writes the sums into the footer row, which the grid
 * binds after every data row. The service client lives for one page instance and is shut down in
 * Page_Unload.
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
    public class Mainview2 : System.Web.UI.Page
    {
        RmsServiceClient clt;
        List<MainView> mv;
        string Userid, userType;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected GridView gvmain;
        /// <summary>
        /// Only indexes 0 to 18 are used; footer cell i+3 shows Totals[i], so rows need at least 22
        /// cells.
        /// </summary>
        double[] Totals = new double[20];
        public Mainview2()
        {
            clt = new RmsServiceClient("IRmsService");
        }
        protected void Page_Unload(object sender, EventArgs e)
        {
            // A faulted WCF channel throws on Close, so it is aborted instead.
            if (clt.State == System.ServiceModel.CommunicationState.Faulted) clt.Abort(); else clt.Close();
        }

        protected void Page_Load(object sender, EventArgs e)
        {            
            try
            { 
                // Login stores the session's own ID under Sessionid; a missing or different value
                // sends the user to Default.aspx.
                if (Session["Sessionid"] != null && Session["Sessionid"].ToString() == Session.SessionID.ToString())
                {
                    Userid = Session["Userid"].ToString().ToUpper();
                    userType = Session["UserType"].ToString().ToUpper();
                    // Request is cleared before the service call and set back to true only after a
                    // bind or in the catch; while it is false a load returns without fetching or
                    // binding.
                    if ((bool)Session["Request"])
                    {
                        if (mv != null)
                        {
                            mv.Clear();
                        }
                        Session["Request"] = false;
                        mv = clt.GetMainViewNot(userType, Userid).ToList();
                    }
                    else
                    {
                        return;
                    }
                    if (mv != null)
                    {
                        gvmain.DataSource = mv;
                        gvmain.DataBind();
                        gvmain.UseAccessibleHeader = true;
                        // Putting the header and footer rows in the TableHeader and TableFooter
                        // sections makes the table render thead and tfoot; these rows exist only
                        // after DataBind.
                        gvmain.HeaderRow.TableSection = TableRowSection.TableHeader;
                        gvmain.FooterRow.TableSection = TableRowSection.TableFooter;
                        Session["Request"] = true;
                    }
                }
                else
                {
                    // Redirect with its default end-response raises ThreadAbortException, which
                    // the catch below also receives, so it is logged and Request is set to true.
                    Response.Redirect("Default.aspx");
                }
            }
            catch (Exception ex)
            {
                Session["Request"] = true;
                LogWriter.WriteLog(this, ex);
            }
        }

        protected void gvmain_RowDataBound(object sender, GridViewRowEventArgs e)
        {
                        
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                Totals[0] += Convert.ToDouble(DataBinder.Eval(e.Row.DataItem, "Deposit"));
                // The tooltip on cell 4 shows the client code and that row's Deposit to two
                // decimals, with a line break inside the title.
                e.Row.Cells[4].Attributes.Add("title", DataBinder.Eval(e.Row.DataItem, "ClientCode").ToString() + " has Deposit\r\n" + Convert.ToDouble(DataBinder.Eval(e.Row.DataItem, "Deposit")).ToString("0.00"));
                Totals[1] += Convert.ToDouble(DataBinder.Eval(e.Row.DataItem, "Collateral"));
                Totals[2] += Convert.ToDouble(DataBinder.Eval(e.Row.DataItem, "CashNetValue"));
                // Margin change from the previous figures: SpanMargin 100, Exposure 50,
                // PreSpanMargin 80 and PreExposure 40 add 30 here and 150 to Totals[4].
                Totals[3] += (Convert.ToDouble(DataBinder.Eval(e.Row.DataItem, "SpanMargin")) + Convert.ToDouble(DataBinder.Eval(e.Row.DataItem, "Exposure")) -
                    (Convert.ToDouble(DataBinder.Eval(e.Row.DataItem, "PreSpanMargin")) + Convert.ToDouble(DataBinder.Eval(e.Row.DataItem, "PreExposure"))));
                Totals[4] += (Convert.ToDouble(DataBinder.Eval(e.Row.DataItem, "SpanMargin")) + Convert.ToDouble(DataBinder.Eval(e.Row.DataItem, "Exposure")));
                // The four MTM fields summed; each is also kept alone in Totals 6, 7, 8 and 11.
                Totals[5] +=  Convert.ToDouble(DataBinder.Eval(e.Row.DataItem, "CashMtm")) + Convert.ToDouble(DataBinder.Eval(e.Row.DataItem, "FoMtm")) +
                            Convert.ToDouble(DataBinder.Eval(e.Row.DataItem, "OpMtm")) + Convert.ToDouble(DataBinder.Eval(e.Row.DataItem, "HoldMtm"));
                Totals[6] += Convert.ToDouble(DataBinder.Eval(e.Row.DataItem, "CashMtm"));
                Totals[7] += Convert.ToDouble(DataBinder.Eval(e.Row.DataItem, "FoMtm"));
                Totals[8] += Convert.ToDouble(DataBinder.Eval(e.Row.DataItem, "OpMtm"));
                // Sell minus buy premium, so 500 sold and 200 bought adds 300.
                Totals[9] += (Convert.ToDouble(DataBinder.Eval(e.Row.DataItem, "SellPremium")) - Convert.ToDouble(DataBinder.Eval(e.Row.DataItem, "BuyPremium")));
                Totals[10] += Convert.ToDouble(DataBinder.Eval(e.Row.DataItem, "NetOptionValue"));
                Totals[11] += Convert.ToDouble(DataBinder.Eval(e.Row.DataItem, "HoldMtm"));
                Totals[12] += Convert.ToDouble(DataBinder.Eval(e.Row.DataItem, "PreHoldingValue"));
                Totals[13] += Convert.ToDouble(DataBinder.Eval(e.Row.DataItem, "SpanMargin"));
                Totals[14] += Convert.ToDouble(DataBinder.Eval(e.Row.DataItem, "Exposure"));
                Totals[15] += Convert.ToDouble(DataBinder.Eval(e.Row.DataItem, "PreSpanMargin"));
                Totals[16] += Convert.ToDouble(DataBinder.Eval(e.Row.DataItem, "PreExposure"));                
                Totals[17] += Convert.ToDouble(DataBinder.Eval(e.Row.DataItem, "VAR"));
                Totals[18] += Convert.ToDouble(DataBinder.Eval(e.Row.DataItem, "FoNetValue"));
            }

            if (e.Row.RowType == DataControlRowType.Footer)
            {
                e.Row.Cells[2].Text = "Totals";
                for (int i = 0; i < 19; i++)
                {
                    // Two rows with Deposit 1000.5 and 250 show 1250.50 in cell 3.
                    e.Row.Cells[i+3].Text = Totals[i].ToString("0.00");
                }
            }
        }

        protected void gvmain_RowCreated(object sender, GridViewRowEventArgs e)
        {
        }
    }
}
