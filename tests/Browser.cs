using System.Globalization;
using System.Net;
using System.Text.RegularExpressions;
using System.Xml.Linq;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace RMSWEBNEW.Tests;

// What a browser does for the tests: keeps cookies, follows redirects and posts a page's
// hidden fields (__VIEWSTATE, __EVENTVALIDATION) back with the fields a user fills in.
public class Browser
{
    readonly HttpClient http = new(new HttpClientHandler { CookieContainer = new CookieContainer() })
    {
        BaseAddress = new Uri(Environment.GetEnvironmentVariable("RMSWEB_URL") ?? "http://127.0.0.1:8080/")
    };

    public string Html { get; private set; } = "";

    // The page shown last, after redirects, with its query string.
    public string Page { get; private set; } = "";

    public async Task<string> Get(string path) => await Read(await http.GetAsync(path));

    public async Task<string> Post(string path) => await Read(await http.PostAsync(path, new FormUrlEncodedContent([])));

    public async Task<string> PostBack(params (string Name, string Value)[] fields)
    {
        var form = Regex.Matches(Html, "<input type=\"hidden\" name=\"([^\"]*)\" id=\"[^\"]*\" value=\"([^\"]*)\"")
            .Select(m => (m.Groups[1].Value, WebUtility.HtmlDecode(m.Groups[2].Value)))
            .Concat(fields)
            .Select(f => new KeyValuePair<string, string>(f.Item1, f.Item2));
        return await Read(await http.PostAsync(Page, new FormUrlEncodedContent(form)));
    }

    public async Task<string> Login(string user, string password, string page = "Default.aspx")
    {
        await Get(page);
        return await PostBack(("TextBox3", user), ("TextBox4", password), ("Submit.x", "1"), ("Submit.y", "1"));
    }

    async Task<string> Read(HttpResponseMessage response)
    {
        Page = response.RequestMessage!.RequestUri!.PathAndQuery.TrimStart('/');
        return Html = await response.Content.ReadAsStringAsync();
    }

    // The rows of the table with that id, each as the text of its cells; header first, footer last.
    public List<string[]> Rows(string id)
    {
        var table = Regex.Match(Html, "<table[^>]*id=\"" + id + "\".*?</table>", RegexOptions.Singleline).Value;
        return Regex.Matches(table, "<tr[^>]*>(.*?)</tr>", RegexOptions.Singleline)
            .Select(row => Regex.Matches(row.Groups[1].Value, "<t[dh][^>]*>(.*?)</t[dh]>", RegexOptions.Singleline)
                .Select(c => WebUtility.HtmlDecode(Regex.Replace(c.Groups[1].Value, "<[^>]*>", "")).Trim()).ToArray())
            .ToList();
    }

    // The data rows of a grid with a header and a footer.
    public List<string[]> DataRows(string id) => Rows(id).Skip(1).SkipLast(1).ToList();

    // The address of the link with that text in the grid row of that client.
    public string Link(string client, string text)
    {
        var row = Regex.Matches(Html, "<tr[^>]*>(.*?)</tr>", RegexOptions.Singleline).First(r => r.Value.Contains(">" + client + "</a>")).Value;
        return WebUtility.HtmlDecode(Regex.Match(row, "<a href='([^']*)'>" + Regex.Escape(text) + "</a>").Groups[1].Value);
    }
}

// The records of the RMS service stand-in, from which the tests work out what the pages show.
public static class Data
{
    static readonly XElement root = XDocument.Load(Find("stubs/RmsService/RmsData.xml")).Root!;

    public static IEnumerable<XElement> Of(string kind) => root.Elements(kind);

    public static string Text(this XElement e, string name) => (string)e.Attribute(name)!;

    public static double Num(this XElement e, string name) => double.Parse(e.Text(name), CultureInfo.InvariantCulture);

    public static double Num(string text) => double.Parse(text, CultureInfo.InvariantCulture);

    public static string Find(string path)
    {
        for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
            if (File.Exists(Path.Combine(dir.FullName, path))) return Path.Combine(dir.FullName, path);
        throw new FileNotFoundException(path);
    }
}
