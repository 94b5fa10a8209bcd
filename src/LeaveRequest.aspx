<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="LeaveRequest.aspx.cs" Inherits="Leave_request.LeaveRequest" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Leave Request</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <p>
            Welcome <asp:Label ID="lblWelcomename" runat="server" />
            <asp:HyperLink ID="lnkLeaves" runat="server" NavigateUrl="~/LeavesAvailed.aspx" Text="Leaves Availed" />
            <a href="Requestaprroval.aspx">Request Approval</a>
            <asp:Button ID="btnLogOut" runat="server" Text="Log out" OnClick="btnLogOut_Click" />
        </p>
        <p>Location
            <asp:DropDownList ID="ddlLocation" runat="server">
                <asp:ListItem>Head Office</asp:ListItem>
                <asp:ListItem>Branch Office</asp:ListItem>
            </asp:DropDownList></p>
        <p>Leave Type
            <asp:DropDownList ID="ddlleaveType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlleaveType_SelectedIndexChanged">
                <asp:ListItem Value="">Select</asp:ListItem>
                <asp:ListItem Value="1">Permission</asp:ListItem>
                <asp:ListItem Value="2">Sick Leave</asp:ListItem>
                <asp:ListItem Value="3">Annual Leave</asp:ListItem>
                <asp:ListItem Value="4">Official Permission</asp:ListItem>
                <asp:ListItem Value="5">Emergency Leave</asp:ListItem>
                <asp:ListItem Value="6">Unpaid Leave</asp:ListItem>
                <asp:ListItem Value="7">Shift Change</asp:ListItem>
            </asp:DropDownList></p>
        <div id="fromdateholder" runat="server">Start Date
            <asp:TextBox ID="txtFromDate" runat="server" AutoPostBack="true" OnTextChanged="txtFromDate_TextChanged" />
            <ajaxToolkit:CalendarExtender ID="TextBox1_CalendarExtender" runat="server" TargetControlID="txtFromDate" Format="MM/dd/yyyy" />
        </div>
        <div id="todateholder" runat="server">
            <asp:Label ID="lblenddate" runat="server" Text="End Date" />
            <asp:TextBox ID="txtToDate" runat="server" AutoPostBack="true" OnTextChanged="txtToDate_TextChanged" />
            <ajaxToolkit:CalendarExtender ID="CalendarExtender2" runat="server" TargetControlID="txtToDate" Format="MM/dd/yyyy" />
        </div>
        <div id="FromTimeholder" runat="server">From Time <asp:TextBox ID="txtfromtime" runat="server" /></div>
        <div id="ToTimeholder" runat="server">To Time <asp:TextBox ID="txtToTime" runat="server" /></div>
        <div id="hrsHolder" runat="server">Hours <input type="text" id="txthours" runat="server" /></div>
        <div id="LeavedurHolder" runat="server">Duration
            <asp:DropDownList ID="ddlLeaveDuration" runat="server">
                <asp:ListItem Value="">Select</asp:ListItem>
                <asp:ListItem Value="1">Full Day</asp:ListItem>
                <asp:ListItem Value="2">Half Day</asp:ListItem>
            </asp:DropDownList>
        </div>
        <div id="RFL_holder" runat="server">Reason <textarea id="ReasonforLeave" runat="server"></textarea></div>
        <asp:HiddenField ID="hfEmpID" runat="server" />
        <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
        <asp:Label ID="lblError" runat="server" />
    </form>
</body>
</html>
