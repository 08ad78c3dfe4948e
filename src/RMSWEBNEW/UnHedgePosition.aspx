<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UnHedgePosition.aspx.cs" Inherits="RMSWEBNEW.UnHedgePosition" %>
<!DOCTYPE html>
<html>
<head>
    <title>Unhedged Position</title>
</head>
<body>
    <form id="Form1" runat="server">
        <h3 id="lbl1" runat="server"></h3>
        <asp:GridView ID="gvmain" runat="server" ShowFooter="true" />
    </form>
</body>
</html>
