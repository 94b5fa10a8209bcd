namespace Leave_request
{

    public partial class LeaveRequest
    {

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.WebControls.HyperLink lnkLeaves;

        protected global::System.Web.UI.WebControls.Label lblWelcomename;

        protected global::System.Web.UI.WebControls.Button btnLogOut;

        protected global::System.Web.UI.WebControls.DropDownList ddlLocation;

        protected global::System.Web.UI.WebControls.DropDownList ddlleaveType;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl fromdateholder;

        protected global::System.Web.UI.WebControls.TextBox txtFromDate;

        protected global::AjaxControlToolkit.CalendarExtender TextBox1_CalendarExtender;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl todateholder;

        protected global::System.Web.UI.WebControls.Label lblenddate;

        protected global::System.Web.UI.WebControls.TextBox txtToDate;

        protected global::AjaxControlToolkit.CalendarExtender CalendarExtender2;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl FromTimeholder;

        protected global::System.Web.UI.WebControls.TextBox txtfromtime;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ToTimeholder;

        protected global::System.Web.UI.WebControls.TextBox txtToTime;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl hrsHolder;

        protected global::System.Web.UI.HtmlControls.HtmlInputText txthours;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl LeavedurHolder;

        protected global::System.Web.UI.WebControls.DropDownList ddlLeaveDuration;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl RFL_holder;

        protected global::System.Web.UI.HtmlControls.HtmlTextArea ReasonforLeave;

        protected global::System.Web.UI.WebControls.HiddenField hfEmpID;

        protected global::System.Web.UI.WebControls.Button btnSubmit;

        protected global::System.Web.UI.WebControls.Label lblError;
    }
}
