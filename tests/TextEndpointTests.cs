/*
 * Drives the web app through a Browser helper and checks the plain-text URL endpoints against
 * seeded rows read through Data. Each test uses fresh browsers, and a browser that has not logged
 * in is expected to land on Default.aspx. Expected answers are exact strings, built with Figures
 * where an endpoint returns numbers.
 */
namespace RMSWEBNEW.Tests;

// The pages that other programs call by URL, and the old login page.
public class TextEndpointTests
{
    const string NotStarted = "You have not start Combined Rms Contact  zendetia support Team";

    /// <summary>
    /// Two decimals in invariant culture keep the expected text the same on any machine locale, so
    /// Figures(1, 2.5) gives "OK~1.00~2.50".
    /// </summary>
    static string Figures(params double[] values) => "OK~" + string.Join("~", values.Select(v => v.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture)));

    [Fact]
    public async Task ZendetiaRmsAnswersTheFiguresOfAClientTheUserMaySee()
    {
        var stranger = new Browser();
        await stranger.Get("ZendetiaRms.aspx?dfClient=C101");
        Assert.Equal("Default.aspx", stranger.Page);

        var browser = new Browser();
        await browser.Login("BR01", "br01pass");
        var c101 = Data.Of("Client").Single(c => c.Text("ClientCode") == "C101");
        var members = new[] { "Deposit", "SpanMargin", "Exposure", "FoMtm", "CashMtm", "FoTurnover", "CashTurnover", "CurHoldingValue", "VAR" };
        // The lower-case code c101 must still return C101's figures, and the nine members must
        // follow the order of the response.
        Assert.Equal(Figures(members.Select(m => c101.Num(m)).ToArray()), await browser.Get("ZendetiaRms.aspx?dfClient=c101"));
        Assert.Equal(NotStarted, await browser.Get("ZendetiaRms.aspx"));
        // BR01 may not see C202, so the endpoint answers with an empty string rather than an
        // error.
        Assert.Equal("", await browser.Get("ZendetiaRms.aspx?dfClient=C202"));
    }

    [Fact]
    public async Task DepositUpdatesTheSegmentOfAClientTheUserMaySee()
    {
        var stranger = new Browser();
        await stranger.Get("deposit.aspx?dfClient=C202&dfSegment=MCX&dfDeposit=1");
        Assert.Equal("Default.aspx", stranger.Page);
        var branch = new Browser();
        await branch.Login("BR01", "br01pass");
        Assert.Equal("", await branch.Get("deposit.aspx?dfClient=C202&dfSegment=MCX&dfDeposit=2"));

        var browser = new Browser();
        await browser.Login("ADMIN", "admin123");
        var c202 = Data.Of("Client").Single(c => c.Text("ClientCode") == "C202");
        Assert.Equal("OK", await browser.Get("deposit.aspx?dfClient=C202&dfSegment=MCX&dfDeposit=45000"));
        // Only the first figure is checked: the other two segment deposits plus the 45000 just set
        // on MCX.
        var deposit = c202.Num("Deposit_Nsefo") + 45000 + c202.Num("Deposit_Nsecd");
        Assert.StartsWith(Figures(deposit) + "~", await browser.Get("ZendetiaRms.aspx?dfClient=C202"));

        Assert.Equal("Deposit Value not in format", await browser.Get("deposit.aspx?dfClient=C202&dfSegment=MCX&dfDeposit=lots"));
        // An empty dfSegment counts as not provided.
        Assert.Equal("Parameter values not provided dfClient,dfSegment,dfDeposit", await browser.Get("deposit.aspx?dfClient=C202&dfSegment=&dfDeposit=5"));
    }

    [Fact]
    public async Task KillSessionSendsTheMainViewBackToLogin()
    {
        var browser = new Browser();
        await browser.Login("BR01", "br01pass");
        await browser.Post("ClearSession.asmx/KillSession");
        await browser.Get("Mainview1.aspx");
        Assert.Equal("Default.aspx", browser.Page);
    }

    [Fact]
    public async Task OldLoginLandsOnAMainViewThatListsClients()
    {
        var browser = new Browser();
        // The third argument chooses which login page is used.
        await browser.Login("BR01", "br01pass", "old_Default.aspx");
        Assert.Equal("Mainview1.aspx", browser.Page);
        Assert.NotEmpty(browser.DataRows("gvmain"));
    }
}
