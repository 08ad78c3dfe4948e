/*
 * Per-client margin grid for the logged-in user. Page_Load checks the session, then, when the
 * Request flag is armed, fetches rows with the user type, user id and TM flag. The Accountid
 * setting selects the row shape: a projection with derived totals for 10512, a copy with Risk
 * recomputed for 7436, or the raw rows for any other value. An empty result redirects to
 * Mainview2.aspx. While rows bind, RowDataBound colours negative cells through gvmain_RowCreated
 * and, when the Totals setting is Y, accumulates column sums that it writes into the footer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using WcfRmsService;
using System.Drawing;
using RMSCLIENT.ClientGlobal;
namespace RMSWEBNEW
{
    public partial class Mainview1 : System.Web.UI.Page
    {
        /// <summary>
        /// One service client per page instance. Page_Unload aborts it when it is faulted, since
        /// closing a faulted channel throws, and closes it otherwise.
        /// </summary>
        RmsServiceClient clt;
        public Mainview1()
        {
            clt = new RmsServiceClient("IRmsService");
        }
        protected void Page_Unload(object sender, EventArgs e)
        {
            if (clt.State == System.ServiceModel.CommunicationState.Faulted) clt.Abort(); else clt.Close();
        }
        /// <summary>
        /// Raw service rows; these are bound directly when Accountid matches neither special case.
        /// </summary>
        List<MainView> mvc;
        /// <summary>
        /// Projection built when Accountid is 10512.
        /// </summary>
        List<mainviewnew> mv;
        /// <summary>
        /// Copy built when Accountid is 7436, with Risk recomputed.
        /// </summary>
        List<MainView> mv2;
        /// <summary>
        /// Running column sums for the footer. A new page instance is created for each request, so
        /// the sums start at zero on every bind. The 13689 layout uses indexes 0 to 10 and the
        /// other layout uses 0 to 18.
        /// </summary>
        double[] Totals = new double[20];
        List<double> tot = new List<double>();
        string Userid, userType,decclient,sexchange;
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Only a successful login sets Sessionid; without it the user is sent back to
                // Default.aspx.
                if (Session["Sessionid"] != null)
                {
                    // Userid, UserType and TM must all be in the session, or ToString throws and
                    // the catch logs the error.
                    Userid = Session["Userid"].ToString().ToUpper();
                    userType = Session["UserType"].ToString().ToUpper();
                    // TM is TMWISE when the login checkbox was ticked and empty otherwise; apart
                    // from upper-casing it reaches the service unchanged.
                    sexchange = Session["TM"].ToString().ToUpper();
                    // A stored id that does not match the live session id sends the user back to
                    // log in.
                    if (Session["Sessionid"].ToString() == Session.SessionID.ToString())
                    {
                        // The Request flag alternates. When true, this load fetches and binds;
                        // when false, it re-arms the flag and returns without binding. Login sets
                        // it to true.
                        if ((bool)Session["Request"])
                        {
                            if (mvc != null)
                            {
                                mvc.Clear();
                            }
                            if (mv != null)
                            {
                                mv.Clear();
                            }
                            
                            // The flag is cleared before the fetch. Each branch below sets it back
                            // to true after binding or redirecting, and the catch does the same on
                            // failure.
                            Session["Request"] = false;
                            mvc = clt.GetMainView(userType, Userid, sexchange).ToList<MainView>();
                            // Accountid picks the grid's row shape: 10512, 7436, or the raw
                            // service rows for any other value.
                            if (System.Configuration.ConfigurationManager.AppSettings["Accountid"] == "10512")
                            {
                                // TotalMargin is SpanMargin plus Exposure, minus PremiumNetValue
                                // only when PremiumNetValue is negative, which raises the margin.
                                // Util is that margin as a percentage of Deposit plus Collateral.
                                // Example: SpanMargin 1000, Exposure 500, PremiumNetValue -200,
                                // Deposit 3000 and Collateral 1000 give TotalMargin 1700,
                                // TotalDeposit 4000 and Util 42.5. With PremiumNetValue 300 the
                                // margin stays 1500 and Util is 37.5.
                                mv = mvc.Select(m => new mainviewnew
                                {
                                    Branch = m.Branch,
                                    ClientCode = m.ClientCode,
                                    Name = m.Name,
                                    Deposit = m.Deposit,
                                    Collateral = m.Collateral,
                                    SpanMargin = (double)m.SpanMargin,
                                    Exposure = (double)m.Exposure,
                                    FoMtm = m.FoMtm,
                                    OpMtm = m.OpMtm,
                                    SellPremium = m.SellPremium,
                                    BuyPremium = m.BuyPremium,
                                    PremiumNetValue = m.PremiumNetValue,
                                    TotalMargin = (double)(m.SpanMargin + m.Exposure) - ((m.PremiumNetValue < 0) ? m.PremiumNetValue : 0),
                                    TotalDeposit = m.Deposit + m.Collateral,
                                    Util = (double)((m.SpanMargin + m.Exposure) - (decimal)((m.PremiumNetValue < 0) ? m.PremiumNetValue : 0)) / ((m.Deposit + m.Collateral) > 0 ? (m.Deposit + m.Collateral) : 0) * 100
                                }).ToList<mainviewnew>();
                                if (mv != null)
                                {
                                    if (mv.Count > 0)
                                    {
                                        gvmain.DataSource = mv;
                                        gvmain.DataBind();
                                        gvmain.UseAccessibleHeader = true;
                                        // This line needs the footer enabled in the grid markup,
                                        // because FooterRow is null when no footer is shown.
                                        gvmain.HeaderRow.TableSection = TableRowSection.TableHeader;
                                        gvmain.FooterRow.TableSection = TableRowSection.TableFooter;
                                        Session["Request"] = true;
                                    }
                                    else
                                    {
                                        // Passing false keeps this method running, so the flag is
                                        // still set to true after the redirect is queued.
                                        Response.Redirect("Mainview2.aspx", false);
                                        Session["Request"] = true;
                                    }
                                }

                            }
                            else if (System.Configuration.ConfigurationManager.AppSettings["Accountid"] == "7436")
                            {
                                // Copies every field one for one except Risk, which becomes
                                // Deposit minus the sum of SpanMargin and Exposure, rounded to two
                                // places. Example: Deposit 5000, SpanMargin 3000.456 and Exposure
                                // 1000 give 999.544, stored as 999.54.
                                mv2 = mvc.Select(m => new MainView
                                {
                                    Region = m.Region,
                                    Branch = m.Branch,
                                    SubBranch = m.SubBranch,
                                    ClientCode = m.ClientCode,
                                    Name = m.Name,
                                    Deposit = m.Deposit,
                                    Collateral = m.Collateral,
                                    Unreal = m.Unreal,
                                    REMARKS = m.REMARKS,
                                    Collateral_Nsecd = m.Collateral_Nsecd,
                                    Deposit_Nsecd = m.Deposit_Nsecd,
                                    Deposit_Mcx = m.Deposit_Mcx,
                                    Collateral_Mcx = m.Collateral_Mcx,
                                    Collateral_Nsefo = m.Collateral_Nsefo,
                                    Deposit_Nsefo = m.Deposit_Nsefo,
                                    DepositFlag = m.DepositFlag,
                                    EqFomtm = m.EqFomtm,
                                    CommodityMTM = m.CommodityMTM,
                                    CurrencyMTM = m.CurrencyMTM,
                                    EqFoPremimum = m.EqFoPremimum,
                                    CommodityPremimum = m.CommodityPremimum,
                                    CurrencyPremimum = m.CurrencyPremimum,
                                    SpanMargin = m.SpanMargin,
                                    Exposure = m.Exposure,
                                    comm_Exposure = m.comm_Exposure,
                                    Comm_SpanMargin = m.Comm_SpanMargin,
                                    Curr_Exposure = m.Curr_Exposure,
                                    Curr_SpanMargin = m.Curr_SpanMargin,
                                    PreSpanMargin = m.PreSpanMargin,
                                    PreExposure = m.PreExposure,
                                    FoMtm = m.FoMtm,
                                    FoExposure = m.FoExposure,
                                    OpExposure = m.OpExposure,
                                    FoTurnover = m.FoTurnover,
                                    FoNetValue = m.FoNetValue,
                                    OpMtm = m.OpMtm,
                                    BuyPremium = m.BuyPremium,
                                    SellPremium = m.SellPremium,
                                    PremiumNetValue = m.PremiumNetValue,
                                    HoldMtm = m.HoldMtm,
                                    NetOptionValue = m.NetOptionValue,
                                    VAR = m.VAR,
                                    CashMtm = m.CashMtm,
                                    CashTurnover = m.CashTurnover,
                                    CashNetValue = m.CashNetValue,
                                    PreHoldingValue = m.PreHoldingValue,
                                    PreHoldingValueVar = m.PreHoldingValueVar,
                                    CurHoldingValue = m.CurHoldingValue,
                                    CurHoldingValueVar = m.CurHoldingValueVar,
                                    Risk = Math.Round((m.Deposit - (double)(m.SpanMargin + m.Exposure)), 2),
                                    AddLongMargin = m.AddLongMargin,
                                    AddShortMargin = m.AddShortMargin,
                                    SplLongMargin = m.SplLongMargin,
                                    SplShortMargin = m.SplShortMargin,
                                    CashExposure = m.CashExposure,
                                    Stt = m.Stt,
                                    PreOpValue = m.PreOpValue,
                                    DayFoMtm = m.DayFoMtm,
                                    Charges = m.Charges,
                                    DayOpMtm = m.DayOpMtm,
                                    CashExpHol = m.CashExpHol,
                                    Ben_Holding = m.Ben_Holding,
                                    NonPoa_dpholding = m.NonPoa_dpholding,
                                    Poa_dpholding = m.Poa_dpholding,
                                    DebitDays = m.DebitDays,
                                    NonTradingDays = m.NonTradingDays,
                                    SaleOpMtm = m.SaleOpMtm,
                                    SaleOpValue = m.SaleOpValue,
                                    CASHMARGIN = m.CASHMARGIN,
                                    DeliveryMargin = m.DeliveryMargin,
                                    TenderMargin = m.TenderMargin,
                                    EXPTIMES = m.EXPTIMES,
                                    PayoutPending = m.PayoutPending,
                                    BfsellPremium = m.BfsellPremium,
                                    BfsellMtm = m.BfsellMtm,
                                    PreBuyOpValue = m.PreBuyOpValue,
                                    PreHoldingMemberVar = m.PreHoldingMemberVar,
                                    CurHoldingMemberVar = m.CurHoldingMemberVar,
                                    AsmDn = m.AsmDn

                                }).ToList<MainView>();
                                if (mv2 != null)
                                {
                                    if (mv2.Count > 0)
                                    {
                                        gvmain.DataSource = mv2;
                                        gvmain.DataBind();
                                        gvmain.UseAccessibleHeader = true;
                                        gvmain.HeaderRow.TableSection = TableRowSection.TableHeader;
                                        gvmain.FooterRow.TableSection = TableRowSection.TableFooter;
                                        Session["Request"] = true;
                                    }
                                    else
                                    {
                                        Response.Redirect("Mainview2.aspx", false);
                                        Session["Request"] = true;
                                    }
                                }
                            }
                            else
                            {
                                // For any other Accountid, the service rows are bound unchanged.
                                if (mvc != null)
                                {
                                    if (mvc.Count > 0)
                                    {
                                        gvmain.DataSource = mvc;
                                        gvmain.DataBind();
                                        gvmain.UseAccessibleHeader = true;
                                        gvmain.HeaderRow.TableSection = TableRowSection.TableHeader;
                                        gvmain.FooterRow.TableSection = TableRowSection.TableFooter;
                                        Session["Request"] = true;
                                    }
                                    else
                                    {
                                        Response.Redirect("Mainview2.aspx", false);
                                        Session["Request"] = true;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A load that finds the flag false only re-arms it and leaves the grid
                            // unbound for this response.
                            Session["Request"] = true;
                            return;
                        }
                    }
                    else
                    {
                        Response.Redirect("Default.aspx");
                        return;
                    }
                }
                else
                {
                    Response.Redirect("Default.aspx");
                }
            }
            catch (Exception ex)
            {
                // Resetting the flag lets the next load try the fetch again. A redirect that uses
                // the default endResponse ends the request with a thread abort, and this catch
                // receives that as well.
                Session["Request"] = true;
                LogWriter.Log(ex);
            }
        }
        
        /// <summary>
        /// Runs for each bound row. It first applies the negative-value colouring, because
        /// bound-field cell text is filled in during data binding rather than when the row is
        /// created. When the Totals setting is Y, it adds each data row's values into Totals and
        /// writes them into the footer. The grid builds the footer after all data rows, so the sums
        /// are complete by then. Every property name passed to Eval must exist on the bound row
        /// type, or Eval throws.
        /// </summary>
        protected void gvmain_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            gvmain_RowCreated(sender, e);
            if (System.Configuration.ConfigurationManager.AppSettings["Totals"]=="Y")
            {
                // Accountid 13689 uses its own layout: eleven sums written to cells 2 to 12, with
                // the label in cell 1.
                if (System.Configuration.ConfigurationManager.AppSettings["Accountid"] == "13689")  
                {
                    if (e.Row.RowType == DataControlRowType.DataRow)
                    {
                        // Current margin minus the Pre values. Example: SpanMargin 800, Exposure
                        // 200, PreSpanMargin 600 and PreExposure 100 add 300.
                        Totals[0] += Convert.ToDouble((DataBinder.Eval(e.Row.DataItem, "SpanMargin"))) + Convert.ToDouble((DataBinder.Eval(e.Row.DataItem, "Exposure"))) - (Convert.ToDouble((DataBinder.Eval(e.Row.DataItem, "PreSpanMargin"))) + Convert.ToDouble((DataBinder.Eval(e.Row.DataItem, "PreExposure"))));
                        Totals[1] += Convert.ToDouble((DataBinder.Eval(e.Row.DataItem, "SpanMargin"))) + Convert.ToDouble((DataBinder.Eval(e.Row.DataItem, "Exposure")));
                        Totals[2] += Convert.ToDouble((DataBinder.Eval(e.Row.DataItem, "CashMtm"))) + Convert.ToDouble((DataBinder.Eval(e.Row.DataItem, "FoMtm"))) + Convert.ToDouble((DataBinder.Eval(e.Row.DataItem, "OpMtm")));
                        Totals[3] += Convert.ToDouble((DataBinder.Eval(e.Row.DataItem, "DayFoMtm")));
                        Totals[4] += Convert.ToDouble((DataBinder.Eval(e.Row.DataItem, "DayOpMtm")));
                        Totals[5] += Convert.ToDouble((DataBinder.Eval(e.Row.DataItem, "FoTurnover")));
                        Totals[6] += Convert.ToDouble((DataBinder.Eval(e.Row.DataItem, "SellPremium")));
                        Totals[7] += Convert.ToDouble((DataBinder.Eval(e.Row.DataItem, "BuyPremium")));
                        Totals[8] += Convert.ToDouble((DataBinder.Eval(e.Row.DataItem, "PremiumNetValue")));
                        Totals[9] += Convert.ToDouble((DataBinder.Eval(e.Row.DataItem, "PeakMarginCM")));
                        Totals[10] += Convert.ToDouble((DataBinder.Eval(e.Row.DataItem, "PeakMarginFO")));
                    }
                    if (e.Row.RowType == DataControlRowType.Footer)
                    {
                        // The label goes in cell 1 and sum i in cell i+2, each formatted to two
                        // decimals, so 1234.5 shows as 1234.50.
                        e.Row.Cells[1].Text = "Totals";
                        for (int i = 0; i < 11; i++)
                        {
                            e.Row.Cells[i + 2].Text = Totals[i].ToString("0.00");
                        }
                        return;
                    }
                }
                else
                {
                    // All other accounts: nineteen sums, with the label in cell 2 and sum i in
                    // cell i+3, so each row needs at least 22 cells.
                    if (e.Row.RowType == DataControlRowType.DataRow)
                    {
                        Totals[0] += Convert.ToDouble((DataBinder.Eval(e.Row.DataItem, "Deposit")));
                        // Adds a hover title to cell 4 showing the client code and the deposit on
                        // two lines.
                        e.Row.Cells[4].Attributes.Add("title", DataBinder.Eval(e.Row.DataItem, "ClientCode").ToString() + " has Deposit\r\n" + Convert.ToDouble((DataBinder.Eval(e.Row.DataItem, "Deposit"))).ToString("0.00"));
                        Totals[1] += Convert.ToDouble((DataBinder.Eval(e.Row.DataItem, "Collateral")));
                        Totals[2] += Convert.ToDouble((DataBinder.Eval(e.Row.DataItem, "CashNetValue")));
                        Totals[3] += Convert.ToDouble((DataBinder.Eval(e.Row.DataItem, "SpanMargin"))) + Convert.ToDouble((DataBinder.Eval(e.Row.DataItem, "Exposure"))) - (Convert.ToDouble((DataBinder.Eval(e.Row.DataItem, "PreSpanMargin"))) + Convert.ToDouble((DataBinder.Eval(e.Row.DataItem, "PreExposure"))));
                        Totals[4] += Convert.ToDouble((DataBinder.Eval(e.Row.DataItem, "SpanMargin"))) + Convert.ToDouble((DataBinder.Eval(e.Row.DataItem, "Exposure")));
                        // Adds CashMtm, FoMtm, OpMtm and HoldMtm together; each of the four also
                        // has its own sum, at indexes 6, 7, 8 and 11.
                        Totals[5] += Convert.ToDouble((DataBinder.Eval(e.Row.DataItem, "CashMtm"))) + Convert.ToDouble((DataBinder.Eval(e.Row.DataItem, "FoMtm"))) + Convert.ToDouble((DataBinder.Eval(e.Row.DataItem, "OpMtm"))) + Convert.ToDouble((DataBinder.Eval(e.Row.DataItem, "HoldMtm")));
                        Totals[6] += Convert.ToDouble((DataBinder.Eval(e.Row.DataItem, "CashMtm")));
                        Totals[7] += Convert.ToDouble((DataBinder.Eval(e.Row.DataItem, "FoMtm")));
                        Totals[8] += Convert.ToDouble((DataBinder.Eval(e.Row.DataItem, "OpMtm")));
                        // Net premium for the row is SellPremium minus BuyPremium.
                        Totals[9] += Convert.ToDouble((DataBinder.Eval(e.Row.DataItem, "SellPremium"))) - Convert.ToDouble((DataBinder.Eval(e.Row.DataItem, "BuyPremium")));
                        Totals[10] += Convert.ToDouble((DataBinder.Eval(e.Row.DataItem, "NetOptionValue")));
                        Totals[11] += Convert.ToDouble((DataBinder.Eval(e.Row.DataItem, "HoldMtm")));
                        Totals[12] += Convert.ToDouble((DataBinder.Eval(e.Row.DataItem, "PreHoldingValue")));
                        Totals[13] += Convert.ToDouble((DataBinder.Eval(e.Row.DataItem, "SpanMargin")));
                        Totals[14] += Convert.ToDouble((DataBinder.Eval(e.Row.DataItem, "Exposure")));
                        Totals[15] += Convert.ToDouble((DataBinder.Eval(e.Row.DataItem, "PreSpanMargin")));
                        Totals[16] += Convert.ToDouble((DataBinder.Eval(e.Row.DataItem, "PreExposure")));
                        Totals[17] += Convert.ToDouble((DataBinder.Eval(e.Row.DataItem, "VAR")));
                        Totals[18] += Convert.ToDouble((DataBinder.Eval(e.Row.DataItem, "FoNetValue")));
                    }
                    if (e.Row.RowType == DataControlRowType.Footer)
                    {
                        e.Row.Cells[2].Text = "Totals";
                        for (int i = 0; i < 19; i++)
                        {
                            e.Row.Cells[i + 3].Text = Totals[i].ToString("0.00");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Colours negative numbers in selected data-row cells when the FORMAT setting is Y.
        /// FORMATSTR lists zero-based cell indexes separated by commas, so 4,7 checks cells 4 and
        /// 7. Each entry must be an integer below the row's cell count.
        /// </summary>
        protected void gvmain_RowCreated(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                if (System.Configuration.ConfigurationManager.AppSettings["FORMAT"] == "Y")
                {
                    String[] numbers = System.Configuration.ConfigurationManager.AppSettings["FORMATSTR"].Split(',');
                    foreach (string num in numbers)
                    {
                        int column = Convert.ToInt32(num);
                        if (e.Row.Cells[column].Text != string.Empty)
                        {
                            // Non-empty text must parse as a number. A value below zero gets a red
                            // background and white text; zero and above are left as they are.
                            if (Convert.ToDouble(e.Row.Cells[column].Text) < 0)
                            {
                                e.Row.Cells[column].BackColor = Color.Red;
                                e.Row.Cells[column].ForeColor = Color.White;
                            }
                        }
                    }
                        
                }
            }
        }
        /// <summary>
        /// Logs out: drops the forms-auth cookie, empties and abandons the session, then returns to
        /// the login page.
        /// </summary>
        protected void btn_Click(object sender, ImageClickEventArgs e)
        {
            System.Web.Security.FormsAuthentication.SignOut();
            Session.Clear();
            Session.Abandon();
            Response.Redirect("Default.aspx");
        }
    }
}
