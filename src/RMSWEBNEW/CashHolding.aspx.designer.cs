namespace RMSWEBNEW
{
    public partial class CashHolding
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lbl1;
        protected global::System.Web.UI.WebControls.GridView gvmain;
    }
}
