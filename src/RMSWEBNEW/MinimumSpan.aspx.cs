/*
 * Builds a per-symbol margin table for a chosen segment and expiry. The button handler first
 * checks that the session id stored at login matches the live session. It then uses the Session
 * "Request" flag to decide whether to fetch, and pulls margin rows from the WCF client for the
 * user type, user id and selected segment. GetSymbolMargins keeps only the rows whose expiry
 * matches the typed date and turns each into a SymbolMargin using formulas specific to the
 * segment. The result is bound to the grid with header and footer sections, and the client is
 * closed or aborted when the page unloads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using RMSWEBNEW.RmsService1References;


namespace RMSWEBNEW
{
    public class MinimumSpan : System.Web.UI.Page
    {
        private RmsService1Client clt1;
        private DateTime expdt;
        /// <summary>
        /// Raw margin rows from the service, filled in GO_Click and read by GetSymbolMargins within
        /// the same request; each request gets a new page instance, so it starts null.
        /// </summary>
        private List<WcfRmsService.SymbolMarginReq> mr1;
        private string dtex;
        protected HtmlForm example;
        protected DropDownList DropDownList1;
        protected TextBox dfexpdate;
        protected Button GO;
        protected GridView gvmain;
        
        public MinimumSpan()
        {
            clt1 = new RmsService1Client("IRmsService1");
        }
        protected void Page_Unload(object sender, EventArgs e)
        {
            // A faulted WCF channel cannot be closed gracefully, so it is aborted; otherwise Close
            // shuts it down normally.
            if (clt1.State == System.ServiceModel.CommunicationState.Faulted) clt1.Abort(); else clt1.Close();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            
        }

        protected void GO_Click(object sender, EventArgs e)
        {
            try
            {
                // The page proceeds only when the id stored at login equals the current ASP.NET
                // session id; anything else is sent to Default.aspx.
                if (Session["Sessionid"] != null && Session["Sessionid"].ToString() == Session.SessionID.ToString())
                {
                    // Session "Request" works as a toggle: when true, the fetch runs and the flag
                    // is cleared; when already false, this click only sets it back to true and
                    // returns without binding. The cast throws if the key was never set, and the
                    // catch block then sets it to true.
                    if ((bool)Session["Request"])
                    {
                        Session["Request"] = false;
                        dtex = dfexpdate.Text;
                        // User type and user id are upper-cased before the call; the segment code
                        // from the drop-down also chooses the formula branch in GetSymbolMargins.
                        mr1 = this.clt1.GetMarginRequirment(Session["UserType"].ToString().ToUpper(), Session["Userid"].ToString().ToUpper(), DropDownList1.SelectedValue).ToList();
                    }
                    else
                    {
                        Session["Request"] = true;
                        return;
                    }
                    // ToList throws rather than returning null, so once the service call succeeds
                    // this branch runs and restores the flag for the next click.
                    if (mr1 != null)
                    {
                        gvmain.DataSource = GetSymbolMargins();
                        gvmain.DataBind();
                        gvmain.UseAccessibleHeader = true;
                        // TableSection makes the grid render its header and footer in thead and
                        // tfoot; it must follow DataBind, because those rows exist only after
                        // binding.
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
                // Resetting the flag here keeps a failed fetch from leaving the next click on the
                // skip path.
                Session["Request"] = true;
                LogWriter.WriteLog(this, ex);
            }
        }


        /// <summary>
        /// Returns null when the selected segment matches none of the cases, which gives the grid
        /// no data.
        /// </summary>
        private List<SymbolMargin> GetSymbolMargins()
        {
            List<SymbolMargin> list1 = null;
            switch (DropDownList1.SelectedValue)
            {
                case "NSEFO":
                    // Rows are kept when the expiry, formatted as two-digit day, two-digit month
                    // and four-digit year, equals the textbox text exactly; '/' in the format
                    // becomes the current culture's date separator. Here ExpMargin is a percent of
                    // Price and SpanMargin is per unit: Price 200, ExpMargin 5, SpanMargin 30 and
                    // LotSize 100 give ExpMargin 10, TotalMargin 40, lot figures 3000, 1000 and
                    // 4000, Spanper 15, expper 5, Totalper 20 and LotValue 20000.
                    list1 = mr1.Where(x => x.Expirydate.ToString("dd/MM/yyyy") == dfexpdate.Text.ToString()).Select(m => new SymbolMargin
                    {
                        Symbol = m.Symbol,
                        Expirydate = m.Expirydate,
                        SpanMargin = m.SpanMargin,
                        ExpMargin = (((m.Price * m.ExpMargin) / 100) ),
                        TotalMargin = (((m.Price * m.ExpMargin) / 100) + m.SpanMargin),
                        SpanMarginlot = (m.SpanMargin * m.LotSize),
                        ExpMarginlot = ((m.Price * m.ExpMargin) / 100 * m.LotSize),
                        TotalMarginlot = (((m.Price * m.ExpMargin) / 100) + m.SpanMargin) * m.LotSize,
                        Spanper = (m.SpanMargin / m.Price) * 100,
                        expper = ((m.Price * m.ExpMargin) / 100) / m.Price * 100,
                        Totalper = ((m.SpanMargin +  (m.Price * m.ExpMargin) / 100) / m.Price) * 100,
                        LotSize = m.LotSize,
                        Price=m.Price,
                        LotValue=m.Price*m.LotSize
                    }).ToList();
                    break;

                case "BSEFO":
                    // Same formulas as the NSEFO branch, so the example there applies unchanged.
                    list1 = mr1.Where(x => x.Expirydate.ToString("dd/MM/yyyy") == dfexpdate.Text.ToString()).Select(m => new SymbolMargin
                    {
                        Symbol = m.Symbol,
                        Expirydate = m.Expirydate,
                        SpanMargin = m.SpanMargin,
                        ExpMargin = (((m.Price * m.ExpMargin) / 100)),
                        TotalMargin = (((m.Price * m.ExpMargin) / 100) + m.SpanMargin),
                        SpanMarginlot = (m.SpanMargin * m.LotSize),
                        ExpMarginlot = ((m.Price * m.ExpMargin) / 100 * m.LotSize),
                        TotalMarginlot = (((m.Price * m.ExpMargin) / 100) + m.SpanMargin) * m.LotSize,
                        Spanper = (m.SpanMargin / m.Price) * 100,
                        expper = ((m.Price * m.ExpMargin) / 100) / m.Price * 100,
                        Totalper = ((m.SpanMargin + (m.Price * m.ExpMargin) / 100) / m.Price) * 100,
                        LotSize = m.LotSize,
                        Price = m.Price,
                        LotValue = m.Price * m.LotSize
                    }).ToList();
                    break;

                case "MCXFO":
                    // ExpMargin is taken as an amount per unit, not a percent: Price 200,
                    // ExpMargin 10, SpanMargin 30 and LotSize 100 give TotalMargin 40,
                    // TotalMarginlot 4000, Spanper 15, expper 5 and Totalper 20.
                    list1 = mr1.Where(x => x.Expirydate.ToString("dd/MM/yyyy") == dfexpdate.Text.ToString()).Select(m => new SymbolMargin
                    {
                        Symbol = m.Symbol,
                        Expirydate = m.Expirydate,
                        SpanMargin = m.SpanMargin,
                        ExpMargin = (m.ExpMargin),
                        TotalMargin = ((m.ExpMargin) + m.SpanMargin),
                        SpanMarginlot = (m.SpanMargin * m.LotSize),
                        ExpMarginlot = (m.ExpMargin * m.LotSize),
                        TotalMarginlot = (((m.ExpMargin) + m.SpanMargin) * m.LotSize),
                        Spanper = (m.SpanMargin / m.Price) * 100,
                        expper = (m.ExpMargin) / m.Price * 100,
                        Totalper = ((m.SpanMargin + (m.ExpMargin)) / m.Price) * 100,
                        LotSize = m.LotSize,
                        Price = m.Price,
                        LotValue = m.Price * m.LotSize
                    }).ToList();
                    break;

                case "MCX":
                    // SpanMargin is treated as a per-lot amount, and percentages are taken against
                    // Price × LotSize × comultiplier; SpanMargin, ExpMargin and ExpMarginlot are
                    // left unset. With Price 50, LotSize 100 and comultiplier 10, that value is
                    // 50000, so SpanMargin 5000 gives Spanper and Totalper 10, and AddLongMargin 2
                    // becomes 50000 / 100 × 2 = 1000.
                    list1 = mr1.Where(x => x.Expirydate.ToString("dd/MM/yyyy") == dfexpdate.Text.ToString()).Select(m => new SymbolMargin
                    {
                        Symbol = m.Symbol,
                        Expirydate = m.Expirydate,
                        SpanMarginlot = (m.SpanMargin),
                        TotalMarginlot = (m.SpanMargin ),
                        Spanper = (m.SpanMargin / (m.Price * m.LotSize * m.comultiplier)) * 100,
                        Totalper = (m.SpanMargin / (m.Price * m.LotSize * m.comultiplier)) * 100,
                        LotSize = m.LotSize,
                        Price = m.Price,
                        LotValue = m.Price * m.LotSize * m.comultiplier,
                        AddLongMargin = (((m.Price * m.LotSize * m.comultiplier) / 100) * m.AddLongMargin),
                        AddShortMargin = (((m.Price * m.LotSize * m.comultiplier) / 100) * m.AddShortMargin),
                        SplLongMargin = (((m.Price * m.LotSize * m.comultiplier) / 100) * m.SplLongMargin),
                        SplShortMargin = (((m.Price * m.LotSize * m.comultiplier) / 100) * m.SplShortMargin)
                    }).ToList();
                    break;

                case "NCDEX":
                    // SpanMargin is per unit and multiplied by LotSize for the lot figures,
                    // exposure is a percent of Price scaled to a full lot, and expper is the raw
                    // percent. With Price 200, LotSize 100, comultiplier 1, SpanMargin 30 and
                    // ExpMargin 5: exposure per lot is 1000, TotalMargin 1030, TotalMarginlot
                    // 4000, Spanper 30 / 20000 × 100 × 100 = 15 and Totalper 20.
                    list1 = mr1.Where(x => x.Expirydate.ToString("dd/MM/yyyy") == dfexpdate.Text.ToString()).Select(m => new SymbolMargin
                    {
                        Symbol = m.Symbol,
                        Expirydate = m.Expirydate,
                        SpanMargin = m.SpanMargin,
                        TotalMargin = ((m.Price * m.ExpMargin) / 100) * m.LotSize + (m.SpanMargin ),
                        SpanMarginlot = (m.SpanMargin * m.LotSize),
                        ExpMargin = (((m.Price * m.ExpMargin) / 100) * m.LotSize),
                        ExpMarginlot = (((m.Price * m.ExpMargin) / 100) * m.LotSize),
                        TotalMarginlot = (m.SpanMargin * m.LotSize ) + (((m.Price * m.ExpMargin) / 100) * m.LotSize),
                        Spanper = (m.SpanMargin / (m.Price * m.LotSize * m.comultiplier)) * 100 * m.LotSize,
                        expper = (m.ExpMargin),
                        Totalper = (m.SpanMargin / (m.Price * m.LotSize * m.comultiplier)) * 100 * m.LotSize + (m.ExpMargin),
                        LotSize = m.LotSize,
                        Price = m.Price,
                        LotValue = m.Price * m.LotSize * m.comultiplier,
                        AddLongMargin = (((m.Price * m.LotSize * m.comultiplier) / 100) * m.AddLongMargin),
                        AddShortMargin = (((m.Price * m.LotSize * m.comultiplier) / 100) * m.AddShortMargin),
                        SplLongMargin = (((m.Price * m.LotSize * m.comultiplier) / 100) * m.SplLongMargin),
                        SplShortMargin = (((m.Price * m.LotSize * m.comultiplier) / 100) * m.SplShortMargin)
                    }).ToList();
                    break;

                case "NSECD":
                    // SpanMargin is already per lot here, so it goes straight into SpanMarginlot
                    // and its percent is taken against Price × LotSize: Price 80, LotSize 1000,
                    // SpanMargin 2400 and ExpMargin 2 give ExpMarginlot 1600, TotalMarginlot 4000,
                    // Spanper 3 and Totalper 5.
                    list1 = mr1.Where(x => x.Expirydate.ToString("dd/MM/yyyy") == dfexpdate.Text.ToString()).Select(m => new SymbolMargin
                    {
                        Symbol = m.Symbol,
                        Expirydate = m.Expirydate,
                        SpanMarginlot = (m.SpanMargin),
                        ExpMarginlot = (((m.Price * m.ExpMargin) / 100) * m.LotSize),
                        TotalMarginlot = ((m.Price * m.ExpMargin) / 100) * m.LotSize + (m.SpanMargin ),
                        Spanper = (m.SpanMargin / (m.Price*m.LotSize)) * 100,
                        expper = (m.ExpMargin),
                        Totalper = (m.SpanMargin / (m.Price*m.LotSize)) * 100 + (m.ExpMargin),
                        LotSize = m.LotSize,
                        Price = m.Price,
                        LotValue = m.Price * m.LotSize
                    }).ToList();
                    break;

                case "MCXCD":
                    // Per-unit columns follow the MCXFO branch, but no lot-level margins are
                    // filled and LotValue includes comultiplier.
                    list1 = mr1.Where(x => x.Expirydate.ToString("dd/MM/yyyy") == dfexpdate.Text.ToString()).Select(m => new SymbolMargin
                    {
                        Symbol = m.Symbol,
                        Expirydate = m.Expirydate,
                        SpanMargin = m.SpanMargin,
                        ExpMargin = ((m.ExpMargin)),
                        TotalMargin = (((m.ExpMargin) + m.SpanMargin)),
                        Spanper = (m.SpanMargin / m.Price) * 100,
                        expper = (m.ExpMargin) / m.Price * 100,
                        Totalper = ((m.SpanMargin + (m.ExpMargin) ) / m.Price) * 100,
                        LotSize = m.LotSize,
                        Price = m.Price,
                        LotValue = m.Price * m.LotSize * m.comultiplier
                    }).ToList();
                    break;

                case "BSECD":
                    // Identical to the MCXCD branch.
                    list1 = mr1.Where(x => x.Expirydate.ToString("dd/MM/yyyy") == dfexpdate.Text.ToString()).Select(m => new SymbolMargin
                    {
                        Symbol = m.Symbol,
                        Expirydate = m.Expirydate,
                        SpanMargin = m.SpanMargin,
                        ExpMargin = ((m.ExpMargin ) ),
                        TotalMargin = (((m.ExpMargin) + m.SpanMargin)),
                        Spanper = (m.SpanMargin / m.Price) * 100,
                        expper = (m.ExpMargin ) / m.Price * 100,
                        Totalper = ((m.SpanMargin + (m.ExpMargin) ) / m.Price) * 100,
                        LotSize = m.LotSize,
                        Price = m.Price,
                        LotValue = m.Price * m.LotSize * m.comultiplier
                    }).ToList();
                    break;
                    }
            return list1;
        }
    }
}
