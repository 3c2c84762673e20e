/*
 * Tests the scanner's cancel and not-found outcomes, and how the stock detail screen shows the
 * catalogue header and warnings for each item.
 */
using EvmeVik.Droid;
using Xunit;
using ZXing.Mobile;

namespace EvmeVik.Tests
{
    /// <summary>The scanner's other ends and the rules of the stock detail screen.</summary>
    public class ScanAndDetailTests : AppTest
    {
        [Fact]
        public void CancelledScanSaysSo()
        {
            LogIn();
            Phone.Tap("ibtnSscan");
            // Tapping ibtnSearch on the scanner's overlay must end the scan as cancelled, back on
            // the navigation page with a toast.
            Phone.Tap("ibtnSearch");

            Assert.IsType<CoreNaviPage>(Phone.Top);
            Assert.Equal("Scanning Canceled!", Toast);
        }

        [Fact]
        public void UnknownBarcodeGoesStraightBackToTheScanner()
        {
            Open("NOPE");

            // After an unknown code the scanner opens again, so the next scan leads straight to a
            // detail.
            Assert.IsType<ScannerActivity>(Phone.Top);
            Assert.Equal("Unable to find barcode in store set.", Toast);
            Phone.Scan("NG1002");
            Assert.Equal("NG1002", Text("stockcode"));
        }

        [Theory]
        [InlineData("6001234567890", "NG1001", true, null)]
        [InlineData("NG1002", "NG1002", true, "Dead Stock")]
        [InlineData("SH2001", "SH2001", false, "Stock Age")]
        [InlineData("SH2002", "SH2002", false, "Stock AgeDead Stock")]
        public void CatalogueHeaderAndWarningsFollowTheItem(string barcode, string stockCode, bool catalogue, string warning)
        {
            Open(barcode);

            Assert.Equal(stockCode, Text("stockcode"));
            Assert.Equal(catalogue, Phone.Screen().Contains("  catalogue:"));
            Assert.Equal(warning != null, Phone.Screen().Contains("  warningtext:"));
            if (warning != null)
                Assert.Equal(warning, Text("warningtext"));
        }
    }
}
