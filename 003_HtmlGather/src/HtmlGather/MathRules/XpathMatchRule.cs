using X.CommLib.Net.Miscellaneous;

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
        /// Value of the first node the XPath finds; null when it finds none.
        /// </summary>
        public override string Match(string webContent)
        {
            return HtmlDocumentHelper.GetNodeValue(HtmlDocumentHelper.CreateNavigator(webContent), Xpath);
        }
        #endregion
    }
}
