/*
 * Parser for follower lists: it uses the shared GitHub list logic with the value key Followers,
 * and Test crawls one followers page plus every page after it.
 */
using HtmlGather.Common;
using X.CommLib.Net.Miscellaneous;
using X.CommLib.Net.WebRequestHelper;
using System.Xml.XPath;

namespace HtmlGather.PageParser.Github
{
    internal class GithubFollowersPageInfoParser : GithubPageInfoParser
    {
        internal static void Test()
        {
            ParserTests.Test<GithubFollowersPageInfoParser>("https://github.com/sample-user-b/followers");
        }

        protected override string KeyName
        {
            get { return "Followers"; }
        }
    }
}
