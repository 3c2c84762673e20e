/*
 * Pins Utility's output under the en-ZA culture that the constructor sets. It covers IP
 * conversion, per-type cell formatting of history row properties read by reflection, and header
 * names taken from a type. The culture must be set before each test runs, because the expected
 * strings use comma decimals and non-breaking-space grouping.
 */
using System;
using System.Globalization;
using System.Linq;
using EvmeVik.Models;
using EvmeVik.Models.StockHistory;
using Xunit;

namespace EvmeVik.Tests
{
    /// <summary>The formatting in Utility that the search and the history tables rest on.</summary>
    public class UtilityTests
    {
        public UtilityTests()
        {
            // The expected strings below rely on this culture's comma decimal, non-breaking-space
            // group separator and "R" currency symbol.
            CultureInfo.CurrentCulture = new CultureInfo("en-ZA");
        }

        [Fact]
        public void LongToIpReadsTheHighByteFirst()
        {
            Assert.Equal("1.0.0.127", Utility.LongToIP(0x0100007F));
        }

        [Theory]
        [InlineData(nameof(StockHistLaybye.Inception), " 05 03 2025 ")]
        [InlineData(nameof(StockHistLaybye.Cancelled), "  ")]
        [InlineData(nameof(StockHistLaybye.PurchaseAmnt), " R1\u00a0234,50 ")]
        [InlineData(nameof(StockHistLaybye.Customer), "S. Khumalo")]
        public void OutputStringFormatsByType(string property, string expected)
        {
            var row = new StockHistLaybye { Inception = new DateTime(2025, 3, 5), PurchaseAmnt = 1234.5m, Customer = "S. Khumalo" };
            var info = typeof(StockHistLaybye).GetProperty(property);

            Assert.Equal(expected, Utility.GetOutPutString(info.GetValue(row), info));
        }

        [Fact]
        public void PercentagesAreHundredths()
        {
            var info = typeof(StockHistNewPurch).GetProperty(nameof(StockHistNewPurch.GpPerc));

            // The value 34.98 prints as given with three decimals, not multiplied by 100.
            Assert.Equal(" 34,980% ", Utility.GetOutPutString(34.98m, info));
        }

        [Fact]
        public void HeadersFallBackToThePropertyName()
        {
            // Reference's headers come out as its property names, in this order.
            Assert.Equal(new[] { "Id", "Description" }, Utility.GetHeaderDetails(typeof(Reference)).Select(h => h.Item1));
            Assert.Equal("Adj Date", Utility.GetHeaderDetails(typeof(StockHistPrice)).First().Item1);
        }
    }
}
