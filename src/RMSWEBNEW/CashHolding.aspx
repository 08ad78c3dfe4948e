<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CashHolding.aspx.cs" Inherits="RMSWEBNEW.CashHolding" %>
<!DOCTYPE html>
<html>
<head>
    <title>Holding</title>
</head>
<body>
    <form id="Form1" runat="server">
        <h3 id="lbl1" runat="server"></h3>
        <asp:GridView ID="gvmain" runat="server" ShowFooter="true" />
    </form>
</body>
</html>
