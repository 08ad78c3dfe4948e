<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Mainviewnew.aspx.cs" Inherits="RMSWEBNEW.Mainviewnew" %>
<!DOCTYPE html>
<html>
<head>
    <title>Main View</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ImageButton ID="btn" runat="server" ImageUrl="images/blank.gif" AlternateText="Log out" />
    </form>
</body>
</html>
