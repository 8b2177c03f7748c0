/*
 * Runs the compiled console program as a child process in a new temporary folder, optionally
 * seeded with a URLs file, and returns its captured standard output. Each test builds addresses
 * from the host and port in the WEBAPP environment variable, then checks the per-page figures, a
 * single retry of a failing page, and the error text shown when no URLs file exists.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

public class ProgramTests
{
    /// <summary>
    /// Authority keeps only the host and port, without the scheme, so tests can match the output
    /// text exactly.
    /// </summary>
    static string site = new Uri(Environment.GetEnvironmentVariable("WEBAPP")).Authority;

    static string Run(string urls)
    {
        // A fresh folder per run keeps one test's URLs file from leaking into another.
        string folder = Directory.CreateTempSubdirectory().FullName;
        if (urls != null)
            File.WriteAllText(Path.Combine(folder, "URLs"), urls);
        var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "ConsoleApplication1.dll"));
        start.WorkingDirectory = folder;
        start.RedirectStandardOutput = true;
        Process program = Process.Start(start);
        // Reading to the end before waiting stops the child from blocking on a full output pipe.
        string output = program.StandardOutput.ReadToEnd();
        program.WaitForExit();
        return output;
    }

    [Fact]
    public void PrintsTheFiguresOfEachPage()
    {
        string output = Run("http://" + site + "/a.html\nno address\nhttp://" + site + "/b.html\n");
        // Percentages are count over total words; red at 2 of 4 gives 50.0%.
        Assert.Contains("Words: 4\nred 2 50.0%\nsky 1 25.0%\nsea 1 25.0%\nParagraphs: 2\n", output);
        Assert.Contains("Words: 3\ntwo 2 66.7%\none 1 33.3%\nParagraphs: 1\n", output);
        Assert.DoesNotContain("no address", output);
        Assert.EndsWith("endOfURLs\n", output);
    }

    [Fact]
    public void TriesAFailedPageOnceMoreInANewBrowser()
    {
        string output = Run("http://" + site + "/missing.html\n");
        Assert.Contains("for URL(2) = " + site + "/missing.html", output);
        // No URL(3) line means the second attempt is also the last.
        Assert.DoesNotContain("URL(3)", output);
    }

    [Fact]
    public void ReportsAMissingUrlsFile()
    {
        string output = Run(null);
        Assert.Contains("error: Could not find file", output);
        Assert.EndsWith("endOfURLs\n", output);
    }
}
