/*
 * Checks the sizing arithmetic and valve lookups in familyTemplate and CommonUtils against small
 * fixed tables of decimal-comma strings.
 */
using System.Collections.Generic;
using familyDllTemplate;
using Xunit;

namespace SoltaNia.Tests
{
    /// <summary>The sizing rules the family forms rest on.</summary>
    public class RulesTests
    {
        /// <summary>
        /// Kvs per symbol, in ascending order. The unparsable entry is kept in the table, so the
        /// lookups below must still pick DN10 or DN15 while it is present.
        /// </summary>
        private static readonly Dictionary<string, string> kvs = new Dictionary<string, string>
        {
            { "DN10", "1,5" }, { "DN15", "2,5" }, { "DN20", "4,5" }, { "bad", "x" }
        };

        /// <summary>
        /// For each symbol, the Kvs reached at each setting key. These lookups must return both the
        /// symbol and the setting.
        /// </summary>
        private static readonly Dictionary<string, Dictionary<string, string>> settings = new Dictionary<string, Dictionary<string, string>>
        {
            { "DN10", new Dictionary<string, string> { { "1", "0,5" }, { "2", "1,2" } } },
            { "DN15", new Dictionary<string, string> { { "1", "1,0" }, { "2", "3,0" } } }
        };

        [Fact]
        public void pressureDropFlowAndKvsAgree()
        {
            // The three calls read one relation three ways. With flow 2 and Kvs 4, the pressure
            // drop is (2/4)² = 0.25; the flow back from 0.25 is 4·√0.25 = 2; and the Kvs from 2
            // and 0.25 is 2/√0.25 = 4, each to nine decimals.
            Assert.Equal(0.25, familyTemplate.calcDeltaP(2, 4), 9);
            Assert.Equal(2, familyTemplate.calcG(0.25, 4), 9);
            Assert.Equal(4, familyTemplate.calcKvs(2, 0.25), 9);
        }

        [Fact]
        public void str2DoubleTakesBothSeparatorsAndRefusesText()
        {
            double value = 0;
            // Both comma and dot count as the decimal separator, but a string that mixes them is
            // refused.
            Assert.True(CommonUtils.str2Double("1,5", ref value));
            Assert.Equal(1.5, value);
            Assert.True(CommonUtils.str2Double("2.25", ref value));
            Assert.Equal(2.25, value);
            Assert.False(CommonUtils.str2Double("abc", ref value));
            Assert.False(CommonUtils.str2Double("1,2.3", ref value));
        }

        [Fact]
        public void lookupValveBySymbolKvs()
        {
            string symbol;
            // 2000 kg/h of water at 1000 mbar: Kvs 2
            Assert.True(familyTemplate.lookupValve(kvs, "2000", "1000", "1000", out symbol));
            // A needed Kvs of 2 skips DN10 (1,5) and lands on DN15 (2,5), the smallest Kvs that
            // reaches it, not DN20.
            Assert.Equal("DN15", symbol);
            // 1500 kg/h needs Kvs 1,5, which DN10 meets exactly, so equality is enough.
            Assert.True(familyTemplate.lookupValve(kvs, "1500", "1000", "1000", out symbol));
            Assert.Equal("DN10", symbol);
            // Kvs 5 exceeds every entry, so the lookup fails and sets the symbol to an empty
            // string.
            Assert.False(familyTemplate.lookupValve(kvs, "5000", "1000", "1000", out symbol));
            Assert.Equal("", symbol);
            // A non-numeric flow also makes the lookup fail.
            Assert.False(familyTemplate.lookupValve(kvs, "много", "1000", "1000", out symbol));
        }

        [Fact]
        public void lookupValveBySymbolAndSetting()
        {
            string symbol, setting;
            // Kvs 1,1 is first reached by DN10 at setting 2 (1,2).
            Assert.True(familyTemplate.lookupValve(settings, "1100", "1000", "1000", out symbol, out setting));
            Assert.Equal(new[] { "DN10", "2" }, new[] { symbol, setting });
            // Kvs 2 is beyond both DN10 settings, so DN15 is chosen at setting 2 (3,0), since its
            // setting 1 (1,0) falls short.
            Assert.True(familyTemplate.lookupValve(settings, "2000", "1000", "1000", out symbol, out setting));
            Assert.Equal(new[] { "DN15", "2" }, new[] { symbol, setting });
            // Kvs 4 exceeds every setting, so both outputs come back empty.
            Assert.False(familyTemplate.lookupValve(settings, "4000", "1000", "1000", out symbol, out setting));
            Assert.Equal(new[] { "", "" }, new[] { symbol, setting });
            // An empty second numeric argument makes the lookup fail.
            Assert.False(familyTemplate.lookupValve(settings, "2000", "", "1000", out symbol, out setting));
        }
    }
}
