/*
 * Lets a user whose credential type is TEAM LEADER review leave requests one at a time and mark
 * each Approved or Disapproved. Page_Load gates access by role. ShowRequest then asks
 * GetPendingRequest for the oldest request that has no status and comes from an employee whose
 * level-one supervisor email belongs to the current user, and copies it into the form. The request
 * ID is kept in ViewState so a later postback knows which row to update. UpdateStatus writes the
 * status and calls ShowRequest again, which moves on to the next pending request.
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
using System.Web.Script;
using System.Web.Script.Services;
using System.Net.Mail;

namespace Leave_request
{
    public partial class requestaprroval : System.Web.UI.Page
    {
        public string constring = ConfigurationManager.ConnectionStrings["conString"].ConnectionString;


        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["UserID"] != null)
            {
                string Perm = GetEmpPerm();
                // Only the type TEAM LEADER, ignoring case and surrounding spaces, may stay; other
                // signed-in users go to the leave request page.
                if (Perm.ToUpper().Trim() == "TEAM LEADER")
                {
                    // Filling the form only on the first request keeps the RequestID in ViewState
                    // from being replaced before a button handler reads it.
                    if (!Page.IsPostBack)
                    {
                        ShowRequest();
                    }
                }
                else
                {
                    Response.Redirect("~/LeaveRequest.aspx");
                }
            }
            else
            {
                Response.Redirect("~/Login.aspx");
            }

        }
        [WebMethod]
        [ScriptMethod(UseHttpGet = true, ResponseFormat = ResponseFormat.Json)]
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
        /// Returns null when nothing is pending. The second tbl_emp join must be the signed-in
        /// user, matched through emp_supervisor_l1 = emp_email. A NULL or empty status counts as
        /// pending, and ties on Applie_date are broken by ID, so the same request keeps coming back
        /// until its status is set.
        /// </summary>
        public Request GetPendingRequest()
        {
            Request req = null;
            using (SqlConnection Conn = new SqlConnection(constring))
            {
                using (SqlCommand qurcmd = new SqlCommand())
                {
                    qurcmd.CommandType = CommandType.Text;
                    qurcmd.CommandText = " select top 1 r.*, e.emp_fname from tbl_leave_request r inner join tbl_emp e on e.emp_id = r.EmpID inner join tbl_emp l on l.emp_email = e.emp_supervisor_l1 where l.emp_id=@UserID and (r.Status is null or r.Status = '') order by r.Applie_date, r.ID ";
                    qurcmd.Parameters.AddWithValue("@UserID", Session["UserID"].ToString());
                    qurcmd.Connection = Conn;
                    Conn.Open();
                    using (SqlDataReader drr = qurcmd.ExecuteReader())
                    {
                        while (drr.Read())
                        {
                            // With TOP 1 this loop runs at most once, and every column is kept as
                            // its ToString text.
                            req = new Request();
                            req.ID = drr["ID"].ToString();
                            req.emp_ID = drr["EmpID"].ToString();
                            req.emp_name = drr["emp_fname"].ToString();
                            req.RequestDate = drr["Applie_date"].ToString();
                            req.location = drr["Location"].ToString();
                            req.leave_type = drr["Leave_type"].ToString();
                            req.start_date = drr["From_Date"].ToString();
                            req.end_date = drr["To_date"].ToString();
                            req.starttime = drr["from_time"].ToString();
                            req.endtime = drr["to_time"].ToString();
                            req.totalhours = drr["Total_Hrs"].ToString();
                            req.leaveDuration = drr["Leave_duration"].ToString();
                            req.reason = drr["Reason"].ToString();
                        }
                    }
                    Conn.Close();
                }
            }
            return req;
        }

        public void ShowRequest()
        {
            Request req = GetPendingRequest();
            lblError.Text = "";
            // With nothing pending, an empty Request blanks every field and stores a null
            // RequestID.
            if (req == null)
            {
                lblError.Text = "No pending requests.";
                req = new Request();
            }
            // UpdateStatus reads this on the next postback, so it has to be set each time the form
            // is filled.
            ViewState["RequestID"] = req.ID;
            txtloaction.Text = req.location;
            txtleavetype.Text = req.leave_type;
            txtstrtDate.Text = req.start_date;
            txtenddate.Text = req.end_date;
            txtstrrttime.Text = req.starttime;
            txtendTime.Text = req.endtime;
            txttotsalhr.Text = req.totalhours;
            txtleavedur.Text = req.leaveDuration;
            ReasonforLeave.InnerText = req.reason;
        }

        /// <summary>
        /// Writes the status on the request whose ID the last ShowRequest stored, then reloads the
        /// form. Because the row now has a non-empty status, the reload shows the next pending
        /// request.
        /// </summary>
        public void UpdateStatus(string status)
        {
            using (SqlConnection Conn = new SqlConnection(constring))
            {
                using (SqlCommand qurcmd = new SqlCommand())
                {
                    qurcmd.CommandType = CommandType.Text;
                    qurcmd.CommandText = "update tbl_leave_request set Status=@Status where ID=@ID";
                    qurcmd.Parameters.AddWithValue("@Status", status);
                    qurcmd.Parameters.AddWithValue("@ID", Convert.ToString(ViewState["RequestID"]));
                    qurcmd.Connection = Conn;
                    Conn.Open();
                    qurcmd.ExecuteNonQuery();
                    Conn.Close();
                }
            }
            ShowRequest();
        }

        protected void btnApprove_Click(object sender, EventArgs e)
        {
            // Stores the literal text Approved; any non-empty status takes the request out of the
            // pending query.
            UpdateStatus("Approved");
        }


        protected void Button1_Click(object sender, EventArgs e)
        {
            // Stores the literal text Disapproved, which also takes the request out of the pending
            // query.
            UpdateStatus("Disapproved");
        }

        protected void btnLogOut_Click(object sender, EventArgs e)
        {
            // Without UserID, this page's Page_Load sends the user to the login page on the next
            // visit.
            Session.Clear();
            Response.Redirect("Login.aspx");
        }
    }
}
