using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace RMSWEBNEW
{
    public partial class deposit : System.Web.UI.Page
    {
        RmsServiceClient clt;
        public deposit()
        {
            clt = new RmsServiceClient("IRmsService");
        }
        string clientcd = string.Empty;
        string sDeposit = string.Empty;
        string Segment = string.Empty;
        double Deposit;
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                clientcd = Request.QueryString["dfClient"].ToUpper();
                Segment = Request.QueryString["dfSegment"].ToUpper();
                sDeposit = Request.QueryString["dfDeposit"].ToUpper();
                if ((clientcd != string.Empty) && (Segment != string.Empty) && (sDeposit != string.Empty))
                {
                    if (double.TryParse(sDeposit, out Deposit))
                    {
                        clientcd = clientcd + "#" + Segment;
                        if (clt.UpdateDeposit(clientcd, Deposit))
                        {
                            Response.Write("OK");
                        }
                    }
                    else
                    {
                        Response.Write("Deposit Value not in format");
                    }
                }
                else
                {
                    Response.Write("Parameter values not provided dfClient,dfSegment,dfDeposit");
                }
            }
            catch (Exception)
            {
                Response.Write("You have not start Combined Rms Contact  zendetia support Team");
            }
        }
    }
}
