/*
 * Drives the high-value stock take's selection screen through its three spinners and checks the
 * items each selection expects, an empty selection, an unknown code, the found and not-found
 * lists, and Complete.
 */
using EvmeVik.Droid;
using Xunit;
using ZXing.Mobile;

namespace EvmeVik.Tests
{
    /// <summary>The stock-take selection's branches, and the scanner's lists and ends.</summary>
    public class StockTakeTests : AppTest
    {
        /// <summary>
        /// Spinners are set in the order type, status, category before BtnBegintakeStock; the
        /// indexes are positions in the lists the screen fills.
        /// </summary>
        void Select(int type, int status, int category)
        {
            LogIn();
            Phone.Tap("ibtnHighvalue");
            Assert.Equal("High Value Check.", Text("header_text"));
            Phone.Pick("SpinnerShow", type);
            Phone.Pick("SelectStatus", status);
            Phone.Pick("Category", category);
            Phone.Tap("BtnBegintakeStock");
        }

        [Theory]
        [InlineData(0, 1, 0, "GLD2004")]
        [InlineData(0, 1, 2, "SH2002")]
        [InlineData(3, 1, 1, "NG1002")]
        public void SelectionPicksItemsByDivisionOrType(int type, int status, int category, string code)
        {
            Select(type, status, category);
            Assert.Equal("0 of 1 items found.", Text("txtScanProgress"));

            Phone.Tap("viewNotScanned");
            Assert.Equal("Items Not Found", Text("listtype"));
            Assert.Contains($"0: {code}|", Phone.Screen());
        }

        [Fact]
        public void NoStockForTheSelectionStaysPut()
        {
            // Index 0 in all three spinners selects no stock, so the selection screen stays with a
            // toast.
            Select(0, 0, 0);

            Assert.IsType<StockTakeSelection>(Phone.Top);
            Assert.Equal("No stock found for selection, please try again.", Toast);
        }

        [Fact]
        public void UnknownCodeCountsNothingAndCompleteGoesHome()
        {
            Select(0, 1, 1);
            // SH9999 is not in the selection, so nothing is counted, the found list has no entry
            // 0, and Back returns to the scanner.
            Phone.Scan("SH9999");

            Assert.Equal("Unable to find barcode set.", Toast);
            Assert.Equal("0 of 2 items found.", Text("txtScanProgress"));
            Phone.Tap("viewScanned");
            Assert.Equal("Found Items", Text("listtype"));
            Assert.DoesNotContain("0:", Phone.Screen());
            Phone.Back();
            Assert.IsType<ScannerActivity>(Phone.Top);
            Phone.Tap("Complete");
            Assert.IsType<CoreNaviPage>(Phone.Top);
            Assert.Equal("Stock Take Complete, data saved to MelteRex.", Toast);
        }
    }
}
