/*
 * Scrapes a GitHub profile page into a GithubUser using XPath and publishes every property of that
 * type as a key-value pair. Keys and values both come from the property list cached once in the
 * static constructor, so they stay in the same order. Each popular repository costs one extra page
 * request to read its languages, while repositories contributed to are read from the profile
 * alone. Per-repository fields are then flattened into newline-separated text columns, and profile
 * pages produce no next URLs.
 */
using HtmlGather.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using X.CommLib.Net.Miscellaneous;
using X.CommLib.Net.WebRequestHelper;
using System.Xml.XPath;
using System.Reflection;

namespace HtmlGather.PageParser.Github
{
    internal class GithubUserInfoParser : PageInfoParser
    {
        /// <summary>
        /// The static constructor fills this once per process, and both ValueKeys and
        /// ParsePageInfoValues share it.
        /// </summary>
        private static readonly PropertyInfo[] UserPropertyInfos;
        private static readonly Type UserType;

        static GithubUserInfoParser()
        {
            UserType = typeof(GithubUser);
            UserPropertyInfos = UserType.GetProperties();
        }

        public override string[] ValueKeys
        {
            get
            {
                return Array.ConvertAll(UserPropertyInfos, (info) => info.Name);
            }
        }

        internal static void Test()
        {
            var userUrls = new string[]{
                "https://github.com/sample-user-a",
                "https://github.com/sample-user-b",
                "https://github.com/sample-user-c"
            };

            foreach (var userUrl in userUrls)
            {
                ParserTests.Test<GithubUserInfoParser>(userUrl);

                Console.WriteLine();
            }
        }

        /// <summary>
        /// Values are built from the same cached array as ValueKeys, so the nth pair always belongs
        /// to the nth key.
        /// </summary>
        public override KeyValuePair<string, object>[] ParsePageInfoValues(string content, string url)
        {
            var githubUser = ParseUser(content, url);

            return Array.ConvertAll(UserPropertyInfos, (info) => ReadUserValue(githubUser, info));
        }

        private KeyValuePair<string, object> ReadUserValue(GithubUser githubUser, PropertyInfo info)
        {
            // A null user gives a null value for every key instead of an exception, which keeps
            // the pair count equal to the key count.
            return new KeyValuePair<string, object>(info.Name, githubUser == null ? null : info.GetValue(githubUser, null));
        }

        /// <summary>
        /// Builds the user from one parsed copy of content; each repository helper parses content
        /// again on its own.
        /// </summary>
        private GithubUser ParseUser(string content, string url)
        {
            var navigator = HtmlDocumentHelper.CreateNavigator(content);

            var gitHubUser = new GithubUser
            {
                Avatar = HtmlDocumentHelper.GetNodeValue(navigator, "//a[@class='vcard-avatar']/@href"),
                Url = url,
                UserName = HtmlDocumentHelper.GetNodeValue(navigator, "//span[@class='vcard-username']"),
                FullName = HtmlDocumentHelper.GetNodeValue(navigator, "//span[@class='vcard-fullname']"),
                WorksFor = HtmlDocumentHelper.GetNodeValue(navigator, "//li[@itemprop='worksFor']/@title"),
                Location = HtmlDocumentHelper.GetNodeValue(navigator, "//li[@itemprop='homeLocation']/@title"),
                Email = HtmlDocumentHelper.GetNodeValue(navigator, "//a[@class='email']"),
                UserPage = HtmlDocumentHelper.GetNodeValue(navigator, "//li[@class='vcard-detail']/a[@class='url']"),
                JoinDate = HtmlDocumentHelper.GetNodeValue(navigator, "//time[@class='join-date']/@datetime"),

                Followers = GetFollowers(navigator),
                Starred = GetAttentionValue(navigator, "Starred"),
                Following = GetAttentionValue(navigator, "Following"),
                Organizations = GetNodesValue(navigator, "//h3[text()='Organizations']/../a/@aria-label"),

                Contributions = GetContribValue(navigator, "Contributions in the last year"),
                LongestStreak = GetContribValue(navigator, "Longest streak"),
                CurrentStreak = GetContribValue(navigator, "Current streak")
            };

            // Popular repositories are fetched in detail, so this step makes one web request per
            // listed repository.
            var repositories = ParseRepositories(content, url);

            var repositoriesContributedTo = ParseRepositoriesCt(content, url);

            gitHubUser.Repositories = repositories;
            gitHubUser.RepositoriesContributedTo = repositoriesContributedTo;

            // Must run after both lists are parsed, because the flat text columns are derived from
            // them.
            FillRepositoriesInfo(gitHubUser, repositories, repositoriesContributedTo);

            return gitHubUser;
        }

        private Repository[] ParseRepositoriesCt(string content, string url)
        {
            return ParseRepositoriesCore(content, "//h3[.='Repositories contributed to']/../ul/li", false, url);
        }

        /// <summary>
        /// Appends one line per repository and writes an empty line for a null value, so line
        /// positions stay aligned across columns. Example: titles "a" and null give "a", a newline,
        /// then an empty line; an empty array gives an empty string.
        /// </summary>
        private string CombineRepositoryInfo(Repository[] repositories, Func<Repository, string> valueReadFunc)
        {
            var sb = new StringBuilder();

            foreach (var value in repositories.Select(valueReadFunc))
            {
                sb.AppendLine(value ?? string.Empty);
            }

            return sb.ToString();
        }

