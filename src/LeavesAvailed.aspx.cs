/*
 * Shows leave records from the ve_leavedet view for the signed-in user. Users whose credential
 * type is ADMIN also get a search box, fed by a script-callable method that lists employee emails.
 * Any request without Session["UserID"] is sent to the login page. Otherwise the role is read from
 * tbl_employee_cred and the grid is bound using the session user ID as the filter. The search
 * button rebinds the grid with the text in txtName, and query errors in the role and ID lookups
 * are shown in lblError rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Configuration;
using System.Data;
using System.Web.Services;
namespace Leave_request
{
    public partial class LeavesAvailed : System.Web.UI.Page
    {
        /// <summary>
        /// Used by the instance methods; the static copy below exists because the static GetEmplst
        /// cannot read instance fields.
        /// </summary>
        public string constring = ConfigurationManager.ConnectionStrings["conString"].ConnectionString;
        public static string constatstring = ConfigurationManager.ConnectionStrings["conString"].ConnectionString;
        protected void Page_Load(object sender, EventArgs e)
        {

            // The login page sets this key to the credential's OBTATIA_id, so its absence means
            // nobody has signed in.
            if (Session["UserID"] != null)
            {
                // A missing credential row or a failed query yields an empty string, which falls
                // through to the non-admin branch.
                string Perm = GetEmpPerm();
                if (Perm.ToUpper().Trim() == "ADMIN")
                {
                    searchHolder.Visible = true;
                    // Both branches filter by the session user's ID, so admins also start with
                    // their own records. This runs on every request, postbacks included, before
                    // any button handler rebinds the grid.
                    Fillgrid(Session["UserID"].ToString());
                }
                else
                {
                    searchHolder.Visible = false;
                    Fillgrid(Session["UserID"].ToString());
                }
            }
            else
            {
                Response.Redirect("~/Login.aspx");
            }
           
        }
        /// <summary>
        /// EnableSession lets this static method read HttpContext.Current.Session, since it has no
        /// page Session of its own.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public static string[] GetEmplst(string search)
        {
            List<string> SrchData = new List<string>();
            // Anonymous and non-admin callers get an empty array instead of an error; a new page
            // object is built only to reuse GetEmpPerm for the role check.
            if (HttpContext.Current.Session["UserID"] == null || new LeavesAvailed().GetEmpPerm().ToUpper().Trim() != "ADMIN")
            {
                return SrchData.ToArray();
            }
            try
            {
                using (SqlConnection Conn = new SqlConnection(constatstring))
                {
                    using (SqlCommand qurcmd = new SqlCommand())
                    {
                        qurcmd.CommandType = CommandType.Text;

                        // A null search throws here, the empty catch swallows it, and the caller
                        // receives an empty array.
                        search = search.Trim();
                        if (search == "")
                        {
                            // An empty or whitespace-only search lists every email except the one
                            // excluded ID.
                            qurcmd.CommandText = "select Emp_ID, jb_email from tbl_Emp_Job_Det where Emp_ID <> 24 order by Jb_Email";
                        }
                        else
                        {
                            qurcmd.CommandText = "select Emp_ID, jb_email from tbl_Emp_Job_Det where Emp_ID <> 24 and  Jb_Email like '%' + @SearchText + '%'   order by Jb_Email";

                        }
                        // The parameter is added in both branches; the empty-search query simply
                        // does not reference it.
                        qurcmd.Parameters.AddWithValue("@SearchText", search.ToUpper());
                        qurcmd.Connection = Conn;
                        Conn.Open();
                        using (SqlDataReader drr = qurcmd.ExecuteReader())
                        {
                            while (drr.Read())
                            {
                                SrchData.Add(string.Format("{0}/{1}", drr["Jb_Email"].ToString().ToUpper(), drr["Emp_ID"]));
                            }
                        }
                        Conn.Close();

                    }
                }
            }
            catch (Exception)
            {
            }

            // If the query fails midway, any rows read before the failure are still returned.
            return SrchData.ToArray();
        }

        /// <summary>
        /// Matches the text against either the email or the employee ID column, newest application
        /// first; null or empty text lists every row.
        /// </summary>
        public void Fillgrid(string search)
        {
            using (SqlConnection conn = new SqlConnection())
            {
                conn.ConnectionString = constring;
                using (SqlCommand cmd = new SqlCommand())
                {
                    if (!string.IsNullOrEmpty(search))
                    {
                        // One parameter is compared to both columns, so the same value can be an
                        // email or an ID.
                        cmd.CommandText = "  select * from ve_leavedet where Emp_Email =@Search or emp_id=@Search order by [Applied Date] desc ";
                        cmd.Parameters.AddWithValue("@Search", search.Trim());
                    }
                    else
                    {
                        cmd.CommandText = "  select * from ve_leavedet order by [Applied Date] desc ";
                    }

                    cmd.Connection = conn;
                    conn.Open();
                    SqlDataAdapter sda = new SqlDataAdapter(cmd);
                    DataSet ds = new DataSet();
                    // Fill leaves an already-open connection open; the using block closes it.
                    sda.Fill(ds);
                    gvLeave.DataSource = ds;
                    gvLeave.DataBind();
                }


            }
        }
        protected void btnLogOut_Click(object sender, EventArgs e)
        {
            // Once UserID is gone, the Page_Load checks that test it send the user back to the
            // login page.
            Session.Clear();
            Response.Redirect("Login.aspx");
        }
        /// <summary>
        /// Returns the session user's emp_id from tbl_emp. It returns an empty string when no row
        /// matches or the query fails, and if several rows match, the last one read wins.
        /// </summary>
        public string GetEmpID()
        {
            string ID = "";
            try
            {
                using (SqlConnection Conn = new SqlConnection(constring))
                {
                    using (SqlCommand qurcmd = new SqlCommand())
                    {
                        qurcmd.CommandType = CommandType.Text;
                        qurcmd.CommandText = "  select Emp_FName,emp_id from tbl_emp   where emp_id=@UserID order by Emp_FName";
                        qurcmd.Parameters.AddWithValue("@UserID", Session["UserID"].ToString());

                        qurcmd.Connection = Conn;
                        Conn.Open();
                        using (SqlDataReader drr = qurcmd.ExecuteReader())
                        {
                            while (drr.Read())
                            {
                                ID = drr["emp_id"].ToString();
                            }
                        }
                        Conn.Close();

                    }
                    return ID;
                }
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;
            }

            return ID;
        }
        /// <summary>
        /// Returns the session user's credential type, or an empty string when no row matches or
        /// the query fails; with several rows, the last one read wins. Callers compare it after
        /// ToUpper and Trim, so " admin" still counts as ADMIN.
        /// </summary>
        public string GetEmpPerm()
        {
            string HrPerm = "";
            try
            {
                using (SqlConnection Conn = new SqlConnection(constring))
                {
                    using (SqlCommand qurcmd = new SqlCommand())
                    {
                        qurcmd.CommandType = CommandType.Text;
                        qurcmd.CommandText = "  select type from tbl_employee_cred  where obtatia_id=@UserID ";
                        qurcmd.Parameters.AddWithValue("@UserID", Session["UserID"].ToString());

                        qurcmd.Connection = Conn;
                        Conn.Open();
                        using (SqlDataReader drr = qurcmd.ExecuteReader())
                        {
                            while (drr.Read())
                            {
                                HrPerm = drr["type"].ToString();
                            }
                        }
                        Conn.Close();

                    }
                    return HrPerm;
                }
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;
            }

            return HrPerm;
        }

        /// <summary>
        /// Page_Load has already bound the grid with the session ID before this runs, so this
        /// second binding is what the user sees; an empty box lists every record.
        /// </summary>
        protected void btnAll_Click(object sender, EventArgs e)
        {
            Fillgrid(txtName.Value);

        }
    }
}
