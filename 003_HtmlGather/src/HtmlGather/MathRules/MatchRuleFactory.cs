/*
 * Turns an array of match rules into an XML string and back again, in two layers. Each rule is
 * saved to XML on its own and wrapped in a StoreItem together with its MatchType. The StoreItem
 * array is then saved as the outer XML document. On reading, the outer array is loaded first, and
 * each item's type picks the concrete rule class used to load its inner XML. An empty result from
 * Serialize reads back as an empty array.
 */
using System;
using System.Linq;
using X.CommLib.Miscellaneous;

namespace HtmlGather.MathRules
{
    /// <summary>
    ///     规则工厂
    /// </summary>
    public class MatchRuleFactory
    {
        #region Public Methods and Operators

        /// <summary>
        ///     反序列化信息
        ///     读取时候先读取列表，然后根据情况组装
        /// </summary>
        /// <param name="settings">
        /// </param>
        /// <returns>
        /// </returns>
        public static IMatchRule[] Deserialize(string settings)
        {
            // Null, empty or whitespace-only settings give an empty rule array instead of a parse
            // attempt, so the empty string that Serialize returns for null input reads back
            // cleanly.
            var storeItems = string.IsNullOrWhiteSpace(settings)
                ? new StoreItem[0]
                : settings.LoadFromXmlString<StoreItem[]>();
            return
                storeItems
                    .Select<StoreItem, IMatchRule>(
                        e =>
                            {
                                // The inner XML does not say which class it came from, so the
                                // stored RuleType is the only way to choose the type to load it
                                // as.
                                switch (e.RuleType)
                                {
                                    case MatchType.MatchText:
                                        return e
                                            .RuleData
                                            .LoadFromXmlString<TextMatchRule>();

                                    case MatchType.MatchCss:
                                        return e
                                            .RuleData
                                            .LoadFromXmlString<CssMatchRule>();

                                    case MatchType.MatchRegex:
                                        return e
                                            .RuleData
                                            .LoadFromXmlString<RegextMatchRule>();

                                    case MatchType.MatchXpath:
                                        return e
                                            .RuleData
                                            .LoadFromXmlString<XpathMatchRule>();

                                    // A single item with an unrecognised type makes the whole call
                                    // throw, so none of the other rules are returned.
                                    default:
                                        throw new NotSupportedException(string.Format("不支持的匹配类型:{0}", e.RuleType));
                                }
                            })
                    .Where(item => null != item)
                    .ToArray();
        }

        /// <summary>
        ///     序列化写入
        /// </summary>
        /// <param name="rules">
        /// </param>
        /// <returns>
        /// </returns>
        public static string Serialize(IMatchRule[] rules)
        {
            // A null array gives an empty string rather than an exception.
            if (null == rules)
            {
                return string.Empty;
            }
            // The type is stored beside the data so that Deserialize's switch can pick the
            // matching rule class.
            StoreItem[] array =
                rules
                .Select(
                    rule =>
                        {
                            var output = new ObjectDetailOutput(rule);
                            string content = output.SaveToXmlString();
                            var item = new StoreItem
                                {
                                    RuleType = rule.Type,
                                    RuleData = content
                                };

                            return item;
                        })
                    .Where(
                    item => null != item)
                    .ToArray();
            // The outer array uses the same XML save call as the inner rules, which Deserialize
            // undoes with LoadFromXmlString<StoreItem[]>().
            return new ObjectDetailOutput(array).SaveToXmlString();
        }
        #endregion
       

        #region Nested Types

        /// <summary>
        ///     保存的实体类，做中间缓存规则描述器件使用
        /// </summary>
        public class StoreItem
        {
            #region Public Properties

            /// <summary>
            /// 规则类型
            /// </summary>
            public MatchType RuleType { get; set; }

            /// <summary>
            ///  规则数据
            /// </summary>
            public string RuleData { get; set; }
            #endregion
        }
        #endregion
    }
}
