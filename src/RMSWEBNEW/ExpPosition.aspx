<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ExpPosition.aspx.cs" Inherits="RMSWEBNEW.ExpPosition" %>
<!DOCTYPE html>
<html>
<head>
    <title>Exchange Margin Summary</title>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:ImageButton ID="btn" runat="server" ImageUrl="images/blank.gif" AlternateText="Back" OnClick="btn_Click" />
        <asp:GridView ID="gvmain" runat="server" ShowFooter="true" />
    </form>
</body>
</html>
