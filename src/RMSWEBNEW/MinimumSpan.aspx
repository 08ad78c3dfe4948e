<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MinimumSpan.aspx.cs" Inherits="RMSWEBNEW.MinimumSpan" %>
<!DOCTYPE html>
<html>
<head>
    <title>Minimum Span</title>
</head>
<body>
    <form id="example" runat="server">
        <asp:DropDownList ID="DropDownList1" runat="server">
            <asp:ListItem>NSEFO</asp:ListItem>
            <asp:ListItem>BSEFO</asp:ListItem>
            <asp:ListItem>MCXFO</asp:ListItem>
            <asp:ListItem>MCX</asp:ListItem>
            <asp:ListItem>NCDEX</asp:ListItem>
            <asp:ListItem>NSECD</asp:ListItem>
            <asp:ListItem>MCXCD</asp:ListItem>
            <asp:ListItem>BSECD</asp:ListItem>
        </asp:DropDownList>
        Expiry (dd/MM/yyyy) <asp:TextBox ID="dfexpdate" runat="server" />
        <asp:Button ID="GO" runat="server" Text="GO" OnClick="GO_Click" />
        <asp:GridView ID="gvmain" runat="server" ShowFooter="true" />
    </form>
</body>
</html>
