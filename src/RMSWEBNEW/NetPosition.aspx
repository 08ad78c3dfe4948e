<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="NetPosition.aspx.cs" Inherits="RMSWEBNEW.NetPosition" %>
<!DOCTYPE html>
<html>
<head>
    <title>Net Position</title>
</head>
<body>
    <form id="Form1" runat="server">
        <h3 id="lbl1" runat="server"></h3>
        <asp:GridView ID="gvmain" runat="server" ShowFooter="true" OnRowDataBound="gvmain_RowDataBound" />
    </form>
</body>
</html>
