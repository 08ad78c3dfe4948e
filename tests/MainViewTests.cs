using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace RMSWEBNEW.Tests;

public class MainViewTests
{
    static bool HasPosition(XElement client) =>
        Data.Of("Position").Any(p => p.Text("ClientCode") == client.Text("ClientCode"));

    static List<XElement> BranchClients(string branch, bool withPosition) =>
        Data.Of("Client").Where(c => c.Text("Branch") == branch && HasPosition(c) == withPosition).ToList();

    [Fact]
    public async Task BranchUserSeesOnlyTheBranchsClientsWithTotals()
    {
        var browser = new Browser();
        await browser.Login("BR01", "br01pass");
        var clients = BranchClients("BR01", true);
        var rows = browser.DataRows("gvmain");
        // Cell 0 is the branch and cell 1 the client code. The footer's label sits in cell 2.
        Assert.Equal(clients.Select(c => c.Text("ClientCode")), rows.Select(r => r[1]));
        Assert.All(rows, r => Assert.Equal("BR01", r[0]));

        var footer = browser.Rows("gvmain").Last();
        Assert.Equal("Totals", footer[2]);
        Assert.Equal(clients.Sum(c => c.Num("Deposit")), Data.Num(footer[3]), 2);
        Assert.Equal(clients.Sum(c => c.Num("SpanMargin") + c.Num("Exposure") - c.Num("PreSpanMargin") - c.Num("PreExposure")), Data.Num(footer[6]), 2);
        Assert.Equal(clients.Sum(c => c.Num("CashMtm") + c.Num("FoMtm") + c.Num("OpMtm") + c.Num("HoldMtm")), Data.Num(footer[8]), 2);
        Assert.Equal(clients.Sum(c => c.Num("FoNetValue")), Data.Num(footer[21]), 2);
    }

    [Fact]
    public async Task UserWhoseClientsHaveNoPositionIsSentToMainview2()
    {
        var browser = new Browser();
        await browser.Login("BR03", "br03pass");
        // BR03's clients have no Position records, so login lands on Mainview2.aspx instead of
        // Mainview1.
        Assert.Equal("Mainview2.aspx", browser.Page);
        Assert.Equal(BranchClients("BR03", false).Select(c => c.Text("ClientCode")), browser.DataRows("gvmain").Select(r => r[1]));
    }

    [Fact]
    public async Task NegativeValuesOfFormatColumnsAreWhiteOnRed()
    {
        var browser = new Browser();
        await browser.Login("BR01", "br01pass");
        // Web.config's FORMATSTR columns, 3,4,5,9,10,11,13,14, show these members.
        var members = new[] { "Deposit", "Collateral", "CashNetValue", "CashMtm", "FoMtm", "OpMtm", "NetOptionValue", "HoldMtm" };
        var negatives = BranchClients("BR01", true).SelectMany(c => members.Select(m => c.Num(m))).Where(v => v < 0);
        // Sorted, the white-on-red cells must equal every negative value of those members, so a
        // missed or extra red cell fails. NotEmpty keeps the test from passing on data with no
        // negatives.
        var red = Regex.Matches(browser.Html, "<td style=\"background-color:Red;color:White;\">([^<]*)</td>").Select(m => Data.Num(m.Groups[1].Value));
        Assert.NotEmpty(red);
        Assert.Equal(negatives.Order(), red.Order());
    }

    [Fact]
    public async Task SiteAnswersAgainAfterTheApplicationRestarts()
    {
        var browser = new Browser();
        await browser.Login("BR01", "br01pass");
        // A changed Web.config restarts the application, which ends it and its sessions.
        File.SetLastWriteTimeUtc(Data.Find("src/RMSWEBNEW/Web.config"), DateTime.UtcNow);
        // Polls up to 30 times, 500 ms apart (15 s in all), while the grid is still shown. The
        // test then expects to have been sent to Default.aspx.
        for (var i = 0; i < 30 && browser.Html.Contains("id=\"gvmain\""); i++)
        {
            await Task.Delay(500);
            await browser.Get("Mainview1.aspx");
        }
        Assert.Equal("Default.aspx", browser.Page);
    }

    [Fact]
    public async Task LogoutSendsTheMainViewBackToLogin()
    {
        var browser = new Browser();
        await browser.Login("BR01", "br01pass");
        // The btn image button logs out. After that, every main view must send the browser back to
        // the login page.
        await browser.PostBack(("btn.x", "1"), ("btn.y", "1"));
        Assert.Equal("Default.aspx", browser.Page);
        foreach (var page in new[] { "Mainview1.aspx", "Mainview2.aspx", "Mainview3.aspx" })
        {
            await browser.Get(page);
            Assert.Equal("Default.aspx", browser.Page);
        }
    }
}
