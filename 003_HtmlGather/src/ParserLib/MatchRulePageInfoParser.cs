/*
 * Applies every match rule to a page and pairs each rule's Property with its match result, in rule
 * order, so the keys line up with ValueKeys. A rule that finds nothing yields a null value.
 */
using System;
using System.Collections.Generic;
using HtmlGather.Common;
using HtmlGather.MathRules;

namespace ParserLib
{
    internal class MatchRulePageInfoParser : IPageInfoParser
    {
        public MatchRulePageInfoParser(IMatchRule[] rules)
        {
            this.rules = rules;
        }

        public string[] ValueKeys
        {
            get { return Array.ConvertAll(this.rules, (rule) => rule.Property); }
        }

        public KeyValuePair<string, object>[] ParsePageInfoValues(string pageContent, string pageUrl)
        {
            return Array.ConvertAll(this.rules,
                (rule) => new KeyValuePair<string, object>(rule.Property, rule.Match(pageContent)));
        }

        /// <summary>
        /// This parser never finds follow-up URLs and always returns the same shared empty array.
        /// </summary>
        public string[] ParseNextUrls(string pageContent, string pageUrl)
        {
            return MatchRulePageInfoParser.EmptyUrls;
        }

        private static readonly string[] EmptyUrls = new string[0];

        private readonly IMatchRule[] rules;
    }
}
