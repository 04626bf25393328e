/*
 * Always supplies the follower/following list parser as the page parser.
 */
using HtmlGather.Common;
using HtmlGather.PageParser.Github;

namespace HtmlGather.PageParser
{
    public class PageInfoParserFactory
    {
        public IPageInfoParser CreatePageInfoParser()
        {
            return new GithubFollowUserPageInfoParser();
        }
    }
}
