using System;

namespace HtmlGather.MathRules
{
    /// <summary>
    /// XPath匹配规则
    /// </summary>
    public class XpathMatchRule : MatchRule
    {
        #region Public Properties

        /// <summary>
        /// XPath选择器
        /// </summary>
        public string Xpath { get; set; }

        /// <summary>
        /// 规则名称
        /// </summary>
        public override MatchType Type
        {
            get { return MatchType.MatchXpath; }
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
