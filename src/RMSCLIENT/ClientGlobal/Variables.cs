/*
 * Shared client-side state and plain data shapes used by the web pages. Variables holds static
 * fields that every request in the application domain shares. LoginData carries a user's
 * credentials and the user type that the login service returns. mainviewnew is the flat row that
 * Mainview1 builds for one account setting, with derived margin totals added. The other classes
 * are property bags with no logic.
 */
using RMSWEBNEW;
using System;
using System.Collections.Generic;

namespace RMSCLIENT.ClientGlobal
{
    class Variables
    {
        public static int RefreshTime = 5000;
        /// <summary>
        /// Null until some code assigns a list, so readers must check for null before adding to it
        /// or iterating it.
        /// </summary>
        public static List<SrvMessage> SrvMsg = null;
        /// <summary>
        /// Static, so a single LoginData is shared by every request and user in the application
        /// rather than kept per session.
        /// </summary>
        public static LoginData LD;
    }

    public class SrvMessage
    {
        public int MsgType { get; set; }
        public string Message { get; set; }
        public DateTime MsgTime { get; set; }
    }
    public class Segment_information
    {
        public string Segment { get; set; }
        public string TradeTime { get; set; }
        public string SegmentType { get; set; }
    }
    public class Alertclient
    {
        public string ClientCode { get; set; }
        public string AlertMessage { get; set; }
    }
    public class LoginData
    {

        /// <summary>
        /// User name, password and security start as empty strings and LoginSuccess as false;
        /// UserType and Message stay null until assigned.
        /// </summary>
        public LoginData()
        {
            this._sUserName = "";
            this._sPassword = "";
            this._bLogin = false;
            this._sSecurity = "";
        }

        private string _sSecurity;
        public string Security
        {
            get { return this._sSecurity; }
            set
            {
                if ((this._sSecurity == value)) return;
                this._sSecurity = value;
            }
        }
        private string _sUserName;
        public string UserName
        {
            get { return this._sUserName; }
            set { _sUserName = value; }
        }
        private string _sUserType;
        private string _sPassword;
        public string Password
        {
            get { return this._sPassword; }
            set { _sPassword = value; }
        }
        private bool _bLogin;
        
        public bool LoginSuccess
        {
            get { return _bLogin; }
            set { _bLogin = value; }
        }
        private string _sMessage;
        public string Message
        {
            get { return _sMessage; }
            set { _sMessage = value; }
        }
        public string UserType
        {
            get { return _sUserType; }
            set { _sUserType = value; }
        }

    }
    /// <summary>
    /// Row shape for the grid when the Accountid setting is 10512; Mainview1 computes TotalMargin,
    /// TotalDeposit and Util from the other fields instead of taking them from the service.
    /// </summary>
    public class mainviewnew
    {
        public string Branch { get; set; }
        public string ClientCode { get; set; }
        public string Name { get; set; }
        public double Deposit { get; set; }
        public double Collateral { get; set; }
        
        public double SpanMargin { get; set; }
        public double Exposure { get; set; }
        public double FoMtm { get; set; }
        public double OpMtm { get; set; }
        public double SellPremium { get; set; }
        public double BuyPremium { get; set; }
        public double PremiumNetValue { get; set; }
        public double TotalMargin { get; set; }
        public double TotalDeposit { get; set; }
        public double Util { get; set; }
    }
    /// <summary>
    /// Values are held by position in mvaluesName rather than by name, so each value's meaning
    /// depends on its index.
    /// </summary>
    public class MainviewCust
    {
        public string Branch { get; set; }
        public string ClientCode { get; set; }
        public string Name { get; set; }
        public List<double> mvaluesName { get; set; }
    }
}
