/*
 * Checks sign-in and password change, and provides SignIn, which the other test classes use to get
 * a browser with a signed-in session. Test parallelization is turned off for the whole assembly
 * because every test shares one database and one mail folder. ChangePassword also changes the
 * admin account's password for a while.
 */
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Leave_request.Tests
{
    public class LoginTests
    {
        public static Browser SignIn(string user, string password)
        {
            // A successful login answers with a redirect, so the returned browser's Location tells
            // whether it worked.
            return new Browser().Get("Login.aspx").Click("btnLogin", "txtusrName", user, "txtPwd", password);
        }

        [Fact]
        public void EmptyLoginAsksForTheFields()
        {
            var browser = new Browser().Get("Login.aspx").Click("btnLogin");
            Assert.Equal("Please enter the required fields", browser.Text("lblError"));
        }

        [Fact]
        public void RightPasswordOpensTheLeaveRequestPageAndAWrongOneIsRefused()
        {
            Assert.Equal("/LeaveRequest.aspx", SignIn("elias", "elias123").Location);
            // No credential row holds the password as typed.
            Assert.Empty(Written.Rows("select UserId from tbl_employee_cred where Password=@p0", "elias123"));
            var refused = SignIn("elias", "wrong");
            Assert.Null(refused.Location);
            Assert.Equal("Invalid User Name/Password", refused.Text("lblError"));
        }

        [Fact]
        public void ChangePassword()
        {
            var browser = new Browser().Get("Login.aspx").Click("btnChangePswd");
            Assert.Equal("ChangePassword.aspx", browser.Location.TrimStart('/'));
            // Without a new password the page asks for the mandatory fields.
            browser.Get("ChangePassword.aspx").Click("btnChange", "txtUserID", "anna", "txtOldpwd", "anna123");
            Assert.Equal("Fill in the mandatory fields!!", browser.Text("lblMsg"));
            browser.Click("btnChange", "txtUserID", "anna", "txtOldpwd", "wrong", "txtpwd", "new123");
            Assert.Equal("Current password mismatch!!", browser.Text("lblMsg"));
            browser.Click("btnChange", "txtUserID", "anna", "txtOldpwd", "anna123", "txtpwd", "new123");
            Assert.Equal("Password changed successfully.Please login again.", browser.Text("lblMsg"));
            // The finally block sets the old password back, even when an assertion fails, so later
            // sign-ins with it keep working. The result of that change is not checked.
            try
            {
                Assert.Equal("/LeaveRequest.aspx", SignIn("anna", "new123").Location);
                Assert.Empty(Written.Rows("select UserId from tbl_employee_cred where Password=@p0", "new123"));
                Assert.Null(SignIn("anna", "anna123").Location);
            }
            finally
            {
                new Browser().Get("ChangePassword.aspx").Click("btnChange", "txtUserID", "anna", "txtOldpwd", "new123", "txtpwd", "anna123");
            }
        }
    }
}
