/*
 * Exposes the gatherer's settings as typed properties over AppConfigWriter's InnerGetValue and
 * InnerSetValue, with each getter passing InnerGetValue a literal such as 500 or 3.0. Only
 * TaskNumber changes a value before storing it, limiting it by the static MaxTaskNumber. Match
 * rules are stored as the MatchRuleSettings string and converted through MatchRuleFactory on every
 * access.
 */
namespace HtmlGather
{
    using HtmlGather.MathRules;
    using System;
    using X.CommLib.Miscellaneous;

    public class AppConfig : AppConfigWriter
    {
        public string UrlFilePath
        {
            get { return this.InnerGetValue(string.Empty); }
            set { this.InnerSetValue(value); }
        }

        public string OutputFilePath
        {
            get { return this.InnerGetValue(string.Empty); }
            set { this.InnerSetValue(value); }
        }

        public int PerBatchNumber
        {
            get { return this.InnerGetValue(500); }
            set { this.InnerSetValue(value); }
        }

        public int TaskNumber
        {
            get { return this.InnerGetValue(3); }
            set
            {
                // Limits the value to the range 0 to MaxTaskNumber before storing it, so 25
                // becomes 20, -3 becomes 0 and 7 stays 7.
                var taskNumber = Math.Min(MaxTaskNumber, value);
                taskNumber = Math.Max(0, taskNumber);
                this.InnerSetValue(taskNumber);
            }
        }

        public Double PerLinkMinSleepTime
        {
            get { return this.InnerGetValue(0.0); }
            set { this.InnerSetValue(value); }
        }

        public Double PerLinkMaxSleepTime
        {
            get { return this.InnerGetValue(0.0); }
            set { this.InnerSetValue(value); }
        }

        public Double PerBatchMinSleepTime
        {
            get { return this.InnerGetValue(3.0); }
            set { this.InnerSetValue(value); }
        }

        public Double PerBatchMaxSleepTime
        {
            get { return this.InnerGetValue(5.0); }
            set { this.InnerSetValue(value); }
        }

        /// <summary>
        /// Is fixed at 20 for all instances, and is never read from or written to the stored
        /// settings.
        /// </summary>
        public static Int32 MaxTaskNumber
        {
            get { return 20; }
        }

        public Int32 RetryNumber
        {
            get { return this.InnerGetValue(1); }
            set { this.InnerSetValue(value); }
        }

        public String AdslEntry
        {
            get { return this.InnerGetValue(String.Empty); }
            set { this.InnerSetValue(value); }
        }

        public IMatchRule[] MatchRules
        {
            get
            {
                // MatchRules has no storage of its own, so each read parses the current
                // MatchRuleSettings string and only this property's setter writes rules back.
                return MatchRuleFactory.Deserialize(MatchRuleSettings);
            }

            set
            {
                // Replaces the whole MatchRuleSettings string with the serialized rules.
                MatchRuleSettings = MatchRuleFactory.Serialize(value);
            }
        }

        public String MatchRuleSettings
        {
            get { return this.InnerGetValue(String.Empty); }
            set { this.InnerSetValue(value); }
        }
    }
}
