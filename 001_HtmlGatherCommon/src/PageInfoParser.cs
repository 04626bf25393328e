/*
 * Provides an abstract base that leaves every interface member abstract, and the contract class
 * that the interface's ContractClass attribute points to.
 */
using System.Collections.Generic;
using System.Diagnostics.Contracts;

namespace HtmlGather.Common
{
    public abstract class PageInfoParser : IPageInfoParser
    {
        public abstract string[] ValueKeys { get; }
        public abstract KeyValuePair<string, object>[] ParsePageInfoValues(string content, string url);
        public abstract string[] ParseNextUrls(string content, string url);
    }

    /// <summary>
    /// The explicit members only return default values and make no Contract calls, so they place no
    /// pre- or postconditions on implementers.
    /// </summary>
    [ContractClassFor(typeof(IPageInfoParser))]
    abstract class PageInfoParserContract : IPageInfoParser
    {
        string[] IPageInfoParser.ValueKeys
        {
            get { return default(string[]); }
        }
        KeyValuePair<string, object>[] IPageInfoParser.ParsePageInfoValues(string content, string url)
        {
            return default(KeyValuePair<string, object>[]);
        }
        string[] IPageInfoParser.ParseNextUrls(string content, string url)
        {
            return default(string[]);
        }
    }
}
