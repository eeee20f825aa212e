<%@ Page Language="C#" AutoEventWireup="true" Inherits="ObjectApplication._Default" %>
<!DOCTYPE html>
<html>
<head>
    <title>Objects</title>
</head>
<body>
    <form id="form1" runat="server">
        <p><asp:Label ID="Label1" runat="server" Text="Id" /> <asp:TextBox ID="txtId" runat="server" /></p>
        <p><asp:Label ID="Label2" runat="server" Text="Object name" /> <asp:TextBox ID="txtname" runat="server" /></p>
        <p><asp:Button ID="BtnAdd" runat="server" Text="Add" OnClick="BtnAdd_Click" /></p>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" OnSelectedIndexChanged="GridView1_SelectedIndexChanged" OnRowDeleting="GridView1_RowDeleting">
            <Columns>
                <asp:CommandField ShowSelectButton="True" />
                <asp:CommandField ShowDeleteButton="True" />
                <asp:BoundField DataField="Id" HeaderText="Id" />
                <asp:BoundField DataField="ObjectName" HeaderText="ObjectName" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
