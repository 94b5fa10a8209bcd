namespace Leave_request
{
    public partial class ChangePassword
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Button btnLogOut;

        protected global::System.Web.UI.WebControls.Label lblempId;

        protected global::System.Web.UI.WebControls.Label Label2;

        protected global::System.Web.UI.WebControls.TextBox txtUserID;

        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::System.Web.UI.WebControls.TextBox txtOldpwd;

        protected global::System.Web.UI.WebControls.Label lblpwd;

        protected global::System.Web.UI.WebControls.TextBox txtpwd;

        protected global::System.Web.UI.WebControls.Button btnChange;

        protected global::System.Web.UI.WebControls.Label lblMsg;
    }
}
