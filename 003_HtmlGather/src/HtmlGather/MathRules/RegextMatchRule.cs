using System;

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
        /// Throws on every call, so a parser using this rule fails for the whole page.
        /// </summary>
        public override string Match(string webContent)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
