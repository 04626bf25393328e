using System.ComponentModel;

namespace HtmlGather.MathRules
{
    /// <summary>
    /// 匹配类型
    /// </summary>
    public enum MatchType
    {
        /// <summary>
        /// Order matters: RuleForm maps combo indexes and field titles to these members by
        /// position.
        /// </summary>
        [Description("文本匹配")]
        MatchText,

        [Description("CSS选择器")]
        MatchCss,

        [Description("正则表达式")]
        MatchRegex,

        [Description("XPath")]
        MatchXpath
    }
}
