/*
 * Code-behind for a page where a logged-in employee files a leave request. It identifies the
 * employee through Session["UserID"], reveals the form sections that fit the chosen leave type,
 * and validates the submission. It then stores one tbl_leaves row per requested day plus one
 * tbl_leave_request summary row, and mails the details. Every helper reads the form controls and
 * the session directly rather than taking arguments, so the submit handler must run the inserts
 * and mail builders before it clears those controls. Each database call opens its own connection
 * from the shared connection string, and mail goes through an SMTP host named in appSettings.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Net;
using System.Net.Mail;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlTypes;
using System.Configuration;

using System.Web.UI.HtmlControls;
using AjaxControlToolkit;

namespace Leave_request
{
    public partial class LeaveRequest : System.Web.UI.Page
    {

        /// <summary>
        /// Read once, when the class is first used, and shared by every request. If the "conString"
        /// entry is absent, the lookup yields null and the page type fails to initialize, so no
        /// method here can run.
        /// </summary>
        public static string constring = ConfigurationManager.ConnectionStrings["conString"].ConnectionString;



        protected void Page_Load(object sender, EventArgs e)
        {
            // Defaults are set only on the first request. On postbacks the controls keep their
            // posted-back values, which the handlers below rely on.
            if (!Page.IsPostBack)
            {
                // Without a logged-in user the browser is sent to the login page.
                // Response.Redirect with a single argument ends the response, so the defaults
                // below are only set for a logged-in user.
                if (Session["UserID"] != null)
                {

                    lblWelcomename.Text = GetEmpName();
                    // The duration and hours sections stay hidden until
                    // ddlleaveType_SelectedIndexChanged responds to a leave type being picked.
                    LeavedurHolder.Visible = false;
                    hrsHolder.Visible = false;
                }
                else
                {
                    Response.Redirect("~/Login.aspx");
                }


                lblWelcomename.Text = GetEmpName();




                ///To bind today and this time as default
                txtFromDate.Text = DateTime.Now.Date.ToString("MM/dd/yyyy");
                txtToDate.Text = DateTime.Now.Date.ToString("MM/dd/yyyy");

                // Adding a zero TimeSpan to today gives midnight. Under an English culture, "hh:mm
                // tt" therefore renders "12:00 AM" in both time boxes.
                TimeSpan ts = new TimeSpan(0);
                DateTime dt = DateTime.Today.Add(ts);
                string displayTime = dt.ToString("hh:mm tt");
                txtfromtime.Text = displayTime;
                txtToTime.Text = displayTime;
                // Gives the hours box a non-empty starting value, which the hour-based branch of
                // btnSubmit_Click checks for before anything else.
                txthours.Value = "0";


                // The date, time and reason sections also start hidden.
                // ddlleaveType_SelectedIndexChanged shows the subset that fits the selected type.
                RFL_holder.Visible = false;
                fromdateholder.Visible = false;
                todateholder.Visible = false;
                FromTimeholder.Visible = false;
                ToTimeholder.Visible = false;

            }
        }

        /// <summary>
        /// Looks up the logged-in employee with a parameterized query and returns the first name.
        /// As a side effect it also writes the employee id into hfEmpID. Any failure, including a
        /// missing session entry, is caught: the message goes to lblError and the method returns an
        /// empty string, or whatever was read before the failure.
        /// </summary>
        public string GetEmpName()
        {
            string strResponse = "";

            try
            {
                using (SqlConnection conn = new SqlConnection(constring))
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        cmd.CommandType = CommandType.Text;
                        cmd.CommandText = " select emp_id,emp_fname,emp_supervisor_l1 from tbl_emp  where emp_id=@UserID order by Emp_FName";
                        cmd.Parameters.AddWithValue("@UserID", Session["UserID"].ToString());
                        cmd.Connection = conn;
                        conn.Open();
                        using (SqlDataReader rdr = cmd.ExecuteReader())
                        {
                            // Reads every matching row, so if several rows match, the name and id
                            // of the last one read win.
                            while (rdr.Read())
                            {
                                strResponse = rdr["emp_fname"].ToString();
                                // The query selects emp_id in lower case. The reader's name lookup
                                // falls back to a case-insensitive match, so "emp_ID" still
                                // resolves.
                                hfEmpID.Value = rdr["emp_ID"].ToString();

                            }
                        }
                        conn.Close();
                    }
                    // Returning from inside the using blocks still disposes the reader, the
                    // command and the connection.
                    return strResponse;
                }
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;

            }

            return strResponse;
        }

        /// <summary>
        /// Returns the employee's email address. It returns an empty string when no row matches or
        /// when the column is NULL, because DBNull converts to "". Convert.ToInt32 turns a null
        /// session value into 0 and throws FormatException on non-numeric text. Nothing here
        /// catches that, so the callers' try blocks handle it. Every mail method and
        /// btnSubmit_Click treat "" as meaning the employee has no registered email.
        /// </summary>
        public string GetUserEmailID()
        {
            string strResponse = "";
            using (SqlConnection conn = new SqlConnection(constring))
            {
                var query = " select emp_email from tbl_Emp  where Emp_ID=" + Convert.ToInt32(Session["UserID"]) + " ";
                using (SqlCommand cmd = new SqlCommand(query, conn))
                {
                    conn.Open();
                    using (SqlDataReader rdr = cmd.ExecuteReader())
                    {
                        // With several matching rows the last value read is returned.
                        while (rdr.Read())
                        {
                            strResponse = rdr["emp_email"].ToString();
                        }
                    }
                    conn.Close();
                }

                return strResponse;
            }
        }

        /// <summary>
        /// Same lookup pattern, but it returns the supervisor address column. sendToManager splits
        /// the result on ';', so one field can hold several addresses.
        /// </summary>
        public string GetUserJobEmailID()
        {
            string strResponse = "";
            using (SqlConnection conn = new SqlConnection(constring))
            {
                var query = " select emp_supervisor_l1 from tbl_emp where Emp_ID=" + Convert.ToInt32(Session["UserID"]) + " ";
                using (SqlCommand cmd = new SqlCommand(query, conn))
                {
                    conn.Open();
                    using (SqlDataReader rdr = cmd.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            strResponse = rdr["emp_supervisor_l1"].ToString();
                        }
                    }
                    conn.Close();
                }

                return strResponse;
            }
        }


        /// <summary>
        /// Same lookup pattern for the supervisor's display name. The manager and employee mails
        /// show it in their "Reporting manager Name" row.
        /// </summary>
        public string GetUserlinemngrName()
        {
            string strResponse = "";
            using (SqlConnection conn = new SqlConnection(constring))
            {
                var query = " select Emp_supervisor_name from tbl_emp where Emp_ID=" + Convert.ToInt32(Session["UserID"]) + " ";
                using (SqlCommand cmd = new SqlCommand(query, conn))
                {
                    conn.Open();
                    using (SqlDataReader rdr = cmd.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            strResponse = rdr["Emp_supervisor_name"].ToString();
                        }
                    }
                    conn.Close();
                }

                return strResponse;
            }
        }

        /// <summary>
        /// Builds a request mail sent from the employee's own address to the configured ToAdress.
        /// It copies five configured addresses plus the employee. Any failure, such as an empty or
        /// malformed address in appSettings, falls to the catch and is shown as a browser alert
        /// instead of propagating.
        /// </summary>
        public void send()
        {
            try
            {
                var empmailid = GetUserEmailID();
                // An employee with no email gets an alert, and nothing is sent.
                if (empmailid != "")
                {
                    string ToAdress = System.Configuration.ConfigurationManager.AppSettings["ToAdress"];
                    string CCAdress = System.Configuration.ConfigurationManager.AppSettings["CCAdress"];
                    string hr1 = System.Configuration.ConfigurationManager.AppSettings["HODAdress1"];
                    string UserName = System.Configuration.ConfigurationManager.AppSettings["UserID"];
                    string password = System.Configuration.ConfigurationManager.AppSettings["Password"];
                    string hr = System.Configuration.ConfigurationManager.AppSettings["Hr1"];
                    string Accnt1 = System.Configuration.ConfigurationManager.AppSettings["Accnt1"];
                    string Accnt2 = System.Configuration.ConfigurationManager.AppSettings["Accnt2"];

                    // Port 587 with EnableSsl makes SmtpClient upgrade the connection with
                    // STARTTLS and then authenticate with the configured account.
                    SmtpClient client = new SmtpClient(System.Configuration.ConfigurationManager.AppSettings["SmtpHost"], 587)
                    {
                        Credentials = new NetworkCredential(UserName, password),
                        DeliveryMethod = SmtpDeliveryMethod.Network,
                        EnableSsl = true,
                    };



                    MailAddress sendTo = new MailAddress(ToAdress);
                    // Here the employee's address is the sender. sendToManager and sendToEmp send
                    // from the configured account instead.
                    MailAddress sendFrom = new MailAddress(empmailid);
                    MailMessage message = new MailMessage(sendFrom, sendTo);
                    message.CC.Add(CCAdress);
                    message.CC.Add(hr1);
                    message.CC.Add(hr);
                    message.CC.Add(Accnt1);
                    message.CC.Add(Accnt2);

                    // The employee is copied as well, so their own inbox receives the same
                    // message.
                    message.CC.Add(empmailid);
                    message.IsBodyHtml = true;
                    // The subject uses the raw text of the date and time boxes, while the body
                    // below reformats the dates.
                    message.Subject = "Request raised by " + lblWelcomename.Text + " from " + txtFromDate.Text + " " + txtfromtime.Text + " to " + txtToDate.Text + " " + txtToTime.Text;
                    message.Body = "<html>"
                        + "<b>Hi,</b><br /> <p>Kindly approve my below " + " request.</p><br>";

                    message.Body = message.Body + "<table style=' border - collapse: collapse; border: 1px solid black;'>";
                    message.Body = message.Body + "<tr style=' border - collapse: collapse; border: 1px solid black; padding: 1px'><td style=' border - collapse: collapse; border: 1px solid black;background-color:#81baeb; padding: 1px'>Name</td><td style=' border - collapse: collapse; border: 1px solid black; padding: 1px'>" + lblWelcomename.Text + "</td></tr> ";

                    // Convert.ToDateTime parses with the current culture. The "dddd, dd MMMM yyyy"
                    // pattern then writes the weekday name, a two-digit day, the full month name
                    // and the year.
                    message.Body = message.Body + "<tr style = ' border - collapse: collapse; border: 1px solid black; padding: 1px' ><td style = 'border - collapse: collapse;background-color:#81baeb; border: 1px solid black; padding: 1px' > Request Date </td ><td style = ' border - collapse: collapse; border: 1px solid black; padding: 1px' > " + Convert.ToDateTime(txtFromDate.Text).ToString("dddd, dd MMMM yyyy") + " " + txtfromtime.Text + " - " + Convert.ToDateTime(txtToDate.Text).ToString("dddd, dd MMMM yyyy") + " " + txtToTime.Text + " </td ></tr > ";




                    // Leave types 2, 3, 5 and 6 are day-based and get the duration and type rows.
                    // Types 1 and 4 are hour-based and get the hours row. Any other value, such as
                    // 7, adds neither.
                    if (ddlleaveType.SelectedValue == "3" || ddlleaveType.SelectedValue == "2" || ddlleaveType.SelectedValue == "5" || ddlleaveType.SelectedValue == "6")
                    {

                        message.Body = message.Body + "<tr style=' border - collapse: collapse; border: 1px solid black; padding: 1px'><td style=' border - collapse: collapse; border: 1px solid black;background-color:#81baeb; padding: 1px'>Half/Full day</td><td style=' border - collapse: collapse; border: 1px solid black; padding: 1px'>" + ddlLeaveDuration.SelectedItem.Text + "</td></tr> ";
                        message.Body = message.Body + "<tr style=' border - collapse: collapse; border: 1px solid black; padding: 1px'><td style=' border - collapse: collapse; border: 1px solid black;background-color:#81baeb; padding: 1px'>Type</td><td style=' border - collapse: collapse; border: 1px solid black; padding: 1px'>" + ddlleaveType.SelectedItem.Text + "</td></tr>";
                    }
                    else if (ddlleaveType.SelectedValue == "1" || ddlleaveType.SelectedValue == "4")
                    {

                        message.Body = message.Body + "<tr style=' border - collapse: collapse; border: 1px solid black; padding: 1px'><td style=' border - collapse: collapse; border: 1px solid black;background-color:#81baeb; padding: 1px'>Total Hour's</td><td style=' border - collapse: collapse; border: 1px solid black; padding: 1px'>" + txthours.Value + "</td></tr> ";
                    }


                    message.Body = message.Body + "<tr style=' border - collapse: collapse; border: 1px solid black; padding: 1px'><td style=' border - collapse: collapse; border: 1px solid black;background-color:#81baeb; padding: 1px'>Reason</td><td style=' border - collapse: collapse; border: 1px solid black; padding: 1px'>" + ReasonforLeave.InnerText + "</td></tr> </table>" +


                        "</b><br /> <p><b>Regards,</b></p><p><b>OBTATIA Operations</b></p>" +

                        "</html> ";
                    client.Send(message);
                }
                else
                {
                    string msg = "Emaill notification for your request is not triggered.Please inform the respective people!!";
                    Response.Write("<script>alert('" + msg + "');</script>");
                }

            }
            catch (Exception ex) //Mail sending failed
            {

                // Address-format errors and SMTP failures both end here, and the page carries on
                // rendering.
                Response.Write("<script>alert('" + ex.Message + "');</script>");

            }
        }



        /// <summary>
        /// Mails the supervisor or supervisors that a request awaits approval, naming the employee
        /// in the body. Totalleaverequired is shown only for day-based types. todate is the end
        /// date computed in btnSubmit_Click, which is two days past txtToDate when the Thursday
        /// rule applied.
        /// </summary>
        public void sendToManager(int Totalleaverequired, DateTime todate)
        {
            try
            {
                var empmailid = GetUserEmailID();
                if (empmailid != "")
                {
                    string ToAdress = System.Configuration.ConfigurationManager.AppSettings["ToAdress"];
                    string CCAdress = System.Configuration.ConfigurationManager.AppSettings["CCAdress"];
                    string UserName = System.Configuration.ConfigurationManager.AppSettings["UserID"];
                    string password = System.Configuration.ConfigurationManager.AppSettings["Password"];

                    // These are two more database reads on top of GetUserEmailID, and each one
                    // opens its own connection.
                    string lineMngrEmailid = GetUserJobEmailID();
                    string linemngrName = GetUserlinemngrName();
                    // Supervisor addresses are separated by ';', while the appSettings lists below
                    // use ','. Each piece goes to MailAddressCollection.Add unchanged. An empty
                    // piece, for example from a trailing separator, throws, and the mail is
                    // abandoned in the catch.
                    string[] sToList = lineMngrEmailid.Split(';');

                    SmtpClient client = new SmtpClient(System.Configuration.ConfigurationManager.AppSettings["SmtpHost"], 587)
                    {
                        Credentials = new NetworkCredential(UserName, password),
                        DeliveryMethod = SmtpDeliveryMethod.Network,
                        EnableSsl = true,
                    };

                    MailMessage message = new MailMessage();
                    // With no supervisor address on file, the mail still goes out to the
                    // configured ToAdress list.
                    if (!string.IsNullOrEmpty(lineMngrEmailid))
                    {
                        foreach (string sToEmailAddress in sToList)
                        {
                            message.To.Add(sToEmailAddress);
                        }
                    }

                    // ToAdress may hold several comma-separated addresses. Each becomes another To
                    // recipient alongside the supervisors.
                    string[] sToEmailList = ToAdress.Split(',');
                    if (!string.IsNullOrEmpty(ToAdress))
                    {
                        foreach (string sToEmailAddress in sToEmailList)
                        {
                            message.To.Add(sToEmailAddress);
                        }
                    }
                    string[] sCcEMailist = CCAdress.Split(',');
                    if (!string.IsNullOrEmpty(CCAdress))
                    {
                        foreach (string sCcEmailAddress in sCcEMailist)
                        {
                            message.CC.Add(sCcEmailAddress);
                        }
                    }

                    // The configured SMTP user name doubles as the From address, so it must be a
                    // valid email address or MailAddress throws.
                    message.From = new MailAddress(UserName);
                    message.IsBodyHtml = true;
                    // Line breaks are stripped from the name because MailMessage rejects subjects
                    // containing CR or LF. todate.ToString() uses the current culture's full
                    // date-and-time format, so the end of the subject includes a time of day.
                    message.Subject = "Request raised by " + lblWelcomename.Text.Replace(Environment.NewLine, string.Empty) + " from " + txtFromDate.Text + " " + txtfromtime.Text + " to " + todate.ToString() + " " + txtToTime.Text;
                    message.Body = "<html>"
                        + "<b>Hi,</b><br /> <p>" + lblWelcomename.Text + " have raised a " + " request and is waiting for your approval.Please find the below " + " details.</p><br>";

                    message.Body = message.Body + "<table style=' border - collapse: collapse; border: 1px solid black;'>";
                    message.Body = message.Body + "<tr style=' border - collapse: collapse; border: 1px solid black; padding: 1px'><td style=' border - collapse: collapse; border: 1px solid black;background-color:#81baeb; padding: 1px'>Name</td><td style=' border - collapse: collapse; border: 1px solid black; padding: 1px'>" + lblWelcomename.Text + "</td></tr> ";
                    message.Body = message.Body + "<tr style=' border - collapse: collapse; border: 1px solid black; padding: 1px'><td style=' border - collapse: collapse; border: 1px solid black;background-color:#81baeb; padding: 1px'>Reporting manager Name</td><td style=' border - collapse: collapse; border: 1px solid black; padding: 1px'>" + linemngrName + "</td></tr> ";

                    message.Body = message.Body + "<tr style = ' border - collapse: collapse; border: 1px solid black; padding: 1px' ><td style = 'border - collapse: collapse;background-color:#81baeb; border: 1px solid black; padding: 1px' >  Date </td ><td style = ' border - collapse: collapse; border: 1px solid black; padding: 1px' > " + Convert.ToDateTime(txtFromDate.Text).ToString("dddd, dd MMMM yyyy") + " " + txtfromtime.Text + " - " + todate.ToString("dddd, dd MMMM yyyy") + " " + txtToTime.Text + " </td ></tr > ";

                    message.Body = message.Body + "<tr style=' border - collapse: collapse; border: 1px solid black; padding: 1px'><td style=' border - collapse: collapse; border: 1px solid black;background-color:#81baeb; padding: 1px'>Type</td><td style=' border - collapse: collapse; border: 1px solid black; padding: 1px'>" + ddlleaveType.SelectedItem.Text + "</td></tr>";

                    if (ddlleaveType.SelectedItem.Value == "3" || ddlleaveType.SelectedItem.Value == "2" || ddlleaveType.SelectedItem.Value == "5" || ddlleaveType.SelectedItem.Value == "6")
                    {

                        message.Body = message.Body + "<tr style=' border - collapse: collapse; border: 1px solid black; padding: 1px'><td style=' border - collapse: collapse; border: 1px solid black;background-color:#81baeb; padding: 1px'>Half/Full day</td><td style=' border - collapse: collapse; border: 1px solid black; padding: 1px'>" + ddlLeaveDuration.SelectedItem.Text + "</td></tr> ";
                        // Totalleaverequired counts calendar days inclusively, plus any Thursday
                        // extension. For example, Monday to Thursday is shown as 6.
                        message.Body = message.Body + "<tr style = ' border - collapse: collapse; border: 1px solid black; padding: 1px' ><td style = 'border - collapse: collapse;background-color:#81baeb; border: 1px solid black; padding: 1px' > No. Of Leaves </td ><td style = ' border - collapse: collapse; border: 1px solid black; padding: 1px' > " + Totalleaverequired + " </td ></tr > ";
                    }
                    else if (ddlleaveType.SelectedItem.Value == "1" || ddlleaveType.SelectedItem.Value == "4")
                    {

                        message.Body = message.Body + "<tr style=' border - collapse: collapse; border: 1px solid black; padding: 1px'><td style=' border - collapse: collapse; border: 1px solid black;background-color:#81baeb; padding: 1px'>Total Hour's</td><td style=' border - collapse: collapse; border: 1px solid black; padding: 1px'>" + txthours.Value + "</td></tr> ";
                    }
                    message.Body = message.Body + "<tr style=' border - collapse: collapse; border: 1px solid black; padding: 1px'><td style=' border - collapse: collapse; border: 1px solid black;background-color:#81baeb; padding: 1px'>Reason</td><td style=' border - collapse: collapse; border: 1px solid black; padding: 1px'>" + ReasonforLeave.InnerText + "</td></tr> </table>" +


                     "</b><br /> <p><b>Regards,</b></p><p><b>OBTATIA Operations</b></p>" +

                     "</html> ";
                    client.Send(message);
                }
                else
                {
                    string msg = "Emaill notification for your request is not triggered.Please inform the respective people!!";
                    Response.Write("<script>alert('" + msg + "');</script>");
                }

            }
            catch (Exception ex) //Mail sending failed
            {

                Response.Write("<script>alert('" + ex.Message + "');</script>");

            }
        }



        /// <summary>
        /// Sends the employee a confirmation that the request is pending. It goes from the
        /// configured account to the employee's address and carries the same detail rows as the
        /// manager mail. Failures are caught and shown as an alert, so they do not interrupt the
        /// submit flow that called it.
        /// </summary>
        public void sendToEmp(int Totalleaverequired, DateTime todate)
        {
            try
            {
                var empmailid = GetUserEmailID();
                if (empmailid != "")
                {
                    string ToAdress = System.Configuration.ConfigurationManager.AppSettings["ToAdress"];
                    string CCAdress = System.Configuration.ConfigurationManager.AppSettings["CCAdress"];
                    string UserName = System.Configuration.ConfigurationManager.AppSettings["UserID"];
                    string password = System.Configuration.ConfigurationManager.AppSettings["Password"];

                    string linemngrName = GetUserlinemngrName();


                    SmtpClient client = new SmtpClient(System.Configuration.ConfigurationManager.AppSettings["SmtpHost"], 587)
                    {
                        Credentials = new NetworkCredential(UserName, password),
                        DeliveryMethod = SmtpDeliveryMethod.Network,
                        EnableSsl = true,
                    };



                    // The employee is the recipient and the configured account the sender, the
                    // reverse of the addressing in send.
                    MailAddress sendTo = new MailAddress(empmailid);
                    MailAddress sendFrom = new MailAddress(UserName);
                    MailMessage message = new MailMessage(sendFrom, sendTo);
                    message.IsBodyHtml = true;
                    // Built the same way as the manager mail's subject, so both messages for one
                    // request share a subject.
                    message.Subject = "Request raised by " + lblWelcomename.Text.Replace(Environment.NewLine, string.Empty) + " from " + txtFromDate.Text + " " + txtfromtime.Text + " to " + todate.ToString() + " " + txtToTime.Text;
                    message.Body = "<html>"
                        + "<b>Hi " + lblWelcomename.Text.Replace(Environment.NewLine, string.Empty) + ",</b><br /> <p> Your below request is pending for approval with your reporting Manager.</p><br>";

                    message.Body = message.Body + "<table style=' border - collapse: collapse; border: 1px solid black;'>";
                    message.Body = message.Body + "<tr style=' border - collapse: collapse; border: 1px solid black; padding: 1px'><td style=' border - collapse: collapse; border: 1px solid black;background-color:#81baeb; padding: 1px'>Name</td><td style=' border - collapse: collapse; border: 1px solid black; padding: 1px'>" + lblWelcomename.Text + "</td></tr> ";
                    message.Body = message.Body + "<tr style=' border - collapse: collapse; border: 1px solid black; padding: 1px'><td style=' border - collapse: collapse; border: 1px solid black;background-color:#81baeb; padding: 1px'>Reporting manager Name</td><td style=' border - collapse: collapse; border: 1px solid black; padding: 1px'>" + linemngrName + "</td></tr> ";

                    message.Body = message.Body + "<tr style = ' border - collapse: collapse; border: 1px solid black; padding: 1px' ><td style = 'border - collapse: collapse;background-color:#81baeb; border: 1px solid black; padding: 1px' >  Date </td ><td style = ' border - collapse: collapse; border: 1px solid black; padding: 1px' > " + Convert.ToDateTime(txtFromDate.Text).ToString("dddd, dd MMMM yyyy") + " " + txtfromtime.Text + " - " + todate.ToString("dddd, dd MMMM yyyy") + " " + txtToTime.Text + " </td ></tr > ";

                    message.Body = message.Body + "<tr style=' border - collapse: collapse; border: 1px solid black; padding: 1px'><td style=' border - collapse: collapse; border: 1px solid black;background-color:#81baeb; padding: 1px'>Type</td><td style=' border - collapse: collapse; border: 1px solid black; padding: 1px'>" + ddlleaveType.SelectedItem.Text + "</td></tr>";

                    // Same type grouping as the manager mail, so both messages show the same rows
                    // for a given request.
                    if (ddlleaveType.SelectedItem.Value == "3" || ddlleaveType.SelectedItem.Value == "2" || ddlleaveType.SelectedItem.Value == "5" || ddlleaveType.SelectedItem.Value == "6")
                    {

                        message.Body = message.Body + "<tr style=' border - collapse: collapse; border: 1px solid black; padding: 1px'><td style=' border - collapse: collapse; border: 1px solid black;background-color:#81baeb; padding: 1px'>Half/Full day</td><td style=' border - collapse: collapse; border: 1px solid black; padding: 1px'>" + ddlLeaveDuration.SelectedItem.Text + "</td></tr> ";
                        message.Body = message.Body + "<tr style = ' border - collapse: collapse; border: 1px solid black; padding: 1px' ><td style = 'border - collapse: collapse;background-color:#81baeb; border: 1px solid black; padding: 1px' > No. Of Leaves </td ><td style = ' border - collapse: collapse; border: 1px solid black; padding: 1px' > " + Totalleaverequired + " </td ></tr > ";
                    }
                    else if (ddlleaveType.SelectedItem.Value == "1" || ddlleaveType.SelectedItem.Value == "4")
                    {

                        message.Body = message.Body + "<tr style=' border - collapse: collapse; border: 1px solid black; padding: 1px'><td style=' border - collapse: collapse; border: 1px solid black;background-color:#81baeb; padding: 1px'>Total Hour's</td><td style=' border - collapse: collapse; border: 1px solid black; padding: 1px'>" + txthours.Value + "</td></tr> ";
                    }
                    message.Body = message.Body + "<tr style=' border - collapse: collapse; border: 1px solid black; padding: 1px'><td style=' border - collapse: collapse; border: 1px solid black;background-color:#81baeb; padding: 1px'>Reason</td><td style=' border - collapse: collapse; border: 1px solid black; padding: 1px'>" + ReasonforLeave.InnerText + "</td></tr> </table>" +


                        "</b><br /> <p><b>Regards,</b></p><p><b>OBTATIA Operations</b></p>" +

                        "</html> ";
                    client.Send(message);
                }
                else
                {
                    string msg = "Emaill notification for your request is not triggered.Please inform the respective people!!";
                    Response.Write("<script>alert('" + msg + "');</script>");
                }

            }
            catch (Exception ex) //Mail sending failed
            {

                Response.Write("<script>alert('" + ex.Message + "');</script>");

            }
        }



        #region btn Click Events

        /// <summary>
        /// Validates the form by leave-type group, then writes one tbl_leaves row per day. Next it
        /// sends the manager and employee mails, writes the summary row, and finally resets the
        /// form. Any failure inside ends in the outer catch as a browser alert, including
        /// unparseable dates and database errors. Rows inserted before the failure are kept.
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            try
            {
                if (Session["UserID"] != null)
                {
                    // This is the hour-based group: types 1, 4 and 7. Each check returns early
                    // after its alert, so one click shows at most one validation message.
                    if (ddlleaveType.SelectedItem.Value == "1" || ddlleaveType.SelectedItem.Value == "4" || ddlleaveType.SelectedItem.Value == "7")
                    {


                        if (string.IsNullOrEmpty(txthours.Value))
                        {

                            string msg1 = "Please select the hours!!";
                            Response.Write("<script>alert('" + msg1 + "');</script>");
                            return;
                        }
                        else if (string.IsNullOrEmpty(txtfromtime.Text) || string.IsNullOrEmpty(txtToTime.Text))
                        {

                            string msg1 = "Please select the time!!";
                            Response.Write("<script>alert('" + msg1 + "');</script>");
                            return;
                        }
                        else
                        {
                            // Both times are combined with the start date, so this only compares
                            // clock times within one day. For example, 9:00 AM to 8:30 AM is
                            // rejected, while equal times pass, such as the 9:00 AM defaults from
                            // ddlleaveType_SelectedIndexChanged.
                            DateTime StartTime = Convert.ToDateTime(txtFromDate.Text + " " + txtfromtime.Text);
                            DateTime EndTime = Convert.ToDateTime(txtFromDate.Text + " " + txtToTime.Text);
                            if (EndTime < StartTime)
                            {
                                string msg1 = "Please select the correct time!!";
                                Response.Write("<script>alert('" + msg1 + "');</script>");
                                return;

                            }
                        }

                        // This date check comes after the times are parsed. Convert.ToDateTime on
                        // a time alone yields today at that time, so an empty date does not throw
                        // above and is caught here instead.
                        if (string.IsNullOrEmpty(txtFromDate.Text))
                        {

                            string msg1 = "Please select the date!!";
                            Response.Write("<script>alert('" + msg1 + "');</script>");
                            return;
                        }
                    }

                    else if (ddlleaveType.SelectedItem.Value == "3" || ddlleaveType.SelectedItem.Value == "2" || ddlleaveType.SelectedItem.Value == "5" || ddlleaveType.SelectedItem.Value == "6")
                    {

                        // SelectedValue is empty when the selected duration item has an empty
                        // value, and that case is treated as no selection.
                        if (string.IsNullOrEmpty(ddlLeaveDuration.SelectedValue))
                        {

                            string msg2 = "Please select the proper leave duration!!";
                            Response.Write("<script>alert('" + msg2 + "');</script>");
                            return;
                        }
                        else if (string.IsNullOrEmpty(txtFromDate.Text) || string.IsNullOrEmpty(txtToDate.Text))
                        {

                            string msg1 = "Please select the date!!";
                            Response.Write("<script>alert('" + msg1 + "');</script>");
                            return;
                        }
                    }

                    // Location, type and reason must all be non-empty. A null SelectedItem, from
                    // an empty list, throws and lands in the outer catch.
                    if (!string.IsNullOrEmpty(ddlLocation.SelectedItem.Text) && !string.IsNullOrEmpty(ddlleaveType.SelectedItem.Text) && !string.IsNullOrEmpty(ReasonforLeave.Value))
                    {
                        var empmailid = GetUserEmailID();
                        // An empty address means the employee has no registered email, and nothing
                        // is stored in that case.
                        if (empmailid != "")
                        {
                            if (ReasonforLeave.Value != "")
                            {
                                // Both dates are parsed even for hour-based types, so txtToDate
                                // must still hold a parseable date then. An empty string makes
                                // Convert.ToDateTime throw. txtFromDate_TextChanged normally fills
                                // it by copying the start date.
                                DateTime firstDate = Convert.ToDateTime(txtFromDate.Text);
                                DateTime lastDate = Convert.ToDateTime(txtToDate.Text);


                                lblError.Text = "";

                                int AffectedRows = 0;
                                // Writes one tbl_leaves row per calendar day, including both ends.
                                // If the end date is before the start date, EachDay yields
                                // nothing. AffectedRows then stays 0 unless the Thursday rule
                                // below inserts rows, and otherwise the click ends with nothing
                                // stored and no mail.
                                foreach (DateTime day in EachDay(firstDate, lastDate))
                                {

                                    // Insert into Last/dates
                                    AffectedRows = insertdata(day.ToString());
                                }

                                //if last date means check if last date is thursday
                                if (lastDate.DayOfWeek.ToString() == "Thursday")
                                {
                                    // For day-based types ending on a Thursday, rows for the
                                    // following Friday and Saturday are inserted as well.
                                    // AffectedRows then holds the result of the last of them.
                                    if (ddlleaveType.SelectedItem.Value == "3" || ddlleaveType.SelectedItem.Value == "2" || ddlleaveType.SelectedItem.Value == "5" || ddlleaveType.SelectedItem.Value == "6")
                                    {
                                        // Insert into Last/dates + 1
                                        AffectedRows = insertdata(lastDate.AddDays(1).ToString());
                                        AffectedRows = insertdata(lastDate.AddDays(2).ToString());
                                    }

                                }

                                int Totalleaverequired = 0;

                                // Only the result of the last insert is tested. The mails and the
                                // summary row follow only when that insert affected at least one
                                // row.
                                if (AffectedRows > 0)
                                {

                                    if (ddlleaveType.SelectedItem.Value == "3" || ddlleaveType.SelectedItem.Value == "2" || ddlleaveType.SelectedItem.Value == "5" || ddlleaveType.SelectedItem.Value == "6")
                                    {

                                        // Inclusive day count; TotalDays is whole because neither
                                        // date carries a time. For example, Monday to Thursday
                                        // gives 3 + 1 = 4. The Thursday rule then adds 2 for a
                                        // total of 6 and moves lastDate to Saturday, so both mails
                                        // show the extended end. Hour-based types keep 0.
                                        Totalleaverequired = Convert.ToInt32((lastDate - firstDate).TotalDays + 1);
                                        if (lastDate.DayOfWeek.ToString() == "Thursday")
                                        {
                                            Totalleaverequired = Totalleaverequired + 2;
                                            lastDate = lastDate.AddDays(2);
                                        }
                                    }
                                    // Order matters here. Both mails and insertRequestdata read
                                    // the date, time, type, duration and reason controls, so they
                                    // must run before those controls are reset below. Mail
                                    // failures are caught inside the mail methods, so the summary
                                    // row is still written.
                                    sendToManager(Totalleaverequired, lastDate);
                                    sendToEmp(Totalleaverequired, lastDate);
                                    insertRequestdata();
                                    ddlleaveType.ClearSelection();
                                    ddlLeaveDuration.ClearSelection();
                                    ReasonforLeave.Value = "";

                                    Response.Write("<script>alert('" + "Submitted Successfully.Kindly wait for approval from your reporting Manager !!" + "');</script>");
                                    // The time boxes are emptied too, so a second hour-based
                                    // submission fails the time check until new times are chosen.
                                    txtFromDate.Text = "";
                                    txtToDate.Text = "";
                                    txtfromtime.Text = "";
                                    txtToTime.Text = "";


                                }

                            }
                            else
                            {
                                string msg = "Please fill the in the valid reason.";
                                Response.Write("<script>alert('" + msg + "');</script>");
                            }
                        }
                        else
                        {
                            string msg = "Emaill is not registered.Please inform the respective people!!";
                            Response.Write("<script>alert('" + msg + "');</script>");
                        }
                    }
                    else
                    {

                        Response.Write("<script>alert('Please fill all the fields!!');</script>");

                    }
                }
                else
                {
                    Response.Redirect("login.aspx");
                }

            }
            catch (Exception ex)
            {

                Response.Write("<script>alert('" + ex.Message + "');</script>");

            }
        }

        /// <summary>
        /// Lazily yields each date from "from" to "thru" inclusive, with the time of day dropped.
        /// For example, Tuesday to Thursday yields three dates, and an earlier "thru" yields
        /// nothing. Because it is lazy, each insert in the caller's loop runs before the next date
        /// is produced.
        /// </summary>
        public IEnumerable<DateTime> EachDay(DateTime from, DateTime thru)
        {
            for (var day = from.Date; day.Date <= thru.Date; day = day.AddDays(1))
            {
                yield return day;
            }
        }

        /// <summary>
        /// Inserts one tbl_leaves row for leavedate, filling the other columns from the form and
        /// the session. It returns the row count the server reports. The Days column carries the
        /// whole request's day count, not 1. For example, every row of a Monday-to-Thursday request
        /// stores 6, and hour-based types store 0.
        /// </summary>
        public int insertdata(string leavedate)
        {
            int Leaves = 0;
            if (ddlleaveType.SelectedItem.Value == "3" || ddlleaveType.SelectedItem.Value == "2" || ddlleaveType.SelectedItem.Value == "5" || ddlleaveType.SelectedItem.Value == "6")
            {
                // The day count is recomputed from the text boxes on every call, not derived from
                // leavedate.
                DateTime firstDate = Convert.ToDateTime(txtFromDate.Text);
                DateTime lastDate = Convert.ToDateTime(txtToDate.Text);
                Leaves = Convert.ToInt32((lastDate - firstDate).TotalDays + 1);
                if (lastDate.DayOfWeek.ToString() == "Thursday")
                {
                    Leaves = Leaves + 2;
                }

            }

            int ReturnValue = 0;
            using (SqlConnection conn = new SqlConnection(constring))
            {
                conn.Open();
                // lastModified is spliced into the SQL as text: DateTime.Now.Date formatted with
                // the process culture, which SQL Server must then parse. Every other value travels
                // as a parameter.
                var query = @"insert into [dbo].[tbl_leaves] ( EmpID,Leave_date,lastModified,Reason,is_full,Leave_Type,Location,Days,Leave_Duration,from_time,to_time,Total_Hrs)  values(@EmpId, @Leave_date, '" + DateTime.Now.Date + "', @Reason, @isfull, @Type,@loc,@days,@Leave_Duration,@frmTime,@ToTime,@Total_Hrs)";

                using (SqlCommand cmd = new SqlCommand(query, conn))
                {
                    cmd.CommandType = CommandType.Text;
                    // leavedate is a culture-formatted string produced by DateTime.ToString.
                    // SqlClient converts it to a DateTime when the command executes, so it must
                    // parse under that same culture.
                    cmd.Parameters.Add("@Leave_date", SqlDbType.DateTime).Value = leavedate;
                    cmd.Parameters.Add("@Days", SqlDbType.Int).Value = Leaves;
                    cmd.Parameters.Add("@EmpId", SqlDbType.VarChar).Value = Session["UserID"].ToString();
                    cmd.Parameters.Add("@Reason", SqlDbType.VarChar).Value = ReasonforLeave.InnerText;
                    cmd.Parameters.Add("@Loc", SqlDbType.VarChar).Value = ddlLocation.SelectedItem.Text;
                    cmd.Parameters.Add("@Leave_Duration", SqlDbType.VarChar).Value = ddlLeaveDuration.SelectedItem.Text;

                    // Duration value "1" sets is_full to 1. "2" and every other value set it to 0,
                    // including no duration for hour-based types.
                    if (ddlLeaveDuration.SelectedValue == "1")
                    {
                        cmd.Parameters.Add("@isfull", SqlDbType.Int).Value = 1;
                    }
                    else if (ddlLeaveDuration.SelectedValue == "2")
                    {
                        cmd.Parameters.Add("@isfull", SqlDbType.Int).Value = 0;
                    }
                    else
                    {
                        cmd.Parameters.Add("@isfull", SqlDbType.Int).Value = 0;
                    }

                    cmd.Parameters.Add("@type", SqlDbType.VarChar).Value = ddlleaveType.SelectedItem.Text;
                    cmd.Parameters.Add("@frmTime", SqlDbType.VarChar).Value = txtfromtime.Text;
                    cmd.Parameters.Add("@ToTime", SqlDbType.VarChar).Value = txtToTime.Text;
                    cmd.Parameters.Add("@Total_Hrs", SqlDbType.VarChar).Value = txthours.Value;
                    cmd.Connection = conn;
                    ReturnValue = cmd.ExecuteNonQuery();
                    conn.Close();
                }
            }
            return ReturnValue;

        }

        /// <summary>
        /// Writes the single tbl_leave_request summary row for the whole submission and returns the
        /// server's row count. It uses the same day count as insertdata, including the Thursday
        /// extension.
        /// </summary>
        public int insertRequestdata()
        {
            int Leaves = 0;
            if (ddlleaveType.SelectedItem.Value == "3" || ddlleaveType.SelectedItem.Value == "2" || ddlleaveType.SelectedItem.Value == "5" || ddlleaveType.SelectedItem.Value == "6")
            {
                DateTime firstDate = Convert.ToDateTime(txtFromDate.Text);
                DateTime lastDate = Convert.ToDateTime(txtToDate.Text);
                Leaves = Convert.ToInt32((lastDate - firstDate).TotalDays + 1);
                if (lastDate.DayOfWeek.ToString() == "Thursday")
                {
                    Leaves = Leaves + 2;
                }
            }

            int ReturnValue = 0;
            using (SqlConnection conn = new SqlConnection(constring))
            {
                conn.Open();
                var query = @"insert into [dbo].[tbl_leave_request] ( EmpID,From_Date,To_date,Applie_date,Reason,Leave_type,Leave_duration,Days,Location,from_time,to_time,Total_Hrs)  values(@EmpId, @From_date,@To_date, '" + DateTime.Now.Date + "', @Reason,@Type, @LeaveDur,@days, @loc,@frmTime,@ToTime,@Total_Hrs)";

                using (SqlCommand cmd = new SqlCommand(query, conn))
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.Add("@From_date", SqlDbType.DateTime).Value = txtFromDate.Text;
                    // An empty end date is stored as NULL instead of being converted to a
                    // DateTime.
                    if (!string.IsNullOrEmpty(txtToDate.Text))
                    {
                        cmd.Parameters.Add("@To_date", SqlDbType.DateTime).Value = txtToDate.Text;
                    }
                    else
                    {
                        cmd.Parameters.Add("@To_date", SqlDbType.DateTime).Value = DBNull.Value;
                    }
                    cmd.Parameters.Add("@Days", SqlDbType.Int).Value = Leaves;
                    cmd.Parameters.Add("@EmpId", SqlDbType.VarChar).Value = Session["UserID"].ToString();
                    cmd.Parameters.Add("@Reason", SqlDbType.VarChar).Value = ReasonforLeave.InnerText;
                    cmd.Parameters.Add("@Loc", SqlDbType.VarChar).Value = ddlLocation.SelectedItem.Text;
                    cmd.Parameters.Add("@LeaveDur", SqlDbType.VarChar).Value = ddlLeaveDuration.SelectedItem.Text;
                    cmd.Parameters.Add("@type", SqlDbType.VarChar).Value = ddlleaveType.SelectedItem.Text;
                    cmd.Parameters.Add("@frmTime", SqlDbType.VarChar).Value = txtfromtime.Text;
                    cmd.Parameters.Add("@ToTime", SqlDbType.VarChar).Value = txtToTime.Text;
                    cmd.Parameters.Add("@Total_Hrs", SqlDbType.VarChar).Value = txthours.Value;
                    cmd.Connection = conn;
                    ReturnValue = cmd.ExecuteNonQuery();
                    conn.Close();
                }
            }

            return ReturnValue;

        }



        /// <summary>
        /// Updates the tbl_leaves row whose employee and Leave_date match the session user and the
        /// start date. It rewrites the reason, full-day flag, type, location, day count and
        /// modification date. Its day count has no Thursday extension, so Monday to Thursday stores
        /// 4.
        /// </summary>
        public void UpdateData()
        {
            int rowaffected = 0;
            int Leaves = 0;
            if (ddlleaveType.SelectedItem.Value == "3" || ddlleaveType.SelectedItem.Value == "2" || ddlleaveType.SelectedItem.Value == "5" || ddlleaveType.SelectedItem.Value == "6")
            {
                DateTime firstDate = Convert.ToDateTime(txtFromDate.Text);
                DateTime lastDate = Convert.ToDateTime(txtToDate.Text);
                Leaves = Convert.ToInt32((lastDate - firstDate).TotalDays + 1);
            }

            using (SqlConnection conn = new SqlConnection(constring))
            {
                conn.Open();
                var query = @"update tbl_leaves set Reason=@Reason,is_full=@isfull,Leave_Type=@type,lastModified='" + DateTime.Now.Date + "',Location=@Loc,Days=@Days where EmpID=@EmpId and Leave_date=@Leave_date";

                using (SqlCommand cmd = new SqlCommand(query, conn))
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.Add("@Leave_date", SqlDbType.DateTime).Value = txtFromDate.Text;
                    cmd.Parameters.Add("@EmpId", SqlDbType.VarChar).Value = Session["UserID"].ToString();
                    cmd.Parameters.Add("@Reason", SqlDbType.VarChar).Value = ReasonforLeave.InnerText;
                    cmd.Parameters.Add("@Days", SqlDbType.Int).Value = Leaves;
                    cmd.Parameters.Add("@Loc", SqlDbType.VarChar).Value = ddlLocation.SelectedItem.Text;

                    // The is_full mapping is the same as in insertdata.
                    if (ddlLeaveDuration.SelectedValue == "1")
                    {
                        cmd.Parameters.Add("@isfull", SqlDbType.Int).Value = 1;
                    }
                    else if (ddlLeaveDuration.SelectedValue == "2")
                    {
                        cmd.Parameters.Add("@isfull", SqlDbType.Int).Value = 0;
                    }
                    else
                    {
                        cmd.Parameters.Add("@isfull", SqlDbType.Int).Value = 0;
                    }
                    cmd.Parameters.Add("@type", SqlDbType.VarChar).Value = ddlleaveType.SelectedItem.Text;
                    cmd.Connection = conn;
                    rowaffected = cmd.ExecuteNonQuery();
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// Returns every column of the tbl_leaves rows for one employee and one date, and a null
        /// leavedate is sent as an empty string. The connection is opened before Fill, so Fill
        /// leaves it open, and the using block closes it afterwards.
        /// </summary>
        public DataTable Getleavedata(int empid, string leavedate)
        {

            using (SqlConnection conn = new SqlConnection(constring))
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    var query = "select * from tbl_leaves where empid=" + empid + " and Leave_date=@Leave_date ";
                    SqlDataAdapter adapter = new SqlDataAdapter(query, conn);
                    adapter.SelectCommand.Parameters.AddWithValue("@Leave_date", leavedate ?? string.Empty);
                    conn.Open();
                    DataTable leavedata = new DataTable();
                    adapter.Fill(leavedata);
                    return leavedata;

                }
            }
        }
        /// <summary>
        /// When the start date is today or later, it is copied into the end date and the start time
        /// into the end time, so a single-day request needs no second entry. An earlier date is
        /// cleared with an alert. The comparison is against today at midnight, so today itself is
        /// accepted.
        /// </summary>
        protected void txtFromDate_TextChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(txtFromDate.Text))
            {
                DateTime dt;

                dt = Convert.ToDateTime(txtFromDate.Text);
                if (dt >= DateTime.Now.Date)
                {
                    txtToDate.Text = txtFromDate.Text;
                    txtToTime.Text = txtfromtime.Text;
                }
                else
                {
                    string msg = "Please select a valid start date.";
                    Response.Write("<script>alert('" + msg + "');</script>");
                    txtFromDate.Text = "";
                }
            }
            else
            {
                string msg = "Please select a valid start date.";
                Response.Write("<script>alert('" + msg + "');</script>");
                txtFromDate.Text = "";
            }
        }

        /// <summary>
        /// When the end precedes the start, this warns but keeps the value, and btnSubmit_Click's
        /// day loop then inserts nothing for that range. If either box is empty, the end date is
        /// cleared with an alert.
        /// </summary>
        protected void txtToDate_TextChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(txtFromDate.Text) && !string.IsNullOrEmpty(txtToDate.Text))
            {
                DateTime fromDate = Convert.ToDateTime(txtFromDate.Text);
                DateTime Todate = Convert.ToDateTime(txtToDate.Text);
                if (!(fromDate <= Todate))
                {

                    string msg = "Please select a valid End date.";
                    Response.Write("<script>alert('" + msg + "');</script>");
                }
            }
            else
            {
                string msg = "Please select a valid End date.";
                Response.Write("<script>alert('" + msg + "');</script>");
                txtToDate.Text = "";

            }

        }

        /// <summary>
        /// Clears the hidden employee id and the whole session before redirecting. Later requests
        /// then carry no UserID, and Page_Load sends them to the login page.
        /// </summary>
        protected void btnLogOut_Click(object sender, EventArgs e)
        {

            hfEmpID.Value = "";
            Session.Clear();
            Response.Redirect("Login.aspx");
        }


        #endregion

        #region DropdownEvent Index Changed

        /// <summary>
        /// Shows the form sections for the chosen type group. Day-based types (2, 3, 5, 6) get the
        /// duration, start and end dates, and reason. Hour-based types (1, 4) get the start date,
        /// times, hours and reason. Type 7 follows the hour-based layout but shows the end date
        /// relabelled "Change Date" and hides the hours. Any other value hides the sections and
        /// clears the duration.
        /// </summary>
        protected void ddlleaveType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddlleaveType.SelectedItem.Value == "3" || ddlleaveType.SelectedItem.Value == "2" || ddlleaveType.SelectedItem.Value == "5" || ddlleaveType.SelectedItem.Value == "6")
            {
                LeavedurHolder.Visible = true;
                txtToDate.Enabled = true;
                FromTimeholder.Visible = false;
                ToTimeholder.Visible = false;
                fromdateholder.Visible = true;
                todateholder.Visible = true;
                RFL_holder.Visible = true;
                hrsHolder.Visible = false;
                lblenddate.Text = "End Date";

            }
            else if (ddlleaveType.SelectedItem.Value == "4" || ddlleaveType.SelectedItem.Value == "1" || ddlleaveType.SelectedItem.Value == "7")
            {
                LeavedurHolder.Visible = false;
                hrsHolder.Visible = true;
                txthours.Disabled = false;
                todateholder.Visible = false;
                FromTimeholder.Visible = true;
                ToTimeholder.Visible = true;
                // Both times reset to 9:00 AM. Equal times pass the EndTime < StartTime check in
                // btnSubmit_Click, so this passes until the user changes them.
                txtToTime.Text = "9:00 AM";
                txtfromtime.Text = "9:00 AM";
                RFL_holder.Visible = true;
                fromdateholder.Visible = true;
                if (ddlleaveType.SelectedItem.Value == "7")
                {

                    todateholder.Visible = true;
                    lblenddate.Text = "Change Date";
                    hrsHolder.Visible = false;
                }
            }
            else
            {
                LeavedurHolder.Visible = false;
                ddlLeaveDuration.ClearSelection();
                FromTimeholder.Visible = false;
                ToTimeholder.Visible = false;
                fromdateholder.Visible = false;
                todateholder.Visible = false;
                RFL_holder.Visible = false;
            }
        }

        #endregion
    }
}
