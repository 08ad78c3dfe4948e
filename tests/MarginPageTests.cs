/*
 * Checks the exchange summary page shown to the EXCH login and the MinimumSpan page. That page's
 * rows for an exchange and expiry are compared with worked margins and percentages.
 */
namespace RMSWEBNEW.Tests;

public class MarginPageTests
{
    [Fact]
    public async Task ExchLoginShowsTheMarginsOfEachExchangeAndGoesBack()
    {
        var browser = new Browser();
        await browser.Login("EXCH", "exch123");
        Assert.Equal("ExpPosition.aspx", browser.Page);
        // Every Client record counts. The rows must come in the order NSEFO, MCX, NSECD, each with
        // its span, its exposure and their sum.
        var clients = Data.Of("Client").ToList();
        var expected = new[] { ("NSEFO", "SpanMargin", "Exposure"), ("MCX", "Comm_SpanMargin", "comm_Exposure"), ("NSECD", "Curr_SpanMargin", "Curr_Exposure") };
        var rows = browser.DataRows("gvmain");
        Assert.Equal(expected.Select(e => e.Item1), rows.Select(r => r[0]));
        foreach (var ((exchange, span, exposure), row) in expected.Zip(rows))
        {
            Assert.Equal(clients.Sum(c => c.Num(span)), Data.Num(row[1]), 2);
            Assert.Equal(clients.Sum(c => c.Num(exposure)), Data.Num(row[2]), 2);
            Assert.Equal(clients.Sum(c => c.Num(span) + c.Num(exposure)), Data.Num(row[3]), 2);
        }

        await browser.PostBack(("btn.x", "1"), ("btn.y", "1"));
        Assert.Equal("Default.aspx", browser.Page);
    }

    static async Task<List<string[]>> MinimumSpan(string exchange, string expiry)
    {
        var browser = new Browser();
        await browser.Login("ADMIN", "admin123");
        await browser.Get("MinimumSpan.aspx");
        // Chooses the exchange and an expiry in dd/MM/yyyy form, then presses GO. The returned
        // rows keep the header and footer.
        await browser.PostBack(("DropDownList1", exchange), ("dfexpdate", expiry), ("GO", "GO"));
        return browser.Rows("gvmain");
    }

    // Columns: 0 Symbol, 3 ExpMargin, 4 TotalMargin, 8 Spanper, 9 expper, 13 LotValue, 14 AddLongMargin.
    [Fact]
    public async Task MinimumSpanOfNsefoTakesExposureAsPercentOfPrice()
    {
        var rows = await MinimumSpan("NSEFO", "31/12/2026");
        Assert.Equal(new[] { "NIFTY", "RELIANCE" }, rows.Skip(1).SkipLast(1).Select(r => r[0]));
        // NIFTY: price 24000, span 1800, exposure 2% => 480 a unit, 2280 in all, 7.5% span, 2% exposure.
        var nifty = rows[1];
        // 480 is 2% of 24000, 2280 is 1800 + 480, and 7.5 is 1800 / 24000 × 100.
        Assert.Equal(480, Data.Num(nifty[3]), 6);
        Assert.Equal(2280, Data.Num(nifty[4]), 6);
        Assert.Equal(7.5, Data.Num(nifty[8]), 6);
        Assert.Equal(2, Data.Num(nifty[9]), 6);
    }

    [Fact]
    public async Task MinimumSpanOfMcxValuesALotWithItsMultiplier()
    {
        var rows = await MinimumSpan("MCX", "31/12/2026");
        // GOLD: price 76000, lot 1, multiplier 100 => lot value 7600000; span 380000 is 5%; add. long 1% = 76000.
        var gold = rows.Single(r => r[0] == "GOLD");
        Assert.Equal(7600000, Data.Num(gold[13]), 6);
        Assert.Equal(5, Data.Num(gold[8]), 6);
        // The span percent is 380000 / 7600000 × 100 = 5, and the additional long margin is 1% of
        // 7600000.
        Assert.Equal(76000, Data.Num(gold[14]), 6);
    }

    // Columns: 5 SpanMarginlot, 6 ExpMarginlot, 7 TotalMarginlot.
    [Fact]
    public async Task MinimumSpanOfNcdexCountsALotOnce()
    {
        var rows = await MinimumSpan("NCDEX", "31/12/2026");
        // GUARSEED: price 5000, lot 5, span 2500 a unit, exposure 4% => 1000 a lot, 12500 + 1000 in all.
        var guarseed = rows.Single(r => r[0] == "GUARSEED");
        // NCDEX multiplies the per-unit span by the lot, 2500 × 5 = 12500. The 4% exposure on a
        // lot worth 5000 × 5 = 25000 is 1000, added once for 13500.
        Assert.Equal(12500, Data.Num(guarseed[5]), 6);
        Assert.Equal(1000, Data.Num(guarseed[6]), 6);
        Assert.Equal(13500, Data.Num(guarseed[7]), 6);
    }

    [Fact]
    public async Task MinimumSpanOfAnExpiryWithoutRowsIsEmpty()
    {
        // An expiry with no scrip margins yields no table rows at all, header included.
        Assert.Empty(await MinimumSpan("NSEFO", "01/01/2030"));
    }
}
