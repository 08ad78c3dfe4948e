namespace RMSWEBNEW
{
    public partial class Mainview1
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        protected global::System.Web.UI.WebControls.ImageButton btn;
        protected global::System.Web.UI.WebControls.GridView gvmain;
    }
}
