using System.Text.RegularExpressions;

namespace HtmlGather.MathRules
{
    /// <summary>
    /// 正则匹配规则
    /// </summary>
    public class RegextMatchRule : MatchRule
    {
        #region Public Properties

        /// <summary>
        /// 正则表达式
        /// </summary>
        public string Pattern { get; set; }

        /// <summary>
        /// 规则名称
        /// </summary>
        public override MatchType Type
        {
            get { return MatchType.MatchRegex; }
        }
        #endregion

        #region Public Methods And Operators

        /// <summary>
        /// The first group of the first match, else the whole match; null when nothing matches.
        /// </summary>
        public override string Match(string webContent)
        {
            var match = Regex.Match(webContent, Pattern);
            if (!match.Success)
                return null;
            return match.Groups.Count > 1 ? match.Groups[1].Value : match.Value;
        }
        #endregion
    }
}
