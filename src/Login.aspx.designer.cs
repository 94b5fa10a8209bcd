namespace Leave_request
{
    public partial class Login
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtusrName;
        protected global::System.Web.UI.HtmlControls.HtmlInputPassword txtPwd;
        protected global::System.Web.UI.WebControls.Button btnLogin;
        protected global::System.Web.UI.WebControls.Label lblError;
    }
}
