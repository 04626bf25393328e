using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using CrawlEngine;
using CsvHelper;
using HtmlGather.MathRules;
using ParserLib;
using Xunit;
using StringCatalog = StringResources.StringCatalog;

namespace HtmlGather.Tests
{
    /// <summary>
    /// Full crawls against an in-process server, each test with its own temporary folder.
    /// </summary>
    public class CrawlTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        private readonly LocalServer server = new LocalServer(new Dictionary<string, string>
        {
            { "/a.html", "<html><head><title>Page A</title></head><body><h1>Alpha</h1></body></html>" },
            { "/b.html", "<html><head><title>Page B</title></head><body><h1>Beta</h1></body></html>" },
        });

        public CrawlTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            server.Dispose();
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Sets the crawler up as MainControl's BackgroundWorker_DoWork does from the settings.
        /// </summary>
        private PageCrawler CreateCrawler(string outputFile, int retryNumber, Func<bool> cancelCheck = null)
        {
            var urlFile = Path.Combine(folder, "urls.txt");
            // The server has no third page, so that URL gets a 404 and produces a failure row.
            File.WriteAllLines(urlFile, new[] { "/a.html", "/b.html", "/missing.html" }.Select(path => server.BaseUrl + path));
            var rules = new IMatchRule[]
            {
                new TextMatchRule { Property = "title", BeginText = "<title>", EndText = "</title>" },
                new CssMatchRule { Property = "heading", Css = "h1" },
            };
            var crawler = new PageCrawler
            {
                InputFile = urlFile,
                OutputFile = outputFile,
                UrlBatchSize = 2,
                TaskNumber = 2,
                RetryCount = retryNumber + 1,
                AdslEntry = string.Empty,
                CancelCheck = cancelCheck,
                InfoParser = new MatchRulePageInfoParser(rules),
            };
            // Zero delays keep the run short.
            crawler.SetRequestDelayRange(0, 0);
            crawler.SetBatchDelayRange(0, 0);
            return crawler;
        }

        private static List<string[]> ReadRows(string file)
        {
            var rows = new List<string[]>();
            // Five columns per row: URL, the two rule properties, status, and a message that holds
            // the HTTP error for failures.
            using (var reader = new CsvReader(new StreamReader(file, Encoding.Default)))
                while (reader.Read())
                    rows.Add(Enumerable.Range(0, 5).Select(i => reader.GetField<string>(i)).ToArray());
            return rows;
        }

        [Fact]
        public void CrawlWritesOneRowPerUrlAndASecondRunFetchesNothingNew()
        {
            var output = Path.Combine(folder, "out.csv");
            var progress = new List<int>();
            var crawler = CreateCrawler(output, retryNumber: 1);
            crawler.ProgressChanged += (sender, e) => progress.Add(e.ProgressPercentage);

            crawler.RunCrawl();

            var rows = ReadRows(output);
            // Status and header texts come from StringCatalog, so the test compares against the
            // same lookups.
            var success = StringCatalog.S7HTWGW6mY(620);
            Assert.Equal(new[] { StringCatalog.S7HTWGW6mY(710), "title", "heading" }, rows[0].Take(3));
            // Header plus one row per URL, failed URL included.
            Assert.Equal(4, rows.Count);
            // Two tasks run, so row order can vary; rows are keyed by path instead.
            var byUrl = rows.Skip(1).ToDictionary(row => row[0].Substring(server.BaseUrl.Length));
            Assert.Equal(new[] { "Page A", "Alpha", success }, byUrl["/a.html"].Skip(1).Take(3));
            Assert.Equal(new[] { "Page B", "Beta", success }, byUrl["/b.html"].Skip(1).Take(3));
            Assert.Equal(new[] { "", "", StringCatalog.S7HTWGW6mY(734) }, byUrl["/missing.html"].Skip(1).Take(3));
            Assert.Contains("404", byUrl["/missing.html"][4]);
            Assert.Equal(2, server.Hits["/missing.html"]);
            Assert.Equal(100, progress.Last());

            // A second run on the same output finds every URL already recorded, successes and
            // failures alike.
            CreateCrawler(output, retryNumber: 1).RunCrawl();

            Assert.Equal(4, ReadRows(output).Count);
            // 1 + 1 + 2 hits from the first run: nothing was requested again and no row was added.
            Assert.Equal(4, server.Hits.Values.Sum());
        }

        [Fact]
        public void EmptyOutputPathIsRefused()
        {
            Assert.Throws<ArgumentException>(() => CreateCrawler(string.Empty, retryNumber: 0).RunCrawl());
        }

        [Fact]
        public void StopCancelsTheCrawl()
        {
            var output = Path.Combine(folder, "out.csv");
            // With the cancel check always true, no output file may appear. The cancellation can
            // surface directly or wrapped in an AggregateException.
            var crawler = CreateCrawler(output, retryNumber: 0, cancelCheck: () => true);

            var error = Record.Exception(() => crawler.RunCrawl());

            Assert.True(error is OperationCanceledException || error is AggregateException, error?.ToString());
            Assert.False(File.Exists(output));
        }

        [Fact]
        public void DelayRangeTakesSwappedBounds()
        {
            // DelayRange is private and reached by reflection. It is built with min above max, yet
            // every delay must fall in [2, 5].
            var rangeType = typeof(PageCrawler).GetNestedType("DelayRange", BindingFlags.NonPublic);
            var range = Activator.CreateInstance(rangeType, 5.0, 2.0);
            var next = rangeType.GetMethod("NextDelaySeconds");

            var delays = Enumerable.Range(0, 50).Select(i => (double)next.Invoke(range, null)).ToArray();

            Assert.All(delays, delay => Assert.InRange(delay, 2.0, 5.0));
        }

        [Fact]
        public void UrlCacheHandsOutEachUnvisitedUrlOnce()
        {
            var cache = new UrlCache();
            cache.AddRange(new[] { "http://h/a", "http://h/b", "http://h/c" });

            var batch = cache.ForkWorkUrls(2);
            Assert.Equal(new[] { "http://h/a", "http://h/b" }, batch);
            cache.AddSuccessfulUrl("http://h/a");
            cache.AddFailedUrl("http://h/b");
            // A copy of a visited URL that differs only in case is not queued again, so Count
            // stays 3.
            cache.AddRange(new[] { "HTTP://H/A" });

            Assert.Equal(new[] { "http://h/c" }, cache.ForkWorkUrls(5));
            // Current counts URLs marked successful or failed (a and b), not those merely handed
            // out.
            Assert.Equal(2, cache.Current);
            Assert.Equal(3, cache.Count);
            cache.AddSuccessfulUrl("http://h/c");
            Assert.False(cache.HasMore);
        }
    }
}
