namespace RMSWEBNEW
{
    public partial class _Default
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox TextBox3;
        protected global::System.Web.UI.WebControls.TextBox TextBox4;
        protected global::System.Web.UI.WebControls.CheckBox TM;
        protected global::System.Web.UI.WebControls.ImageButton Submit;
        protected global::System.Web.UI.WebControls.Label status;
    }
}
