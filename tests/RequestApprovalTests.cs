/*
 * Checks the approval page. The team leader account is shown one pending request at a time, and
 * approving or disapproving moves to the next one. Each decision writes the status that the
 * employee later sees. Other accounts are sent away from the page.
 */
using System;
using Xunit;

namespace Leave_request.Tests
{
    public class RequestApprovalTests
    {
        [Fact]
        public void TeamLeaderApprovesThenDisapprovesThePendingRequests()
        {
            string first = "approve " + Guid.NewGuid(), second = "disapprove " + Guid.NewGuid();
            // Dates in 1990 make these requests older than any created elsewhere, so the test
            // expects them to appear first and in this order.
            Written.Rows("insert into tbl_leave_request (EmpID, Applie_date, Reason, Leave_type, Location) values (3, @p0, @p1, 'Annual Leave', 'Head Office')", new DateTime(1990, 1, 1), first);
            Written.Rows("insert into tbl_leave_request (EmpID, Applie_date, Reason, Leave_type, Location) values (3, @p0, @p1, 'Sick Leave', 'Head Office')", new DateTime(1990, 1, 2), second);

            var browser = LoginTests.SignIn("tariq", "tariq123").Get("Requestaprroval.aspx");
            Assert.Equal(first, browser.Text("ReasonforLeave").Trim());
            Assert.Contains("value=\"Annual Leave\"", browser.Html);
            browser.Click("btnApprove");
            Assert.Equal(second, browser.Text("ReasonforLeave").Trim());
            browser.Click("btnDisapprove");
            // After the second decision the page must have moved past that request.
            Assert.NotEqual(second, browser.Text("ReasonforLeave").Trim());

            Assert.Equal("Approved", Written.Rows("select Status from tbl_leave_request where Reason=@p0", first)[0][0]);
            Assert.Equal("Disapproved", Written.Rows("select Status from tbl_leave_request where Reason=@p0", second)[0][0]);
            var availed = LoginTests.SignIn("elias", "elias123").Get("LeavesAvailed.aspx").Html;
            Assert.Matches(first + "</td><td>Approved<", availed);
        }

        [Fact]
        public void OthersSeeNoRequestAndNoSessionGoesToLogin()
        {
            string reason = "pending " + Guid.NewGuid();
            Written.Rows("insert into tbl_leave_request (EmpID, Applie_date, Reason) values (3, @p0, @p1)", DateTime.Today, reason);
            var employee = LoginTests.SignIn("elias", "elias123").Get("Requestaprroval.aspx");
            // An employee who is not an approver is redirected to the leave request page, and the
            // body does not contain the pending request.
            Assert.Equal("/LeaveRequest.aspx", employee.Location);
            Assert.DoesNotContain(reason, employee.Html);
            Assert.Equal("/Login.aspx", new Browser().Get("Requestaprroval.aspx").Location);
        }
    }
}
