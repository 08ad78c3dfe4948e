<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MarginRequirement.aspx.cs" Inherits="RMSWEB.MarginRequirement" %>
<!DOCTYPE html>
<html>
<head>
    <title>Margin Requirement</title>
</head>
<body>
    <form id="Form1" runat="server">
        <h3 id="lbl1" runat="server"></h3>
        <asp:GridView ID="gvmain" runat="server" AutoGenerateColumns="false" ShowFooter="true" OnRowDataBound="gvmain_RowDataBound">
            <Columns>
                <asp:BoundField DataField="ClientCode" HeaderText="Client" />
                <asp:BoundField DataField="Symbol" HeaderText="Symbol" />
                <asp:BoundField DataField="VarMargin" HeaderText="VAR Margin" />
                <asp:BoundField DataField="CashMtm" HeaderText="Cash MTM" />
                <asp:BoundField DataField="Span" HeaderText="Span" />
                <asp:BoundField DataField="ExpMargin" HeaderText="Exposure Margin" />
                <asp:BoundField DataField="Fomtm" HeaderText="F&amp;O MTM" />
                <asp:BoundField DataField="OptMtm" HeaderText="Option MTM" />
                <asp:TemplateField HeaderText="Total Margin"><ItemTemplate><%# (Convert.ToDouble(Eval("VarMargin")) + Convert.ToDouble(Eval("Span")) + Convert.ToDouble(Eval("ExpMargin"))).ToString("0.00") %></ItemTemplate></asp:TemplateField>
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
