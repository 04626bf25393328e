/*
 * Sends a crawled page to the followers or following list parser according to how its URL path
 * ends, then repackages the result under the single key 用户, so either kind of page fills the same
 * column. Pages of any other kind give an empty value and no further URLs. A separate helper
 * builds a following URL and a followers URL for each user in a name list.
 */
using HtmlGather.Common;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace HtmlGather.PageParser.Github
{
    internal class GithubFollowUserPageInfoParser : PageInfoParser
    {
        private readonly GithubFollowersPageInfoParser followersParser = new GithubFollowersPageInfoParser();
        private readonly GithubFollowingPageInfoParser followingParser = new GithubFollowingPageInfoParser();

        public override string[] ValueKeys
        {
            get
            {
                return new string[] { "用户" };
            }
        }

        /// <summary>
        /// Each sub-parser returns one pair keyed Followers or Following; only its value is kept,
        /// re-keyed to match ValueKeys.
        /// </summary>
        public override KeyValuePair<string, object>[] ParsePageInfoValues(string content, string url)
        {
            // The following check runs first, but a path cannot end with both suffixes, so the
            // order does not change the result.
            if (IsFollowingUrl(url))
            {
                var pairs = followingParser.ParsePageInfoValues(content, url);

                return new KeyValuePair<string, object>[] { new KeyValuePair<string, object>("用户", pairs[0].Value) };
            }
            else if (IsFollowerUrl(url))
            {
                var pairs = followersParser.ParsePageInfoValues(content, url);

                return new KeyValuePair<string, object>[] { new KeyValuePair<string, object>("用户", pairs[0].Value) };
            }
            else
            {
                return new KeyValuePair<string, object>[] { new KeyValuePair<string, object>("用户", string.Empty) };
            }
        }

        private bool IsFollowerUrl(string url)
        {
            return DetectUrl(url, "/followers");
        }

        private bool IsFollowingUrl(string url)
        {
            return DetectUrl(url, "/following");
        }

        /// <summary>
        /// Suffix match of the URL's path (query and fragment left out) ignoring case, so a next
        /// page such as "/following?page=2" still matches. A null or empty URL matches neither.
        /// </summary>
        private bool DetectUrl(string url, string end)
        {
            if (string.IsNullOrEmpty(url))
                return false;

            return url.Split('?', '#')[0].EndsWith(end, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Pagination is followed only on list pages; any other URL gives an empty array, which
        /// ends that branch of the crawl.
        /// </summary>
        public override string[] ParseNextUrls(string content, string url)
        {
            if (IsFollowingUrl(url))
                return followingParser.ParseNextUrls(content, url);
            else if (IsFollowerUrl(url))
                return followersParser.ParseNextUrls(content, url);
            else
                return new string[0];
        }

        private static void GenerateAttentionUrls()
        {
            var replaceMatch = new MatchEvaluator(match =>
            {
                var matchValue = string.Format("{0}", char.ConvertFromUtf32(int.Parse(match.Value.Substring(2),
                               System.Globalization.NumberStyles.HexNumber)));
                return matchValue;
            });

            var formatUserName = new Func<string, string>(user => Regex.Replace(user, @"\\u[0-9a-f]{4}", replaceMatch, RegexOptions.IgnoreCase));

            var urls = File.ReadAllLines(@"C:\Users\obbelio\Desktop\v2ex 采集\githubList.txt")
                .Select(user => formatUserName(user))
                .SelectMany(user => new string[] {string.Format("https://github.com/{0}/following", user)
                ,string.Format("https://github.com/{0}/followers", user)});

            File.WriteAllLines(@"C:\Users\obbelio\Desktop\githubUsers.txt", urls);

            Console.WriteLine("完成");
        }
    }
}
