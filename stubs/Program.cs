// Stand-in for the keyword-density web app at media-mind.de, which can't be reached here:
// it fetches http:// + url and shows its words, content and paragraphs in tables 3 to 5.
using System.Text.RegularExpressions;

var app = WebApplication.Create(args);
app.UseStaticFiles();
var http = new HttpClient();
app.MapGet("/keyword-density/keyword-dichte.html", async (string url) =>
{
    var page = "<table><tr><td><form><input type=\"text\" name=\"url\"><input type=\"submit\" name=\"Submit\"></form></td></tr></table>";
    if (url != null)
    {
        try
        {
            var html = await http.GetStringAsync("http://" + url);
            var words = Regex.Matches(Regex.Replace(html, "<[^>]*>", " "), @"\w+").Select(m => m.Value.ToLower()).ToList();
            var top = words.GroupBy(w => w).OrderByDescending(g => g.Count()).Take(10)
                .Select(g => $"<tr><td>{g.Key}</td><td>{g.Count()}</td><td>{100.0 * g.Count() / words.Count:F1}%</td></tr>");
            var paragraphs = Regex.Matches(html, @"<p[\s>]", RegexOptions.IgnoreCase).Count;
            page += $"<table><tr><td>{url}</td></tr></table><table><tr><td>Words: {words.Count}</td></tr></table>"
                + $"<table>{string.Concat(top)}</table><table><tr><td>Paragraphs: {paragraphs}</td></tr></table>";
        }
        catch (HttpRequestException)
        {
        }
    }
    return Results.Content(page, "text/html");
});
app.Run();
