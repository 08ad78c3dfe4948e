/*
 * Mainviewnew is a page whose load does nothing, and old_Default is a login form. On first load
 * old_Default signs out, clears the session and makes the browser submit the form at once.
 * Button1_Click checks the user name and password with the RMS service. On success it fills the
 * session keys that the main-view and margin pages read, then redirects.
 */
using System;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace RMSWEBNEW
{
    public class Mainviewnew : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected ImageButton btn;
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }

    public class old_Default : System.Web.UI.Page
    {
        RmsServiceClient clt;
        RMSCLIENT.ClientGlobal.LoginData LD;
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox TextBox3;
        protected System.Web.UI.WebControls.TextBox TextBox4;
        protected ImageButton Submit;
        protected System.Web.UI.WebControls.Label status;
        public old_Default()
        {
            clt = new RmsServiceClient("IRmsService");
            LD = new RMSCLIENT.ClientGlobal.LoginData();
        }
        protected void Page_Unload(object sender, EventArgs e)
        {
            if (clt.State == System.ServiceModel.CommunicationState.Faulted) clt.Abort(); else clt.Close();
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {                
                // The startup script clicks the element whose id contains Submit once the document
                // is ready, posting the form without user action.
                string script = "$(document).ready(function () { $('[id*=Submit]').click(); });";
                ClientScript.RegisterStartupScript(this.GetType(), "load", script, true);
                // A fresh GET drops any earlier forms login and session values before a new login.
                System.Web.Security.FormsAuthentication.SignOut();
                Session.Clear();
            }
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            try
            {
                // Both boxes need at least two characters; otherwise focus goes back to the
                // user-name box.
                if (TextBox3.Text.Length >= 2 && TextBox4.Text.Length >= 2)
                {                    
                    LD.UserName = TextBox3.Text.ToString();
                    LD.Password = TextBox4.Text.ToString();
                    LD.UserType = clt.GetLogin(LD.UserName, LD.Password, "Y");
                    // GetLogin returns the user type, and an empty string means the login failed.
                    if (LD.UserType != "")
                    {
                        Session["Userid"] = LD.UserName;
                        Session["TM"] = "";
                        Session["UserType"] = LD.UserType;
                        // Other pages compare Sessionid with Session.SessionID, and Request true
                        // lets their first load fetch data.
                        Session["Sessionid"] = Session.SessionID.ToString();
                        Session["Request"] = true;
                        // Issues a persistent forms-authentication cookie; then the EXCH user with
                        // an admin type in any letter case goes to ExpPosition.aspx and everyone
                        // else to Mainview1.aspx.
                        System.Web.Security.FormsAuthentication.RedirectFromLoginPage(LD.UserName, true);
                        if (LD.UserName == "EXCH" && LD.UserType.ToUpper() == "ADMIN")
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
                        // On a failed login the keys the other pages check are cleared and Request
                        // is set false.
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
                // Any error, including one from the service call, is shown as its message in the
                // status label.
                status.Text = ex.Message;
            }
        }
    }

}
