<%@ Page Language="C#" AutoEventWireup="true" Inherits="FinanceProject._Default" %>
<!DOCTYPE html>
<html>
<head>
    <title>Products</title>
</head>
<body>
    <form id="form1" runat="server">
        <p><asp:Label ID="Label1" runat="server" Text="Product description" /> <asp:TextBox ID="txtproduct" runat="server" /></p>
        <p><asp:Label ID="Label2" runat="server" Text="Unit cost" /> <asp:TextBox ID="txtunit" runat="server" /></p>
        <p><asp:Button ID="BtnAdd" runat="server" Text="Add" OnClick="BtnAdd_Click" /></p>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False">
            <Columns>
                <asp:BoundField DataField="Id" HeaderText="Id" />
                <asp:BoundField DataField="ProductDescription" HeaderText="ProductDescription" />
                <asp:BoundField DataField="UnitCost" HeaderText="UnitCost" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