        private void FillRepositoriesInfo(GithubUser user, Repository[] repoes, Repository[] repoesCt)
        {
            user.TopRepo = CombineRepositoryInfo(repoes, item => item.Title);
            user.TopRepoUrl = CombineRepositoryInfo(repoes, item => item.Url);
            user.TopRepoStars = CombineRepositoryInfo(repoes, item => item.Stars);
            user.TopRepoLanguage = CombineRepositoryInfo(repoes, item => item.Language);
            user.TopRepoDescription = CombineRepositoryInfo(repoes, item => item.Description);

            user.RepoCt = CombineRepositoryInfo(repoesCt, item => item.Title);
            user.RepoCtUrl = CombineRepositoryInfo(repoesCt, item => item.Url);
            user.RepoCtStars = CombineRepositoryInfo(repoesCt, item => item.Stars);
            user.RepoCtDescription = CombineRepositoryInfo(repoesCt, item => item.Description);
        }

        private Repository[] ParseRepositories(string content, string url)
        {
            return ParseRepositoriesCore(content, "//h3[.='Popular repositories']/../ul/li", true, url);
        }

        /// <summary>
        /// Walks each list item under rootXPath and reads its link, title, stars and description
        /// relative to that item. The link is combined with the page url into fullUrl. When
        /// getDetail is set, that repository page is downloaded and every labelled language-color
        /// span is joined with semicolons into Language; otherwise Language stays empty.
        /// </summary>
        private Repository[] ParseRepositoriesCore(string content, string rootXPath, bool getDetail, string url)
        {
            var navigator = HtmlDocumentHelper.CreateNavigator(content);

            var rootNodeEnum = navigator.Select(rootXPath);

            var list = new List<Repository>();

            while (rootNodeEnum.MoveNext())
            {
                var repoUserNavigator = rootNodeEnum.Current;

                var path = HtmlDocumentHelper.GetNodeValue(repoUserNavigator, "./a/@href");
                var repositoryName = HtmlDocumentHelper.GetNodeValue(repoUserNavigator, ".//span[@class='repo']/@title");
                var stars = HtmlDocumentHelper.GetNodeValue(repoUserNavigator, ".//span[@class='stars']");
                var description = HtmlDocumentHelper.GetNodeValue(repoUserNavigator, ".//span[starts-with(@class, 'repo-description')]/.");

                var fullUrl = Url.CombinFullUrl(url, path);

                var language = string.Empty;

                if (getDetail)
                {
                    // GetWebContent takes the encoding by reference, and each repository request
                    // starts from a fresh empty value.
                    string encode = string.Empty;
                    var content2 = WebRequestCtrl.GetWebContent(fullUrl, null, ref encode);

                    var navigator2 = HtmlDocumentHelper.CreateNavigator(content2);

                    language = GetNodesValue(navigator2, "//span[@class='language-color' and @aria-label]/@aria-label");
                }


                var repo = new Repository
                {
                    Title = repositoryName,
                    Url = fullUrl,
                    Stars = stars,
                    Language = language,
                    Description = description
                };

                list.Add(repo);
            }

            return list.ToArray();
        }

        /// <summary>
        /// Finds the contrib-number span next to the span whose text equals text exactly, so the
        /// label must match the page wording character for character.
        /// </summary>
        private string GetContribValue(XPathNavigator navigator, string text)
        {
            var xpath = string.Format("//span[.='{0}']/../span[@class='contrib-number']", text);

            return HtmlDocumentHelper.GetNodeValue(navigator, xpath);
        }

        /// <summary>
        /// Reads the strong count inside the vcard-stat link whose nested span text is exactly
        /// valueKey.
        /// </summary>
        private string GetAttentionValue(XPathNavigator navigator, string valueKey)
        {
            var xpath = string.Format("//a[@class='vcard-stat' and descendant::span[text()='{0}']]/strong", valueKey);

            return HtmlDocumentHelper.GetNodeValue(navigator, xpath);
        }

        /// <summary>
        /// Tries the plural label first and falls back to the singular Follower label, returning
        /// whichever is non-empty first.
        /// </summary>
        private string GetFollowers(XPathNavigator navigator)
        {
            var value = GetAttentionValue(navigator, "Followers");

            if (!string.IsNullOrEmpty(value))
                return value;

            return GetAttentionValue(navigator, "Follower");
        }

        /// <summary>
        /// Joins the trimmed, non-blank values of all matching nodes with separator; no matches
        /// give an empty string. Example: " C# ", "" and "Go" give "C#;Go".
        /// </summary>
        private string GetNodesValue(XPathNavigator navigator, string xpath, string separator = ";")
        {
            var newNodeEnum = navigator.Select(xpath);

            var valueList = newNodeEnum.Cast<XPathNavigator>()
                .Select(node => node.Value)
                .Where(value => !string.IsNullOrWhiteSpace(value))
                .Select(value => value.Trim());

            return string.Join(separator, valueList);
        }

        /// <summary>
        /// Profile pages are leaves of the crawl and yield no further URLs.
        /// </summary>
        public override string[] ParseNextUrls(string content, string url)
        {
            return new string[0];
        }
    }
}
