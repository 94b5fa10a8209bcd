namespace Leave_request
{
    public partial class requestaprroval
    {
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.HyperLink lnkLeaves;
        protected global::System.Web.UI.WebControls.Label lblWelcomename;
        protected global::System.Web.UI.WebControls.Button btnLogOut;
        protected global::System.Web.UI.WebControls.TextBox txtloaction;
        protected global::System.Web.UI.WebControls.TextBox txtleavetype;
        protected global::System.Web.UI.WebControls.TextBox txtstrtDate;
        protected global::System.Web.UI.WebControls.TextBox txtenddate;
        protected global::System.Web.UI.WebControls.TextBox txtstrrttime;
        protected global::System.Web.UI.WebControls.TextBox txtendTime;
        protected global::System.Web.UI.WebControls.TextBox txttotsalhr;
        protected global::System.Web.UI.WebControls.TextBox txtleavedur;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea ReasonforLeave;
        protected global::System.Web.UI.WebControls.Label Label12;
        protected global::System.Web.UI.WebControls.Button btnApprove;
        protected global::System.Web.UI.WebControls.Button btnDisapprove;
        protected global::System.Web.UI.WebControls.Label lblError;
    }
}
