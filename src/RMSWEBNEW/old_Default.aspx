<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Mainviewnew.aspx.cs" Inherits="RMSWEBNEW.old_Default" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>RMS Login</title>
    <script src="node_modules/jquery/dist/jquery.min.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        User <asp:TextBox ID="TextBox3" runat="server" />
        Password <asp:TextBox ID="TextBox4" runat="server" TextMode="Password" />
        <asp:ImageButton ID="Submit" runat="server" ImageUrl="images/blank.gif" AlternateText="Log in" OnClick="Button1_Click" />
        <asp:Label ID="status" runat="server" />
    </form>
</body>
</html>
