/*
 * Extracts the text between the first BeginText in the page and the first EndText after it, using
 * ordinal, case-sensitive search.
 */
using System;

namespace HtmlGather.MathRules
{
    /// <summary>
    /// 文本方式匹配规则
    /// </summary>
    public class TextMatchRule : MatchRule
    {
        #region Public Properties

        /// <summary>
        /// 开始文本
        /// </summary>
        public string BeginText { get; set; }

        /// <summary>
        /// 结束文本
        /// </summary>
        public string EndText { get; set; }

        /// <summary>
        /// 规则名称
        /// </summary>
        public override MatchType Type
        {
            get { return MatchType.MatchText; }
        }
        #endregion

        #region Public Methods And Operators

        /// <summary>
        /// Returns null when the content or either marker is null, or when either marker is not
        /// found.
        /// </summary>
        public override string Match(string webContent)
        {
            if (null == webContent)
                return null;

            var be = BeginText;
            if (be == null)
                return null;

            var bePos = webContent.IndexOf(be
                , StringComparison.Ordinal);

            if (bePos == -1)
            {
                return null;
            }

            if (EndText == null)
                return null;

            // The EndText search starts right after BeginText, so the two markers cannot overlap.
            var edPos = webContent.IndexOf(EndText, bePos + be.Length,
                StringComparison.Ordinal);

            // For example, content "a[x]b" with markers "[" and "]" gives bePos 1 and edPos 3, so
            // the substring starts at 2 with length 3-1-1=1, which is "x".
            return edPos == -1
                ? null
                : webContent.Substring(bePos + be.Length, edPos - bePos - be.Length);
        }
        #endregion
    }
}
