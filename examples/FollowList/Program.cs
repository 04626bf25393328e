using System;
using System.IO;
using HtmlGather.PageParser;

/// <summary>
/// Prints the users of a saved GitHub following or followers page and the next page's URL.
/// Usage: FollowList.exe saved-page.html page-url
/// </summary>
internal static class Program
{
    private static void Main(string[] args)
    {
        var content = File.ReadAllText(args[0]);
        var parser = new PageInfoParserFactory().CreatePageInfoParser();

        foreach (var value in parser.ParsePageInfoValues(content, args[1]))
            Console.WriteLine("{0}:{1}{2}", value.Key, Environment.NewLine, value.Value);

        foreach (var nextUrl in parser.ParseNextUrls(content, args[1]))
            Console.WriteLine("Next: {0}", nextUrl);
    }
}
