/*
 * Checks the leave request page end to end. Each test signs in as the employee account, picks a
 * leave type, fills dates through postbacks and submits. It then compares the alert, the stored
 * rows and the mails with what was entered. A unique reason per submission ties the rows and mails
 * to that one test.
 */
using System;
using System.Linq;
using Xunit;

namespace Leave_request.Tests
{
    public class LeaveRequestTests
    {
        /// <summary>
        /// Always a Wednesday 7 to 13 days ahead. On a Monday, (3 - 1 + 7) % 7 = 2, and adding 7
        /// gives 9 days. On a Wednesday the remainder is 0, which gives 7 days.
        /// </summary>
        static readonly DateTime Wednesday = DateTime.Today.AddDays(7 + ((int)DayOfWeek.Wednesday - (int)DateTime.Today.DayOfWeek + 7) % 7);

        static Browser Open(string leaveType)
        {
            var browser = LoginTests.SignIn("elias", "elias123").Get("LeaveRequest.aspx");
            // Leave type 3 shows the day fields and type 1 the hour fields, as
            // LeaveTypeShowsItsFields checks.
            return browser.Change("ddlleaveType", leaveType);
        }

        static string Alert(Browser browser)
        {
            // Gives an empty string when the page carries no alert, since a failed match's group
            // value is empty.
            return System.Text.RegularExpressions.Regex.Match(browser.Html, "<script>alert\\('([^']*)'\\);</script>").Groups[1].Value;
        }

        [Fact]
        public void GreetsTheEmployeeAndLogsOut()
        {
            Assert.Equal("/Login.aspx", new Browser().Get("LeaveRequest.aspx").Location);
            var browser = LoginTests.SignIn("elias", "elias123").Get("LeaveRequest.aspx");
            Assert.Equal("Elias", browser.Text("lblWelcomename"));
            Assert.Equal("Login.aspx", browser.Click("btnLogOut").Location.TrimStart('/'));
            Assert.Equal("/Login.aspx", browser.Get("LeaveRequest.aspx").Location);
        }

        [Fact]
        public void LeaveTypeShowsItsFields()
        {
            var days = Open("3");
            Assert.Contains("name=\"txtToDate\"", days.Html);
            Assert.Contains("name=\"ddlLeaveDuration\"", days.Html);
            Assert.DoesNotContain("name=\"txthours\"", days.Html);
            var hours = Open("1");
            Assert.Contains("name=\"txtfromtime\"", hours.Html);
            Assert.Contains("name=\"txthours\"", hours.Html);
            Assert.DoesNotContain("name=\"txtToDate\"", hours.Html);
            Assert.DoesNotContain("name=\"ddlLeaveDuration\"", hours.Html);
        }

        [Fact]
        public void AnnualLeaveEndingOnThursdayTakesTheWeekendAndMailsTwice()
        {
            string reason = "family " + Guid.NewGuid();
            var browser = Open("3");
            // Each Change posts the page back with the new date, and the browser keeps that answer
            // for the next call.
            browser.Change("txtFromDate", Wednesday.ToString("MM/dd/yyyy"));
            browser.Change("txtToDate", Wednesday.AddDays(1).ToString("MM/dd/yyyy"));
            browser.Click("btnSubmit", "ddlLeaveDuration", "1", "ReasonforLeave", reason);

            Assert.Equal("Submitted Successfully.Kindly wait for approval from your reporting Manager !!", Alert(browser));
            Assert.Single(Written.Rows("select ID from tbl_leave_request where Reason=@p0", reason));
            var days = Written.Rows("select Leave_date from tbl_leaves where Reason=@p0 order by Leave_date", reason);
            // A Wednesday-to-Thursday request stores four days, Wednesday to Saturday, because the
            // two days after the Thursday are counted with it.
            Assert.Equal(Enumerable.Range(0, 4).Select(i => Wednesday.AddDays(i)), days.Select(r => (DateTime)r[0]));
            var mails = Written.Mails(reason);
            // The first mail goes to the manager and HR with a copy, and the second goes back to
            // the employee.
            Assert.Equal(2, mails.Count);
            Assert.StartsWith("To: tariq@example.com, hr@example.com\nCc: operations@example.com", mails[0]);
            Assert.StartsWith("To: elias@example.com", mails[1]);
            foreach (var mail in mails)
            {
                Assert.Contains("Elias", mail);
                Assert.Contains(Wednesday.ToString("dddd, dd MMMM yyyy"), mail);
                Assert.Contains("Annual Leave", mail);
                Assert.Contains("Full Day", mail);
                Assert.Matches("No. Of Leaves </td ><td[^>]*> 4 <", mail);
            }
        }

        [Fact]
        public void PermissionByHoursTakesOneRowWithItsTimes()
        {
            string reason = "doctor " + Guid.NewGuid();
            var browser = Open("1");
            browser.Change("txtFromDate", Wednesday.ToString("MM/dd/yyyy"));
            browser.Click("btnSubmit", "txtfromtime", "9:00 AM", "txtToTime", "11:00 AM", "txthours", "2", "ReasonforLeave", reason);

            Assert.Equal("Submitted Successfully.Kindly wait for approval from your reporting Manager !!", Alert(browser));
            var row = Assert.Single(Written.Rows("select Leave_date, from_time, to_time, Total_Hrs from tbl_leaves where Reason=@p0", reason));
            // All three time fields are stored as entered, as strings.
            Assert.Equal(new object[] { Wednesday, "9:00 AM", "11:00 AM", "2" }, row);
            var mails = Written.Mails(reason);
            Assert.Equal(2, mails.Count);
            Assert.All(mails, mail => Assert.Matches("Total Hour's</td><td[^>]*>2<", mail));
        }

        [Fact]
        public void EmptyReasonWritesNothing()
        {
            var browser = Open("3");
            browser.Change("txtFromDate", Wednesday.ToString("MM/dd/yyyy"));
            // Counting all requests is reliable only because the tests run one at a time.
            int before = Written.Rows("select ID from tbl_leave_request").Count;
            browser.Click("btnSubmit", "ddlLeaveDuration", "1", "ReasonforLeave", "");
            Assert.Equal("Please fill all the fields!!", Alert(browser));
            Assert.Equal(before, Written.Rows("select ID from tbl_leave_request").Count);
        }
    }
}
