/*
 * Shows a margin summary from the service for the logged-in user and user type. The load continues
 * only when the stored Sessionid matches the live session; otherwise the user goes to
 * Default.aspx. The session's Request flag alternates, so a load that finds it false only re-arms
 * it and returns without binding.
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
    public partial class ExpPosition : System.Web.UI.Page
    {
        RmsServiceClient clt;
        public ExpPosition()
        {
            clt = new RmsServiceClient("IRmsService");
        }
        protected void Page_Unload(object sender, EventArgs e)
        {
            if (clt.State == System.ServiceModel.CommunicationState.Faulted) clt.Abort(); else clt.Close();
        }
        string Userid, userType;
        List<ExchangeSummary> fn;
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (Session["Sessionid"] != null && Session["Sessionid"].ToString() == Session.SessionID.ToString())
                {
                    // Both session values are upper-cased before they are passed to the service.
                    Userid = Session["Userid"].ToString().ToUpper();
                    userType = Session["UserType"].ToString().ToUpper();
                    if ((bool)Session["Request"])
                    {
                        Session["Request"] = false;
                        fn = clt.GetMarginSummary(userType, Userid).ToList<ExchangeSummary>();
                    }
                    else
                    {
                        Session["Request"] = true;
                        return;
                    }
                    // The header and footer rows go into thead and tfoot so table styling and
                    // scripts can tell them apart from data rows.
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
        /// <summary>
        /// Goes to the login page, which signs the user out and clears the session on a fresh GET.
        /// </summary>
        protected void btn_Click(object sender, ImageClickEventArgs e)
        {
            Response.Redirect("Default.aspx");
        }
    }
}
