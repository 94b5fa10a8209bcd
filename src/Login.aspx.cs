/*
 * Checks a user name and password against tbl_employee_cred and starts the session that the other
 * pages test. The password is passed with the user name through ChangePassword.HashPassword, and
 * the result must equal the stored Password for the same UserId. On a match, the credential's
 * OBTATIA_id becomes Session["UserID"] and the browser goes to LeaveRequest.aspx. Otherwise
 * lblError shows the failure in red.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Configuration;
using System.Data;

namespace Leave_request
{
    public partial class Login : System.Web.UI.Page
    {
        public static string constring = ConfigurationManager.ConnectionStrings["conString"].ConnectionString;
       
        protected void Page_Load(object sender, EventArgs e)
        {
            // Any value of the action query string clears the session on arrival.
            if (Request.QueryString["action"] != null)
            {
                Response.Clear();
                Session.Clear();
            }
        }
        protected void btnLogin_Click(object sender, EventArgs e)
        {
            try
            {
                // Whitespace-only input passes this check; values are trimmed only when the query
                // is built.
                if (txtusrName.Value != "" && txtPwd.Value != "")
                {
                    string UsrName = txtusrName.Value;
                    string Pwd = txtPwd.Value;



                    SqlDataAdapter da;
                    using (SqlConnection Conn = new SqlConnection(constring))
                    {
                        using (SqlCommand qurcmd = new SqlCommand())
                        {
                            qurcmd.CommandType = CommandType.Text;
                            qurcmd.CommandText = "Select top 1 * from tbl_employee_cred where   UserId=@UserName and Password =@Password";
                            qurcmd.Parameters.AddWithValue("@UserName", UsrName.Trim());
                            // Both parts are trimmed before hashing, so surrounding spaces in
                            // either box do not change the hash compared with the stored value.
                            qurcmd.Parameters.AddWithValue("@Password", ChangePassword.HashPassword(UsrName.Trim(), Pwd.Trim()));
                            Conn.Open();
                            qurcmd.Connection = Conn;
                            DataTable dt = new DataTable();

                            da = new SqlDataAdapter(qurcmd);
                            da.Fill(dt);

                            // TOP 1 limits the result to one row, so the loop below runs at most
                            // once.
                            if (dt.Rows.Count > 0)
                            {
                                foreach (DataRow dr in dt.Rows)
                                {
                                    // Stored under UserID because LeavesAvailed and
                                    // requestaprroval read that key and match it against
                                    // obtatia_id.
                                    Session["UserID"] = dr["OBTATIA_id"].ToString();
                                    Response.Redirect("~/LeaveRequest.aspx");
                                }
                            }
                            else
                            {
                                lblError.Text = "Invalid User Name/Password";
                                lblError.ForeColor = System.Drawing.Color.Red;
                            }
                        }
                    }

                }
                else
                {
                    lblError.Text = "Please enter the required fields";
                    lblError.ForeColor = System.Drawing.Color.Red;
                }
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;
            }
        }

        protected void btnChangePswd_Click(object sender, EventArgs e)
        {
            Response.Redirect("ChangePassword.aspx");
        }
    }
}
