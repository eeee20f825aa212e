<%@ Page Language="C#" AutoEventWireup="true" Inherits="AccountType._Default" %>
<!DOCTYPE html>
<html>
<head>
    <title>Account types</title>
</head>
<body>
    <form id="form1" runat="server">
        <p>Id <asp:TextBox ID="txtId" runat="server" /></p>
        <p><asp:Label ID="Label1" runat="server" Text="Account type" /> <asp:TextBox ID="txtAc" runat="server" /></p>
        <p><asp:Button ID="btnsubmit" runat="server" Text="Submit" OnClick="btnsubmit_Click" /></p>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" OnSelectedIndexChanged="GridView1_SelectedIndexChanged" OnRowDeleting="GridView1_RowDeleting">
            <Columns>
                <asp:CommandField ShowSelectButton="True" />
                <asp:CommandField ShowDeleteButton="True" />
                <asp:BoundField DataField="Id" HeaderText="Id" />
                <asp:BoundField DataField="AccountType" HeaderText="AccountType" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
