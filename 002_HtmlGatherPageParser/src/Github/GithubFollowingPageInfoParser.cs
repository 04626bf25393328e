/*
 * Parser for following lists: it uses the shared GitHub list logic with the value key Following,
 * and Test prints one following page plus every page reached through Next links.
 */
using HtmlGather.Common;
using X.CommLib.Net.Miscellaneous;
using X.CommLib.Net.WebRequestHelper;
using System.Xml.XPath;

namespace HtmlGather.PageParser.Github
{
    internal class GithubFollowingPageInfoParser : GithubPageInfoParser
    {
        protected override string KeyName
        {
            get { return "Following"; }
        }

        internal static void Test()
        {
            ParserTests.Test<GithubFollowingPageInfoParser>("https://github.com/sample-user-b/following");
        }
    }
}
