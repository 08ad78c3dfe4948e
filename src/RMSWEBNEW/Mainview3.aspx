<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Mainview3.aspx.cs" Inherits="RMSWEBNEW.Mainview3" %>
<!DOCTYPE html>
<html>
<head>
    <title>Main View</title>
</head>
<body>
    <form runat="server">
        <asp:GridView ID="gvmain" runat="server" AutoGenerateColumns="false" ShowFooter="true"
            OnRowDataBound="gvmain_RowDataBound" OnRowCreated="gvmain_RowCreated">
            <Columns>
                <asp:BoundField DataField="Branch" HeaderText="Branch" />
                <asp:TemplateField HeaderText="Client"><ItemTemplate><a href='NetPosition.aspx?dfclient=<%# RMSWEBNEW.LogWriter.Encrypt(Eval("ClientCode").ToString()) %>'><%# Eval("ClientCode") %></a></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="Name" HeaderText="Name" />
                <asp:BoundField DataField="Deposit" HeaderText="Deposit" DataFormatString="{0:0.00}" />
                <asp:BoundField DataField="Collateral" HeaderText="Collateral" DataFormatString="{0:0.00}" />
                <asp:BoundField DataField="CashNetValue" HeaderText="Cash Net Value" DataFormatString="{0:0.00}" />
                <asp:TemplateField HeaderText="Additional Margin"><ItemTemplate><%# (Convert.ToDouble(Eval("SpanMargin")) + Convert.ToDouble(Eval("Exposure")) - Convert.ToDouble(Eval("PreSpanMargin")) - Convert.ToDouble(Eval("PreExposure"))).ToString("0.00") %></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="Total Margin"><ItemTemplate><%# (Convert.ToDouble(Eval("SpanMargin")) + Convert.ToDouble(Eval("Exposure"))).ToString("0.00") %></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="Total MTM"><ItemTemplate><%# (Convert.ToDouble(Eval("CashMtm")) + Convert.ToDouble(Eval("FoMtm")) + Convert.ToDouble(Eval("OpMtm")) + Convert.ToDouble(Eval("HoldMtm"))).ToString("0.00") %></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="CashMtm" HeaderText="Cash MTM" DataFormatString="{0:0.00}" />
                <asp:BoundField DataField="FoMtm" HeaderText="F&amp;O MTM" DataFormatString="{0:0.00}" />
                <asp:BoundField DataField="OpMtm" HeaderText="Option MTM" DataFormatString="{0:0.00}" />
                <asp:TemplateField HeaderText="Net Premium"><ItemTemplate><%# (Convert.ToDouble(Eval("SellPremium")) - Convert.ToDouble(Eval("BuyPremium"))).ToString("0.00") %></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="NetOptionValue" HeaderText="Net Option Value" DataFormatString="{0:0.00}" />
                <asp:BoundField DataField="HoldMtm" HeaderText="Holding MTM" DataFormatString="{0:0.00}" />
                <asp:BoundField DataField="PreHoldingValue" HeaderText="Holding Value" DataFormatString="{0:0.00}" />
                <asp:BoundField DataField="SpanMargin" HeaderText="Span Margin" DataFormatString="{0:0.00}" />
                <asp:BoundField DataField="Exposure" HeaderText="Exposure" DataFormatString="{0:0.00}" />
                <asp:BoundField DataField="PreSpanMargin" HeaderText="Previous Span" DataFormatString="{0:0.00}" />
                <asp:BoundField DataField="PreExposure" HeaderText="Previous Exposure" DataFormatString="{0:0.00}" />
                <asp:BoundField DataField="VAR" HeaderText="VAR" DataFormatString="{0:0.00}" />
                <asp:BoundField DataField="FoNetValue" HeaderText="F&amp;O Net Value" DataFormatString="{0:0.00}" />
                <asp:TemplateField HeaderText="Holding"><ItemTemplate><a href='CashHolding.aspx?dfclient=<%# RMSWEBNEW.LogWriter.Encrypt(Eval("ClientCode").ToString()) %>'>Holding</a></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="Margin"><ItemTemplate><a href='MarginRequirement.aspx?dfclient=<%# RMSWEBNEW.LogWriter.Encrypt(Eval("ClientCode").ToString()) %>'>Margin</a></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="Margin and Position"><ItemTemplate><a href='MarginandPosition.aspx?dfclient=<%# RMSWEBNEW.LogWriter.Encrypt(Eval("ClientCode").ToString()) %>'>Margin and Position</a></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="Unhedged Position"><ItemTemplate><a href='UnHedgePosition.aspx?dfclient=<%# RMSWEBNEW.LogWriter.Encrypt(Eval("ClientCode").ToString()) %>'>Unhedged</a></ItemTemplate></asp:TemplateField>
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
