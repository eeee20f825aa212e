<%@ Page Language="C#" AutoEventWireup="true" Inherits="Property._Default" %>
<!DOCTYPE html>
<html>
<head>
    <title>Properties</title>
</head>
<body>
    <form id="form1" runat="server">
        <p><asp:Label ID="Label2" runat="server" Text="Id" /> <asp:TextBox ID="txtId" runat="server" /></p>
        <p><asp:Label ID="Label3" runat="server" Text="Property name" /> <asp:TextBox ID="txtname" runat="server" /></p>
        <p><asp:Label ID="Label4" runat="server" Text="Property value" /> <asp:TextBox ID="txtvalue" runat="server" /></p>
        <p><asp:Button ID="BtnAdd" runat="server" Text="Save" OnClick="Button1_Click" /></p>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" OnSelectedIndexChanged="GridView1_SelectedIndexChanged" OnRowDeleting="GridView1_RowDeleting">
            <Columns>
                <asp:CommandField ShowSelectButton="True" />
                <asp:CommandField ShowDeleteButton="True" />
                <asp:BoundField DataField="Id" HeaderText="Id" />
                <asp:BoundField DataField="PropertyName" HeaderText="PropertyName" />
                <asp:BoundField DataField="PropertyValue" HeaderText="PropertyValue" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
