namespace Leave_request
{
    public partial class LeavesAvailed
    {
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Button btnLogOut;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl searchHolder;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtName;
        protected global::System.Web.UI.WebControls.Button btnAll;
        protected global::System.Web.UI.WebControls.GridView gvLeave;
        protected global::System.Web.UI.WebControls.Label lblError;
    }
}
