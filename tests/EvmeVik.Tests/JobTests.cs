/*
 * Runs each job of the app once through the phone as a user would: finding the server, logging in,
 * scanning, reading an item's detail and history, updating price and status, and a high-value
 * stock take. Each test starts from the AppTest helpers, so what it asserts assumes the earlier
 * steps worked, and the expected values come from the server's data.json.
 */
using Android.Widget;
using EvmeVik.Droid;
using Xunit;
using ZXing.Mobile;

namespace EvmeVik.Tests
{
    /// <summary>One test for each job, started as a user starts it.</summary>
    public class JobTests : AppTest
    {
        [Fact]
        public void FindServerLoadsDataAndKeepsTheAddress()
        {
            Connect();

            Assert.Equal("Please login to continue.", Text("MessageText"));
            Assert.True(Phone.Find<Button>("buttonLogin").Enabled);
            // These counts must equal the sizes of the stock, category and make lists in
            // data.json, loaded into Globals once the server is found.
            Assert.Equal(8, Globals.MasterStockList.Count);
            Assert.Equal(7, Globals.MasterCategories.Count);
            Assert.Equal(5, Globals.Makes.Count);
            // A second phone over the same data folder shows the typed address was saved there.
            StartPhone();
            Assert.Equal(Address, Text("CurrentIp"));
        }

        [Theory]
        [InlineData("thabo", "1234", "Thabo Mokoena")]
        [InlineData("anna", "56/78#", "Anna van Wyk")]
        public void LogInOpensTheNavigationPage(string username, string password, string name)
        {
            LogIn(password, username);

            Assert.IsType<CoreNaviPage>(Phone.Top);
            Assert.Equal(name, Globals.UserToken.Name);
        }

        [Fact]
        public void ScanOpensTheDetailOfTheBarcode()
        {
            LogIn();
            Phone.Tap("ibtnSscan");
            Assert.IsType<ScannerActivity>(Phone.Top);
            // txtSearch belongs to the app's overlay, which ScannerActivity shows in place of a
            // blank LinearLayout only when UseCustomOverlay is set.
            Assert.NotNull(Phone.Find<EditText>("txtSearch"));

            Phone.Scan("SH2001");

            Assert.IsType<StockDetailActivity>(Phone.Top);
            Assert.Equal("SH2001", Text("stockcode"));
        }

        [Fact]
        public void DetailShowsTheItem()
        {
            Open("NG1001");

            Assert.Equal("Samsung Galaxy A15", Text("makemodel"));
            Assert.Equal("128GB smartphone, black", Text("fulldescription"));
            Assert.Equal("Electronics - Cellular - Smartphones", Text("category"));
            Assert.Equal("NewGoods", Text("stocktype"));
            Assert.Equal("RetailFloor", Text("stockstatus"));
            Assert.Equal("5", Text("soh"));
            Assert.Equal("R2\u00a0600,00", Text("unitcost"));
            Assert.Equal("R3\u00a0999,00", Text("retailprice"));
            // GP is (3 999 - 2 600) / 3 999 = 0,34984, shown with a leading space and three
            // decimals.
            Assert.Equal(" 34,984%", Text("gp"));
            Assert.Equal("Active", Text("catalogue"));
            Assert.Equal("40", Text("suppliersoh"));
            Assert.Equal("03 November 2025", Text("purchasedate"));
        }

        [Fact]
        public void HistoryMenuOpensTheTableOfTheKind()
        {
            Open("NG1001");
            Phone.Tap("btnhistory");
            Phone.Menu("action_hist_sales");

            Assert.IsType<StockHistory>(Phone.Top);
            Assert.Equal("Stock Query (Sales)", Text("tt_history"));
            var screen = Phone.Screen();
            Assert.Contains("| Sold | Customer | TS No | Qty | Rrp | Discount | Cashier |", screen);
            Assert.Contains("| 10 11 2025 |Cash Sale|TS-10021|1| R3\u00a0999,00 | R0,00 |Lerato Dube|", screen);
        }

        [Fact]
        public void PriceUpdateSavesTheNewRetailPrice()
        {
            Edit("action_stock_price");
            Assert.Equal("R3\u00a0999,00", Text("txtCurrRRP"));

            // 4199,50 uses the en-ZA decimal comma; the new price must then show on the detail
            // screen and as a price history row, which BackOffice adds with the user's name as
            // authorizer.
            Phone.Type("newRrp", "4199,50");
            Phone.Type("txtReason", "Competitor price");
            Phone.Tap("btnSubmit");

            Assert.Equal("Price Updated", Toast);
            Assert.IsType<StockDetailActivity>(Phone.Top);
            Assert.Equal("R4\u00a0199,50", Text("retailprice"));
            Phone.Tap("btnhistory");
            Phone.Menu("action_hist_Price");
            Assert.Contains("| R4\u00a0199,50 |Thabo Mokoena|", Phone.Screen());
        }

        [Fact]
        public void StatusUpdateMovesTheQty()
        {
            Edit("action_stock_status");

            // The history row shows index 6 as WrittenOff, and qty 2 leaves 5 - 2 = 3 on hand; the
            // reason's slash must survive the URL, as BackOffice's Segment restores it.
            Phone.Pick("spinFromStatus", 6);
            Phone.Type("statusQty", "2");
            Phone.Type("status_Reason", "Damaged in store/back room");
            Phone.Tap("status_btnSave");

            Assert.Equal("Status Updated", Toast);
            Assert.Equal("3", Text("soh"));
            Phone.Tap("btnhistory");
            Phone.Menu("action_hist_movement");
            Assert.Contains("|RetailFloor to WrittenOff|-1|2|Status Update||Damaged in store/back room|Thabo Mokoena|", Phone.Screen());
        }

        [Fact]
        public void HighValueStockTakeCountsWhatIsFound()
        {
            LogIn();
            Phone.Tap("ibtnHighvalue");
            // Index 1 in both spinners selects two items; scanning one counts it and lists it as
            // found, tapping it opens its detail, two Backs return to the scanner, and
            // closeButton1 ends at the navigation page.
            Phone.Pick("SelectStatus", 1);
            Phone.Pick("Category", 1);
            Phone.Tap("BtnBegintakeStock");
            Assert.Equal("0 of 2 items found.", Text("txtScanProgress"));

            Phone.Scan("SH2001");
            Assert.Equal("1 of 2 items found.", Text("txtScanProgress"));
            Phone.Tap("viewScanned");
            Assert.Contains("0: SH2001|HP ProBook 450 Second-hand laptop with charger", Phone.Screen());
            Phone.Item("stocklist", 0);
            Assert.Equal("SH2001", Text("stockcode"));
            Phone.Back();
            Phone.Back();
            Phone.Tap("closeButton1");

            Assert.IsType<CoreNaviPage>(Phone.Top);
        }
    }
}
