using System.Linq;
using HtmlGather.MathRules;
using ParserLib;
using Xunit;

namespace HtmlGather.Tests
{
    public class MatchRuleTests
    {
        private const string Page =
            "<html><head><title>Sample</title></head><body>" +
            "<h1 class='name'> Widget </h1><p>price: 12.50 yuan</p><a id='more' href='/next'>more</a>" +
            "</body></html>";

        private static IMatchRule[] AllKinds()
        {
            return new IMatchRule[]
            {
                new TextMatchRule { Property = "title", BeginText = "<title>", EndText = "</title>" },
                new CssMatchRule { Property = "name", Css = "h1.name" },
                new RegextMatchRule { Property = "price", Pattern = @"price: ([0-9.]+)" },
                new RegextMatchRule { Property = "unit", Pattern = @"\d+ yuan" },
                new XpathMatchRule { Property = "link", Xpath = "//a[@id='more']/@href" },
            };
        }

        [Fact]
        public void EveryKindGivesItsValueInRuleOrder()
        {
            var values = new MatchRulePageInfoParser(AllKinds()).ParsePageInfoValues(Page, "http://127.0.0.1/");

            Assert.Equal(new[] { "title", "name", "price", "unit", "link" }, values.Select(v => v.Key));
            Assert.Equal(new object[] { "Sample", "Widget", "12.50", "50 yuan", "/next" }, values.Select(v => v.Value));
        }

        [Fact]
        public void RulesThatFindNothingGiveNull()
        {
            var rules = new IMatchRule[]
            {
                new TextMatchRule { Property = "a", BeginText = "<b>", EndText = "</b>" },
                new CssMatchRule { Property = "b", Css = "table td" },
                new RegextMatchRule { Property = "c", Pattern = "weight: (\\d+)" },
                new XpathMatchRule { Property = "d", Xpath = "//img/@src" },
            };

            var values = new MatchRulePageInfoParser(rules).ParsePageInfoValues(Page, "http://127.0.0.1/");

            // A rule that finds nothing still gives its key, with a null value.
            Assert.All(values, v => Assert.Null(v.Value));
        }

        [Fact]
        public void SavedRulesComeBackWithTheirKindAndFields()
        {
            // Reading back must restore each concrete rule type and its fields, not just the
            // interface.
            var config = new AppConfig { MatchRules = AllKinds() };

            var rules = config.MatchRules;

            Assert.Equal(AllKinds().Select(r => r.GetType()), rules.Select(r => r.GetType()));
            Assert.Equal(AllKinds().Select(r => r.Property), rules.Select(r => r.Property));
            var text = (TextMatchRule)rules[0];
            Assert.Equal(new[] { "<title>", "</title>" }, new[] { text.BeginText, text.EndText });
            Assert.Equal("h1.name", ((CssMatchRule)rules[1]).Css);
            Assert.Equal(@"price: ([0-9.]+)", ((RegextMatchRule)rules[2]).Pattern);
            Assert.Equal("//a[@id='more']/@href", ((XpathMatchRule)rules[4]).Xpath);
            // The restored CSS rule still matches the page.
            Assert.Equal("Widget", rules[1].Match(Page));
        }
    }
}
