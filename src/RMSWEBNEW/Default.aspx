<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="RMSWEBNEW._Default" %>
<!DOCTYPE html>
<html>
<head>
    <title>RMS Login</title>
    <script src="node_modules/jquery/dist/jquery.min.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        User <asp:TextBox ID="TextBox3" runat="server" />
        Password <asp:TextBox ID="TextBox4" runat="server" TextMode="Password" />
        <asp:CheckBox ID="TM" runat="server" Text="TM wise" />
        <asp:ImageButton ID="Submit" runat="server" ImageUrl="images/blank.gif" AlternateText="Log in" OnClick="Submit_Click" />
        <asp:Label ID="status" runat="server" />
    </form>
</body>
</html>
