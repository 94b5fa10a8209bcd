<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Requestaprroval.aspx.cs" Inherits="Leave_request.requestaprroval" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Request Approval</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <p>
            <asp:Label ID="lblWelcomename" runat="server" />
            <asp:HyperLink ID="lnkLeaves" runat="server" NavigateUrl="~/LeavesAvailed.aspx" Text="Leaves Availed" />
            <a href="LeaveRequest.aspx">Leave Request</a>
            <asp:Button ID="btnLogOut" runat="server" Text="Log out" OnClick="btnLogOut_Click" />
        </p>
        <p>Location <asp:TextBox ID="txtloaction" runat="server" ReadOnly="true" /></p>
        <p>Leave Type <asp:TextBox ID="txtleavetype" runat="server" ReadOnly="true" /></p>
        <p>Start Date <asp:TextBox ID="txtstrtDate" runat="server" ReadOnly="true" /></p>
        <p>End Date <asp:TextBox ID="txtenddate" runat="server" ReadOnly="true" /></p>
        <p>From Time <asp:TextBox ID="txtstrrttime" runat="server" ReadOnly="true" /></p>
        <p>To Time <asp:TextBox ID="txtendTime" runat="server" ReadOnly="true" /></p>
        <p>Total Hours <asp:TextBox ID="txttotsalhr" runat="server" ReadOnly="true" /></p>
        <p>Duration <asp:TextBox ID="txtleavedur" runat="server" ReadOnly="true" /></p>
        <p>Reason <textarea id="ReasonforLeave" runat="server" readonly="readonly"></textarea></p>
        <asp:Label ID="Label12" runat="server" />
        <asp:Button ID="btnApprove" runat="server" Text="Approve" OnClick="btnApprove_Click" />
        <asp:Button ID="btnDisapprove" runat="server" Text="Disapprove" OnClick="Button1_Click" />
        <asp:Label ID="lblError" runat="server" />
    </form>
</body>
</html>
