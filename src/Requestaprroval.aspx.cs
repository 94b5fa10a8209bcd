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
                if (Perm.ToUpper().Trim() == "TEAM LEADER")
                {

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
            List<string> SrchData = new List<string>();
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

        protected void btnApprove_Click(object sender, EventArgs e)
        {
        }


        protected void Button1_Click(object sender, EventArgs e)
        {

        }
    }
}
