/*
 * Login page. A first GET signs the user out, empties the session and registers a script that
 * clicks Submit once the document is ready, so the form posts back straight away. Submit_Click
 * asks the service for the user's type. A non-empty answer fills the session keys that other pages
 * read and redirects to a landing page; an empty answer clears those keys.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using RMSCLIENT.ClientGlobal;
using System.Web.Security;

namespace RMSWEBNEW
{
    public partial class _Default : System.Web.UI.Page
    {
        RmsServiceClient clt;
        LoginData LD;
        public _Default()
        {
            clt = new RmsServiceClient("IRmsService");
            LD = new LoginData();
        }
        protected void Page_Unload(object sender, EventArgs e)
        {
            if (clt.State == System.ServiceModel.CommunicationState.Faulted) clt.Abort(); else clt.Close();
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                string script = "$(document).ready(function () { $('[id*=Submit]').click(); });";
                ClientScript.RegisterStartupScript(GetType(), "load", script, true);
                FormsAuthentication.SignOut();
                Session.Clear();
            }
        }

        protected void Submit_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                // Both boxes need at least one character; otherwise focus returns to the user name
                // box and the service is not called.
                if ((TextBox3.Text.Length >= 1) && (TextBox4.Text.Length >= 1))
                {
                    LD.UserName = TextBox3.Text.ToString();
                    LD.Password = TextBox4.Text.ToString();
                    // The returned user type is the only success signal, and an empty string means
                    // the login was refused.
                    LD.UserType = clt.GetLogin(LD.UserName, LD.Password, "Y");
                    if (LD.UserType != "")
                    {
                        Session["Userid"] = LD.UserName;
                        if (TM.Checked)
                        {
                            Session["TM"] = "TMWISE";
                        }
                        else
                        {
                            Session["TM"] = "";
                        }
                        Session["UserType"] = LD.UserType;
                        // Other pages compare this stored id with the live session id and send the
                        // user back here when the two differ.
                        Session["Sessionid"] = Session.SessionID.ToString();
                        // Arms the first data fetch on the landing page.
                        Session["Request"] = true;
                        FormsAuthentication.RedirectFromLoginPage(LD.UserName, true);
                        // Only the user name EXCH with an ADMIN type, compared case-insensitively
                        // for the type, lands on ExpPosition; every other login opens Mainview1.
                        if ((LD.UserName == "EXCH") && (LD.UserType.ToUpper() == "ADMIN"))
                        {
                            Response.Redirect("ExpPosition.aspx", false);
                        }
                        else
                        {
                            Response.Redirect("Mainview1.aspx", false);
                        }
                    }
                    else
                    {
                        LD = null;
                        Session["Userid"] = null;
                        Session["UserType"] = null;
                        Session["Sessionid"] = null;
                        Session["Request"] = false;
                    }
                }
                else
                {
                    TextBox3.Focus();
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a failed service call, shows its message in the status
                // label.
                status.Text = ex.Message;
            }
        }
    }
}
