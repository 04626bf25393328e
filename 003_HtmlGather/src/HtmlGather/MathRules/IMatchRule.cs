namespace HtmlGather.MathRules
{
    /// <summary>
    /// 匹配规则接口
    /// </summary>
    public interface IMatchRule
    {
        /// <summary>
        /// 匹配类型
        /// </summary>
        MatchType Type { get; }

        /// <summary>
        /// 属性名称
        /// </summary>
        string Property { get; set; }

        /// <summary>
        /// 匹配方法
        /// </summary>
        string Match(string webContent);
    }
}
