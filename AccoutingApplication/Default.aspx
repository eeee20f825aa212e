<%@ Page Language="C#" AutoEventWireup="true" Inherits="AccoutingApplication._Default" %>
<!DOCTYPE html>
<html>
<head>
    <title>Accounting periods</title>
</head>
<body>
    <form id="form1" runat="server">
        <p><asp:Label ID="txtId" runat="server" Text="Id" /> <asp:TextBox ID="TextBox1" runat="server" /></p>
        <p><asp:Label ID="txtfrom" runat="server" Text="From date" /> <asp:TextBox ID="TextBox2" runat="server" /></p>
        <p><asp:Label ID="txtdt" runat="server" Text="To date" /> <asp:TextBox ID="TextBox3" runat="server" /></p>
        <p><asp:Label ID="txtActive" runat="server" Text="Active (True or False)" /> <asp:TextBox ID="TextBox4" runat="server" /></p>
        <p><asp:Button ID="SaveBtn" runat="server" Text="Save" OnClick="SaveBtn_Click" /></p>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" OnSelectedIndexChanged="GridView1_SelectedIndexChanged" OnRowDeleting="GridView1_RowDeleting">
            <Columns>
                <asp:CommandField ShowSelectButton="True" />
                <asp:CommandField ShowDeleteButton="True" />
                <asp:BoundField DataField="Id" HeaderText="Id" />
                <asp:BoundField DataField="Fromdate" HeaderText="Fromdate" />
                <asp:BoundField DataField="ToDate" HeaderText="ToDate" />
                <asp:BoundField DataField="Active" HeaderText="Active" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
