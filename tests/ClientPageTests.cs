using System.Xml.Linq;

namespace RMSWEBNEW.Tests;

// Each client page, reached by the link that the main view renders in that client's row.
public class ClientPageTests
{
    /// <summary>
    /// Checking the heading means a wrong link fails here instead of passing as an empty grid.
    /// </summary>
    static async Task<Browser> Open(string user, string password, string client, string link)
    {
        var browser = new Browser();
        await browser.Login(user, password);
        await browser.Get(browser.Link(client, link));
        Assert.Contains("Client : " + client, browser.Html);
        return browser;
    }

    static List<XElement> Of(string kind, string client) => Data.Of(kind).Where(e => e.Text("ClientCode") == client).ToList();

    /// <summary>
    /// Footer cell 1 holds the label. Each listed cell must equal the sum of that member over the
    /// records to 2 decimal places.
    /// </summary>
    static void AssertTotals(string[] footer, List<XElement> rows, params (int Cell, string Member)[] columns)
    {
        Assert.Equal("Totals", footer[1]);
        foreach (var (cell, member) in columns)
            Assert.Equal(rows.Sum(r => r.Num(member)), Data.Num(footer[cell]), 2);
    }

    [Fact]
    public async Task NetPositionShowsTheClientsPositionsWithTotals()
    {
        var browser = await Open("BR01", "br01pass", "C101", "C101");
        var positions = Of("Position", "C101");
        var rows = browser.DataRows("gvmain");
        Assert.Equal(positions.Select(p => p.Text("Symbol")), rows.Select(r => r[2]));
        Assert.All(rows, r => Assert.Equal("C101", r[0]));
        // Cells follow FoNetPosition's member order, so 11 is DayNetValue and 17 is MTM.
        AssertTotals(browser.Rows("gvmain").Last(), positions, (11, "DayNetValue"), (12, "DayNetQty"), (14, "NetQty"), (15, "NetValue"), (17, "MTM"));
    }

    [Fact]
    public async Task UnHedgePositionShowsTheClientsPositions()
    {
        // ADMIN sees every client, so C202's row and link are on its main view.
        var browser = await Open("ADMIN", "admin123", "C202", "Unhedged");
        Assert.Equal(Of("Position", "C202").Select(p => p.Text("Symbol")), browser.DataRows("gvmain").Select(r => r[2]));
    }

    [Fact]
    public async Task CashHoldingShowsTheClientsHoldings()
    {
        var browser = await Open("BR01", "br01pass", "C101", "Holding");
        Assert.Equal(Of("Holding", "C101").Select(h => h.Text("ISIN")), browser.DataRows("gvmain").Select(r => r[1]));
    }

    [Fact]
    public async Task MarginandPositionShowsTheClientsMarginsAndPositions()
    {
        var browser = await Open("BR01", "br01pass", "C101", "Margin and Position");
        Assert.Equal(Of("SymbolMargin", "C101").Select(m => m.Text("Symbol")), browser.DataRows("gvmain").Select(r => r[1]));
        Assert.Equal(Of("Position", "C101").Select(p => p.Text("Symbol")), browser.DataRows("gvmain1").Select(r => r[2]));
    }

    [Fact]
    public async Task MarginRequirementShowsTheClientsMarginsWithTotals()
    {
        var browser = await Open("BR01", "br01pass", "C101", "Margin");
        var margins = Of("SymbolMargin", "C101");
        var rows = browser.DataRows("gvmain");
        Assert.Equal(margins.Select(m => m.Text("Symbol")), rows.Select(r => r[1]));
        // Cell 8 is each row's total: VarMargin 100, Span 400 and ExpMargin 50 show 550.
        Assert.Equal(margins.Select(m => m.Num("VarMargin") + m.Num("Span") + m.Num("ExpMargin")), rows.Select(r => Data.Num(r[8])));
        AssertTotals(browser.Rows("gvmain").Last(), margins, (2, "VarMargin"), (3, "CashMtm"), (4, "Span"), (5, "ExpMargin"), (6, "Fomtm"), (7, "OptMtm"));
    }

    [Fact]
    public async Task ClientPageShowsNothingWithoutALoggedInSession()
    {
        var user = new Browser();
        await user.Login("BR01", "br01pass");
        var stranger = new Browser();
        // A new Browser has no cookies, so it reaches the page without a session and must not see
        // the client's data.
        await stranger.Get(user.Link("C101", "C101"));
        Assert.DoesNotContain("C101", stranger.Html);
    }
}
