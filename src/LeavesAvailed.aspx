<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="LeavesAvailed.aspx.cs" Inherits="Leave_request.LeavesAvailed" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Leaves Availed</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" EnablePageMethods="true" />
        <p>
            <a href="LeaveRequest.aspx">Leave Request</a>
            <asp:Button ID="btnLogOut" runat="server" Text="Log out" OnClick="btnLogOut_Click" />
        </p>
        <div id="searchHolder" runat="server">
            Employee <input type="text" id="txtName" runat="server" list="emplist" autocomplete="off" oninput="findEmp(this)" />
            <datalist id="emplist"></datalist>
            <asp:Button ID="btnAll" runat="server" Text="Search" OnClick="btnAll_Click" />
        </div>
        <asp:GridView ID="gvLeave" runat="server" />
        <asp:Label ID="lblError" runat="server" />
    </form>
    <script type="text/javascript">
        // Offers the employees whose email holds what the admin types; a pick keeps its email, which the search matches.
        function findEmp(box) {
            var pick = box.value.split('/');
            if (pick.length > 1) {
                box.value = pick[0];
                return;
            }
            PageMethods.GetEmplst(box.value, function (found) {
                var list = document.getElementById('emplist');
                list.innerHTML = '';
                for (var i = 0; i < found.length; i++) {
                    var option = document.createElement('option');
                    option.value = found[i];
                    list.appendChild(option);
                }
            });
        }
    </script>
</body>
</html>
