/*
 * A correct password lands on Mainview1.aspx, while a wrong one stays on Default.aspx with the
 * login box TextBox3 shown again.
 */
namespace RMSWEBNEW.Tests;

public class LoginTests
{
    [Fact]
    public async Task GoodLoginLandsOnMainViewAndBadPasswordStays()
    {
        var browser = new Browser();
        await browser.Login("BR01", "br01pass");
        Assert.Equal("Mainview1.aspx", browser.Page);

        var other = new Browser();
        await other.Login("BR01", "wrong");
        Assert.Equal("Default.aspx", other.Page);
        Assert.Contains("id=\"TextBox3\"", other.Html);
    }
}
