/*
 * Lets a user replace their password after proving they know the current one. When the change
 * button is clicked, GetOldPwd reads the stored hash for the typed user ID, and HashPassword
 * hashes the typed current password with that same ID. Only an exact match leads to an update,
 * which stores the hash of the new password together with a modification stamp. Log out only
 * redirects to the login page.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Configuration;
using System.Net.Mail;
using System.Security.Cryptography;
namespace Leave_request
{
    public partial class ChangePassword : System.Web.UI.Page
    {
        public static string constring = ConfigurationManager.ConnectionStrings["conString"].ConnectionString;
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected void btnChange_Click(object sender, EventArgs e)
        {
            // Only the two password boxes are checked for text here; the user ID is used as typed.
            if (!string.IsNullOrEmpty(txtOldpwd.Text) && !string.IsNullOrEmpty(txtpwd.Text))
            {
                string pwd = GetOldPwd();
                // An unknown user ID leaves pwd as "", which can never equal a 44-character Base64
                // hash, so that case gets the mismatch message. Both passwords are trimmed here
                // and at the update, so leading or trailing spaces never count.
                if (pwd == HashPassword(txtUserID.Text.Trim(), txtOldpwd.Text.Trim()))
                {
                    Int32 result = 0;
                    using (SqlConnection sqlConnection1 = new SqlConnection(constring))
                    {
                        sqlConnection1.Open();
                        string q = "update tbl_employee_cred set Password=@Password,Last_Modified_By=@UserId,last_Modified_date=@ModifiedDate where UserId=@UserId";
                        using (SqlCommand cmd = new SqlCommand(q, sqlConnection1))
                        {
                            cmd.CommandType = System.Data.CommandType.Text;
                            cmd.Connection = sqlConnection1;
                            cmd.Parameters.AddWithValue("@Password", HashPassword(txtUserID.Text.Trim(), txtpwd.Text.Trim()));
                            cmd.Parameters.AddWithValue("@UserId", txtUserID.Text.Trim());
                            // Only the date is stored; the time of day becomes midnight.
                            cmd.Parameters.AddWithValue("@ModifiedDate", System.DateTime.Now.Date);
                            result = cmd.ExecuteNonQuery();
                            sqlConnection1.Close();
                        }
                    }
                    // If no row matches the ID, the update affects 0 rows and no message is shown.
                    if (result > 0)
                    {
                        lblMsg.Text = "Password changed successfully.Please login again.";
                    }
                } 
                else
                {
                    lblMsg.Text = "Current password mismatch!!";
                    return;
                }

            }
            else
            {
                lblMsg.Text = "Fill in the mandatory fields!!";
            }
        }
        protected void btnLogOut_Click(object sender, EventArgs e)
        {
            Response.Redirect("Login.aspx");
        }
        public string GetOldPwd()
        {
            string oldpwd = "";
            using (SqlConnection sqlConnection1 = new SqlConnection(constring))
            {
                string q = " select [password] from [dbo].[tbl_employee_cred] where UserId=@UserId ";
                using (SqlCommand cmd = new SqlCommand(q, sqlConnection1))
                {
                    cmd.Parameters.AddWithValue("@UserId", txtUserID.Text.Trim());
                    sqlConnection1.Open();

                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // If several rows share the ID, the last one read wins.
                            oldpwd = reader["password"].ToString();
                        }
                    }
                    sqlConnection1.Close();
                }
                return oldpwd;
            }
        }
        // What tbl_employee_cred keeps of a password: PBKDF2 salted with the user name, lower-cased as the queries match it in any case.
        public static string HashPassword(string userId, string password)
        {
            // PBKDF2 with HMAC-SHA256 runs 10000 iterations and gives 32 bytes, which Base64 turns
            // into 44 characters. The salt is the fixed prefix plus the lower-cased ID, so "Bob"
            // and "bob" give the same hash.
            using (Rfc2898DeriveBytes pbkdf2 = new Rfc2898DeriveBytes(password, System.Text.Encoding.UTF8.GetBytes("Leave_request/" + userId.ToLowerInvariant()), 10000, HashAlgorithmName.SHA256))
            {
                return Convert.ToBase64String(pbkdf2.GetBytes(32));
            }
        }
    }
}
