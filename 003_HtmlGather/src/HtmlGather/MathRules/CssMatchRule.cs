using AngleSharp.Html.Parser;

namespace HtmlGather.MathRules
{
    /// <summary>
    /// Css匹配规则
    /// </summary>
    public class CssMatchRule : MatchRule
    {
        #region Public Properties

        /// <summary>
        /// Css选择器
        /// </summary>
        public string Css { get; set; }

        /// <summary>
        /// 规则名称
        /// </summary>
        public override MatchType Type
        {
            get { return MatchType.MatchCss; }
        }
        #endregion

        #region Public Methods And Operators

        /// <summary>
        /// Text of the first element the selector finds; null when it finds none.
        /// </summary>
        public override string Match(string webContent)
        {
            var element = new HtmlParser().ParseDocument(webContent).QuerySelector(Css);
            return element == null ? null : element.TextContent.Trim();
        }
        #endregion
    }
}
