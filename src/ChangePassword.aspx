<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ChangePassword.aspx.cs" Inherits="Leave_request.ChangePassword" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Change Password</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2>Change Password</h2>
        <asp:Button ID="btnLogOut" runat="server" Text="Log out" OnClick="btnLogOut_Click" />
        <p><asp:Label ID="lblempId" runat="server" Text="User Name" /> <asp:Label ID="Label2" runat="server" Text="*" />
            <asp:TextBox ID="txtUserID" runat="server" /></p>
        <p><asp:Label ID="Label1" runat="server" Text="Current Password *" />
            <asp:TextBox ID="txtOldpwd" runat="server" TextMode="Password" /></p>
        <p><asp:Label ID="lblpwd" runat="server" Text="New Password *" />
            <asp:TextBox ID="txtpwd" runat="server" TextMode="Password" /></p>
        <asp:Button ID="btnChange" runat="server" Text="Change" OnClick="btnChange_Click" />
        <asp:Label ID="lblMsg" runat="server" />
    </form>
</body>
</html>
