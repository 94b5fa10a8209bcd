<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Login.aspx.cs" Inherits="Leave_request.Login" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Login</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2>Leave Request</h2>
        <p>User Name <input type="text" id="txtusrName" runat="server" /></p>
        <p>Password <input type="password" id="txtPwd" runat="server" /></p>
        <p>
            <asp:Button ID="btnLogin" runat="server" Text="Login" OnClick="btnLogin_Click" />
            <asp:Button ID="btnChangePswd" runat="server" Text="Change Password" OnClick="btnChangePswd_Click" />
        </p>
        <asp:Label ID="lblError" runat="server" />
    </form>
</body>
</html>
