namespace RMSWEB
{
    public partial class MarginRequirement
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lbl1;

        protected global::System.Web.UI.WebControls.GridView gvmain;
    }
}
