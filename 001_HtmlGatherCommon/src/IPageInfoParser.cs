/*
 * Declares a parser that takes a page's content and URL and returns keyed values plus further URLs
 * to visit.
 */
using System.Collections.Generic;
using System.Diagnostics.Contracts;

namespace HtmlGather.Common
{
    [ContractClass(typeof(PageInfoParserContract))]
    public interface IPageInfoParser
    {
        string[] ValueKeys { get; }
        KeyValuePair<string, object>[] ParsePageInfoValues(string content, string url);
        string[] ParseNextUrls(string content, string url);
    }
}
