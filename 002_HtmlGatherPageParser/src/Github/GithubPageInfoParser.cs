/*
 * Holds the logic shared by GitHub follower and following list pages. The subclass names the
 * single key, the listed user links on the page become user names, and the pagination Next link
 * gives the next page to fetch.
 */
using HtmlGather.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using X.CommLib.Net.Miscellaneous;
using X.CommLib.Net.WebRequestHelper;
using System.Xml.XPath;
using X.CommLib.Office;

namespace HtmlGather.PageParser.Github
{
    internal abstract class GithubPageInfoParser : PageInfoParser
    {
        protected abstract string KeyName { get; }

        public override string[] ValueKeys
        {
            get
            {
                return new string[] { KeyName };
            }
        }

        /// <summary>
        /// Takes the href of every follow-list-name link, drops any that does not start with a
        /// slash, and joins the rest with newlines. A page with no entries yields an empty string.
        /// </summary>
        public override KeyValuePair<string, object>[] ParsePageInfoValues(string content, string url)
        {
            var navigator = HtmlDocumentHelper.CreateNavigator(content);

            var userList = navigator
                .Select("//h3[@class='follow-list-name']//a/@href")
                .Cast<XPathNavigator>()
                .Select(node => ParseUser(node.Value))
                .Where(username => !string.IsNullOrEmpty(username));

            return new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(KeyName, string.Join(Environment.NewLine, userList)) };
        }

        /// <summary>
        /// Strips the leading slash from a profile path, so "/octocat" gives "octocat"; a blank
        /// path or one without a slash gives null, which the caller filters out.
        /// </summary>
        private static string ParseUser(string userPath)
        {
            if (string.IsNullOrWhiteSpace(userPath))
                return null;

            if (!userPath.StartsWith("/"))
                return null;

            return userPath.Substring(1);
        }

        public override string[] ParseNextUrls(string content, string url)
        {
            var navigator = HtmlDocumentHelper.CreateNavigator(content).SelectSingleNode("//div[@class='pagination']/a[text()='Next']/@href");

            if (navigator == null)
                return EmptyArray.EmptyStringArray;

            var nextPath = navigator.Value;

            if (!string.IsNullOrEmpty(nextPath))
                return new string[] { nextPath };

            return EmptyArray.EmptyStringArray;
        }
    }
}
