<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MarginandPosition.aspx.cs" Inherits="RMSWEBNEW.MarginandPosition" %>
<!DOCTYPE html>
<html>
<head>
    <title>Margin and Position</title>
</head>
<body>
    <form id="Form1" runat="server">
        <h3 id="lbl1" runat="server"></h3>
        <asp:GridView ID="gvmain" runat="server" ShowFooter="true" />
        <asp:GridView ID="gvmain1" runat="server" ShowFooter="true" />
    </form>
</body>
</html>
