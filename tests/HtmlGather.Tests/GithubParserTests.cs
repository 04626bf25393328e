using System;
using System.Collections.Generic;
using System.Linq;
using HtmlGather.PageParser;
using HtmlGather.PageParser.Github;
using X.CommLib.Net.WebRequestHelper;
using Xunit;

namespace HtmlGather.Tests
{
    /// <summary>
    /// Runs the GitHub parsers against local copies of profile and follow-list pages.
    /// </summary>
    public class GithubParserTests : IDisposable
    {
        private const string Profile =
            "<html><body>" +
            "<a class='vcard-avatar' href='/avatar.png'><img/></a>" +
            "<h1><span class='vcard-fullname'>Sample User</span><span class='vcard-username'> sample </span></h1>" +
            "<ul><li itemprop='worksFor' title='Acme'>Acme</li><li itemprop='homeLocation' title='Hangzhou'>Hangzhou</li>" +
            "<li class='vcard-detail'><a class='url'>http://sample.example</a></li></ul>" +
            "<a class='email'>sample@example.com</a><time class='join-date' datetime='2015-01-01'>Jan 1</time>" +
            "<a class='vcard-stat'><strong>12</strong><span>Followers</span></a>" +
            "<a class='vcard-stat'><strong>3</strong><span>Starred</span></a>" +
            "<a class='vcard-stat'><strong>4</strong><span>Following</span></a>" +
            "<div><h3>Organizations</h3><a aria-label='org1'></a><a aria-label='org2'></a></div>" +
            "<div><span>Contributions in the last year</span><span class='contrib-number'>100</span></div>" +
            "<div><span>Longest streak</span><span class='contrib-number'>7 days</span></div>" +
            "<div><h3>Popular repositories</h3><ul>" +
            "<li><a href='/sample/one'><span class='repo' title='one'>one</span><span class='stars'>5</span>" +
            "<span class='repo-description'>First</span></a></li>" +
            "<li><a href='/sample/two'><span class='repo' title='two'>two</span><span class='stars'>1</span></a></li></ul></div>" +
            "<div><h3>Repositories contributed to</h3><ul>" +
            "<li><a href='/other/lib'><span class='repo' title='lib'>lib</span><span class='stars'>9</span></a></li></ul></div>" +
            "</body></html>";

        private readonly LocalServer server;

        public GithubParserTests()
        {
            var pages = new Dictionary<string, string>
            {
                { "/sample", Profile },
                { "/sample/one", "<span class='language-color' aria-label='C#'></span><span class='language-color' aria-label='JavaScript'></span>" },
                { "/sample/two", "<span class='language-color' aria-label='Go'></span>" },
                { "/other/lib", "<span class='language-color' aria-label='C'></span>" },
                { "/sample/following?page=2", FollowList("/carol") },
                { "/sample/followers", FollowList("/dave") },
            };
            server = new LocalServer(pages);
            // Added after the server starts because the Next link needs BaseUrl. The server keeps
            // this same dictionary, so it still serves the page. The "bad" link has no leading
            // slash and yields no user.
            pages.Add("/sample/following", FollowList("/alice", "/bob", "bad") +
                "<div class='pagination'><span>Previous</span><a href='" + server.BaseUrl + "/sample/following?page=2'>Next</a></div>");
        }

        public void Dispose()
        {
            server.Dispose();
        }

        private static string FollowList(params string[] paths)
        {
            return string.Concat(paths.Select(path => "<h3 class='follow-list-name'><span><a href='" + path + "'>x</a></span></h3>"));
        }

        /// <summary>
        /// Walks from firstUrl as ParserTests.Test does, collecting the users of every page.
        /// </summary>
        private List<string> Walk(string firstUrl)
        {
            var parser = new PageInfoParserFactory().CreatePageInfoParser();
            var urls = new List<string> { firstUrl };
            var users = new List<string>();
            // urls grows inside the loop, so each next-page URL is visited in turn until a page
            // adds none.
            for (int i = 0; i < urls.Count; i++)
            {
                string encoding = string.Empty;
                var content = WebRequestCtrl.GetWebContent(urls[i], null, ref encoding);
                var values = parser.ParsePageInfoValues(content, urls[i]);
                // Every page, user list or not, gives exactly one value named 用户.
                Assert.Equal("用户", values.Single().Key);
                // Users are newline-separated; empty entries, such as after the trailing
                // separator, are dropped.
                users.AddRange(((string)values[0].Value).Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
                urls.AddRange(parser.ParseNextUrls(content, urls[i]));
            }
            return users;
        }

        [Fact]
        public void FollowingListIsReadAcrossItsPages()
        {
            Assert.Equal(new[] { "alice", "bob", "carol" }, Walk(server.BaseUrl + "/sample/following"));
        }

        [Fact]
        public void FollowersPageGivesItsUsers()
        {
            Assert.Equal(new[] { "dave" }, Walk(server.BaseUrl + "/sample/followers"));
        }

        [Fact]
        public void OtherPagesGiveNoUsersAndNoNextPage()
        {
            Assert.Empty(Walk(server.BaseUrl + "/sample"));
        }

        [Fact]
        public void ProfileGivesUserFieldsAndRepositoryLanguages()
        {
            string encoding = string.Empty;
            var url = server.BaseUrl + "/sample";
            var content = WebRequestCtrl.GetWebContent(url, null, ref encoding);

            var values = new GithubUserInfoParser().ParsePageInfoValues(content, url).ToDictionary(pair => pair.Key, pair => pair.Value);

            var nl = Environment.NewLine;
            Assert.Equal("sample", values["UserName"]);
            Assert.Equal("Sample User", values["FullName"]);
            Assert.Equal("Hangzhou", values["Location"]);
            Assert.Equal("sample@example.com", values["Email"]);
            Assert.Equal("12", values["Followers"]);
            Assert.Equal("4", values["Following"]);
            Assert.Equal("org1;org2", values["Organizations"]);
            Assert.Equal("7 days", values["LongestStreak"]);
            // The page has no Current streak entry, so the key is present with a null value.
            Assert.Null(values["CurrentStreak"]);
            // Multi-valued fields end each item with a newline, including the last. Repo two has
            // no description, which gives an empty line.
            Assert.Equal("one" + nl + "two" + nl, values["TopRepo"]);
            Assert.Equal(url + "/one" + nl + url + "/two" + nl, values["TopRepoUrl"]);
            Assert.Equal("First" + nl + nl, values["TopRepoDescription"]);
            // Languages come from each top repository's own page and are joined with ';'.
            Assert.Equal("C#;JavaScript" + nl + "Go" + nl, values["TopRepoLanguage"]);
            Assert.Equal(server.BaseUrl + "/other/lib" + nl, values["RepoCtUrl"]);
            // Contributed repositories are listed by URL only; their pages are never requested.
            Assert.False(server.Hits.ContainsKey("/other/lib"));
        }
    }
}
