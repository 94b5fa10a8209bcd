/*
 * Checks the page that lists leave requests. Requests are inserted directly with a unique reason,
 * and the page's HTML is then searched for those reasons to see who is shown what. An employee
 * sees only their own requests, newest first, with no search box. The admin account can search by
 * email or ID, and the page method GetEmplst answers look-ups only for the admin.
 */
using System;
using Xunit;

namespace Leave_request.Tests
{
    public class LeavesAvailedTests
    {
        static string Request(int empId, DateTime applied)
        {
            string reason = "availed " + Guid.NewGuid();
            // The insert returns no rows; only the returned reason is needed to find the request
            // again.
            Written.Rows("insert into tbl_leave_request (EmpID, Applie_date, Reason, Leave_type) values (@p0, @p1, @p2, 'Sick Leave')", empId, applied, reason);
            return reason;
        }

        static Browser Open(string user, string password)
        {
            return LoginTests.SignIn(user, password).Get("LeavesAvailed.aspx");
        }

        [Fact]
        public void EmployeeSeesHisOwnRequestsNewestFirstAndNoSearch()
        {
            // Employee ID 3 is the account signed in below, and ID 1 is the admin account, so the
            // request for ID 1 must stay hidden.
            string older = Request(3, new DateTime(2020, 3, 2)), newer = Request(3, new DateTime(2021, 3, 2)), others = Request(1, new DateTime(2021, 3, 2));
            var browser = Open("elias", "elias123");
            Assert.Null(browser.Text("searchHolder"));
            Assert.DoesNotContain("txtName", browser.Html);
            Assert.Contains(older, browser.Html);
            Assert.True(browser.Html.IndexOf(newer) < browser.Html.IndexOf(older));
            Assert.DoesNotContain(others, browser.Html);
        }

        [Fact]
        public void AdminSearchesByEmailOrIdAndEmptyListsEveryone()
        {
            string elias = Request(3, DateTime.Today), anna = Request(1, DateTime.Today);
            var browser = Open("anna", "anna123");
            Assert.Contains("name=\"txtName\"", browser.Html);
            // The upper-case email and the bare ID must each narrow the list to that employee.
            foreach (var search in new[] { "ELIAS@EXAMPLE.COM", "3" })
            {
                browser.Click("btnAll", "txtName", search);
                Assert.Contains(elias, browser.Html);
                Assert.DoesNotContain(anna, browser.Html);
            }
            browser.Click("btnAll", "txtName", "");
            Assert.Contains(elias, browser.Html);
            Assert.Contains(anna, browser.Html);
        }

        [Fact]
        public void LookUpAnswersTheAdminTheMatchingJobEmailsWithTheirIdsAndNobodyElse()
        {
            var admin = Open("anna", "anna123");
            // Entries are upper-case emails joined to their IDs by a slash, sorted by email,
            // inside the page method's d wrapper.
            Assert.Equal("{\"d\":[\"ELIAS@EXAMPLE.COM/3\"]}", admin.PostJson("LeavesAvailed.aspx/GetEmplst", "{\"search\": \"lia\"}"));
            Assert.Equal("{\"d\":[\"ANNA@EXAMPLE.COM/1\",\"ELIAS@EXAMPLE.COM/3\",\"TARIQ@EXAMPLE.COM/2\"]}",
                admin.PostJson("LeavesAvailed.aspx/GetEmplst", "{\"search\": \"example\"}"));
            // With no session, or for a non-admin, the answer is an empty list, even for an empty
            // search.
            Assert.Equal("{\"d\":[]}", new Browser().PostJson("LeavesAvailed.aspx/GetEmplst", "{\"search\": \"\"}"));
            Assert.Equal("{\"d\":[]}", Open("elias", "elias123").PostJson("LeavesAvailed.aspx/GetEmplst", "{\"search\": \"\"}"));
        }

        [Fact]
        public void WithoutSessionSendsToLoginAndLogOutClearsIt()
        {
            Assert.Equal("/Login.aspx", new Browser().Get("LeavesAvailed.aspx").Location);
            var browser = Open("elias", "elias123");
            Assert.Equal("Login.aspx", browser.Click("btnLogOut").Location.TrimStart('/'));
            Assert.Equal("/Login.aspx", browser.Get("LeavesAvailed.aspx").Location);
        }
    }
}
