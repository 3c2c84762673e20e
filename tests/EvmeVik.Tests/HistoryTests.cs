/*
 * Checks which history kinds the history menu offers for NG1001, SH2001 and SSB3001, that the
 * price and status screens offer the same kinds as the detail screen, and that a history table's
 * titles and rows come out as expected in en-ZA formatting.
 */
using EvmeVik.Droid;
using Xunit;

namespace EvmeVik.Tests
{
    /// <summary>The history menu's kinds by stock type, on each screen that has it, and the tables.</summary>
    public class HistoryTests : AppTest
    {
        /// <summary>
        /// Each row names a kind that must be listed and one that must not; the last assert adds
        /// that the SSB kind appears only for SSB3001.
        /// </summary>
        [Theory]
        [InlineData("NG1001", "action_hist_credits", "action_hist_quar")]
        [InlineData("SH2001", "action_hist_quar", "action_hist_credits")]
        [InlineData("SSB3001", "action_hist_SSB", "action_hist_credits")]
        public void DetailMenuHidesKindsByStockType(string code, string shown, string hidden)
        {
            Open(code);
            Phone.Tap("btnhistory");

            var screen = Phone.Screen();
            Assert.Contains($"menu {shown}:", screen);
            Assert.DoesNotContain($"menu {hidden}:", screen);
            Assert.Equal(code == "SSB3001", screen.Contains("menu action_hist_SSB:"));
        }

        [Fact]
        public void HistoryPriceAndStatusScreensHideTheSameKinds()
        {
            Open("SSB3001");
            Phone.Tap("btnhistory");
            Phone.Menu("action_hist_quar");
            Assert.Equal("Stock Query (Quarinteen)", Text("tt_history"));
            // An empty edit means the detail screen's own history button; the price and status
            // screens are reached through the edit menu, and the price screen's history button has
            // its own id, ibtnHistory.
            foreach (var (edit, history) in new[] { ("", "btnhistory"), ("action_stock_price", "ibtnHistory"), ("action_stock_status", "btnhistory") })
            {
                if (edit != "")
                {
                    Phone.Tap("btnedit");
                    Phone.Menu(edit);
                }
                Phone.Tap(history);
                var screen = Phone.Screen();
                Assert.Contains("menu action_hist_SSB:", screen);
                Assert.Contains("menu action_hist_quar:", screen);
                Assert.DoesNotContain("menu action_hist_credits:", screen);
                Phone.Back();
            }
            // After the loop the SSB table must open as a StockHistory screen holding the server's
            // SSB row.
            Phone.Tap("btnhistory");
            Phone.Menu("action_hist_SSB");
            Assert.IsType<StockHistory>(Phone.Top);
            Assert.Contains("|SSB-301|P. Naidoo|", Phone.Screen());
        }

        [Theory]
        [InlineData("NG1001", "action_hist_purch", "| Purchased | Supplier | Inv No | Qty | Unit Price | RRP | GP% | Authorizer |", "| 03 11 2025 |Cellular Distributors|INV-88412|6| R2\u00a0600,00 | R3\u00a0999,00 | 34,980% |Anna van Wyk|")]
        [InlineData("SH2001", "action_hist_purch", "| Purchased | Seller | Trans No | Qty | Price | Buyer |", "| 10 01 2025 |J. Botha|BS-5521|1| R2\u00a0500,00 |Thabo Mokoena|")]
        [InlineData("NG1001", "action_hist_laybye", "| Cancelled? | Cancel Fee |", "| R3\u00a0999,00 |  | R0,00 ||  | R0,00 ||  | R1\u00a0000,00 |")]
        public void TableTakesItsTitlesFromTheHeaders(string code, string kind, string titles, string row)
        {
            Open(code);
            Phone.Tap("btnhistory");
            Phone.Menu(kind);

            var screen = Phone.Screen();
            Assert.Contains(titles, screen);
            Assert.Contains(row, screen);
        }
    }
}
