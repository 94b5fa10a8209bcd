using Xunit;

namespace Leave_request.Tests
{
    public class LoginTests
    {
        [Fact]
        public void EmptyLoginAsksForTheFields()
        {
            var browser = new Browser().Get("Login.aspx").Click("btnLogin");
            Assert.Equal("Please enter the required fields", browser.Text("lblError"));
        }
    }
}
