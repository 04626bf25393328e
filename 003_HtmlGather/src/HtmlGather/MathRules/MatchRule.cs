namespace HtmlGather.MathRules
{
    /// <summary>
    /// 匹配规则抽象类
    /// </summary>
    public abstract class MatchRule : IMatchRule
    {
        #region Public Properties

        /// <summary>
        /// 匹配类型
        /// </summary>
        public abstract MatchType Type { get; }

        /// <summary>
        /// 匹配方法
        /// </summary>
        /// <param name="webContent"></param>
        /// <returns></returns>
        public abstract string Match(string webContent);

        /// <summary>
        /// 属性名称
        /// </summary>
        public string Property { get; set; }
        #endregion
    }
}
