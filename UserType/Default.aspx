<%@ Page Language="C#" AutoEventWireup="true" Inherits="UserType._Default" %>
<!DOCTYPE html>
<html>
<head>
    <title>User types</title>
</head>
<body>
    <form id="form1" runat="server">
        <p><asp:Label ID="Label1" runat="server" Text="Id" /> <asp:TextBox ID="txtId" runat="server" /></p>
        <p><asp:Label ID="Label2" runat="server" Text="User type" /> <asp:TextBox ID="txtname" runat="server" /></p>
        <p><asp:Button ID="SumbitBtn" runat="server" Text="Submit" OnClick="SumbitBtn_Click" /></p>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" OnSelectedIndexChanged="GridView1_SelectedIndexChanged1" OnRowDeleting="GridView1_RowDeleting1">
            <Columns>
                <asp:CommandField ShowSelectButton="True" />
                <asp:CommandField ShowDeleteButton="True" />
                <asp:BoundField DataField="Id" HeaderText="Id" />
                <asp:BoundField DataField="UserName" HeaderText="UserName" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
